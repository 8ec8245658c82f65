/*
 * Defines a protobuf-net key/value message with two optional integers, key under tag 1 and value
 * under tag 2, zero by default. Nothing here checks keys for uniqueness, so code that builds a
 * lookup from a list of these must handle duplicates itself.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CommonMapIntInt, as BuildingData.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CommonMapIntInt")]
    public partial class CommonMapIntInt : IExtensible
    {
        /// <summary>
        /// A zero key is not written, and it decodes the same as a missing key.
        /// </summary>
        private int _key = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="key", DataFormat=DataFormat.TwosComplement)]
        public int key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        private int _value = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.TwosComplement)]
        public int value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

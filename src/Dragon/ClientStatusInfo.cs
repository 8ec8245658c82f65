/*
 * Defines a protobuf-net message holding an optional integer type and value, under tags 1 and 2,
 * both zero by default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ClientStatusInfo, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClientStatusInfo")]
    public partial class ClientStatusInfo : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// The property named value shadows the setter's contextual keyword value inside its own
        /// setter, but the assignment still stores the incoming argument, because the property name
        /// is never read as a variable there.
        /// </summary>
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

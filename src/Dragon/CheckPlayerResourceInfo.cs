/*
 * Defines a protobuf-net message that pairs two optional 32-bit integers, type under tag 1 and num
 * under tag 2, and keeps any unknown tags it reads in its extension store.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CheckPlayerResourceInfo, as PlayerNumerical.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CheckPlayerResourceInfo")]
    public partial class CheckPlayerResourceInfo : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative num costs ten bytes on the wire,
        /// while a zero num is not written at all.
        /// </summary>
        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Sends three int members, rtype, rid and num, as varint fields 1 to 3, each omitted when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message FasterBuy, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FasterBuy")]
    public partial class FasterBuy : IExtensible
    {
        private int _rtype = default(int);
        /// <summary>
        /// Only field numbers reach the wire; rtype is known to the server as field 1 however it is
        /// named.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="rtype", DataFormat=DataFormat.TwosComplement)]
        public int rtype
        {
            get { return this._rtype; }
            set { this._rtype = value; }
        }

        private int _rid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="rid", DataFormat=DataFormat.TwosComplement)]
        public int rid
        {
            get { return this._rid; }
            set { this._rid = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// num = 1000 encodes as tag 0x18 then 0xE8 0x07, three bytes; num = 0 adds nothing, so the
        /// server reads 0 either way.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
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

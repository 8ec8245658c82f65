/*
 * Names goods by gid and gives a count num, both as optional varint fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BuyGoods, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BuyGoods")]
    public partial class BuyGoods : IExtensible
    {
        private int _gid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="gid", DataFormat=DataFormat.TwosComplement)]
        public int gid
        {
            get { return this._gid; }
            set { this._gid = value; }
        }

        /// <summary>
        /// A num of 0 equals the default and is not written; any int is accepted here, and a
        /// negative one takes ten bytes under TwosComplement.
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

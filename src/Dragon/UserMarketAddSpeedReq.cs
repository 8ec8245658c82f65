/*
 * Request body with two integers, addtype and usenum, sent as varint fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMarketAddSpeedReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMarketAddSpeedReq")]
    public partial class UserMarketAddSpeedReq : IExtensible
    {
        /// <summary>
        /// Zero values are omitted. addtype 2 with usenum 3 encodes as the four bytes 0x08 0x02
        /// 0x10 0x03.
        /// </summary>
        private int _addtype = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="addtype", DataFormat=DataFormat.TwosComplement)]
        public int addtype
        {
            get { return this._addtype; }
            set { this._addtype = value; }
        }

        /// <summary>
        /// No range check is applied to usenum. Any int is encoded, and a negative one takes ten
        /// payload bytes.
        /// </summary>
        private int _usenum = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="usenum", DataFormat=DataFormat.TwosComplement)]
        public int usenum
        {
            get { return this._usenum; }
            set { this._usenum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

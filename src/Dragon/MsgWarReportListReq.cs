/*
 * Requests a list by a type int and a 64-bit id, both optional varint fields in a protobuf-net
 * message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MsgWarReportListReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgWarReportListReq")]
    public partial class MsgWarReportListReq : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private long _id = default(long);
        /// <summary>
        /// A long under tag 2 with default 0: an id of 0 is not sent, so the receiver gets the same
        /// bytes as when no id is set at all.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public long id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Request body with two long values, uid and messageid, sent as varint fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserOncePrivateReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserOncePrivateReq")]
    public partial class UserOncePrivateReq : IExtensible
    {
        /// <summary>
        /// A uid of 0 is omitted. A uid of 300 encodes as 0x08 0xAC 0x02, three bytes.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// Unlike the int messageid in UserMailListReq, this one is a long, so values above
        /// int.MaxValue fit. It is still dropped from the output when it is 0.
        /// </summary>
        private long _messageid = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="messageid", DataFormat=DataFormat.TwosComplement)]
        public long messageid
        {
            get { return this._messageid; }
            set { this._messageid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

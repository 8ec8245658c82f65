/*
 * protobuf-net reads field 1 into messageid and appends every field-2 record to mailList, so the
 * list order matches the order on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserMailListRes (7201), as ClientReceiver.Mail.cs hands it to
    /// InformationDatabase.SetSystemInfo: the mails and the request's messageid (1 for a paged request).
    /// </summary>
    [Serializable, ProtoContract(Name="UserMailListRes")]
    public partial class UserMailListRes : IExtensible
    {
        private int _messageid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="messageid", DataFormat=DataFormat.TwosComplement)]
        public int messageid
        {
            get { return this._messageid; }
            set { this._messageid = value; }
        }

        /// <summary>
        /// The list has no setter, so deserialization adds into this instance. Merging a second
        /// reply into the same object appends its mails after the existing ones rather than
        /// replacing them.
        /// </summary>
        private readonly List<MailInfo> _mailList = new List<MailInfo>();
        [ProtoMember(2, Name="mailList", DataFormat=DataFormat.Default)]
        public List<MailInfo> mailList
        {
            get { return this._mailList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

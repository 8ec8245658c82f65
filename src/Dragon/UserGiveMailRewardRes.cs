using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserGiveMailRewardRes (7203), as ClientReceiver.Mail.cs hands it to
    /// InformationDatabase.RecvSystemInfoReward: the mails whose rewards were given.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGiveMailRewardRes")]
    public partial class UserGiveMailRewardRes : IExtensible
    {
        private readonly List<byte[]> _sMailID = new List<byte[]>();
        [ProtoMember(1, Name="sMailID", DataFormat=DataFormat.Default)]
        public List<byte[]> sMailID
        {
            get { return this._sMailID; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to the invitations asked for (CS_REQUEST_INVITE): the alliances that invite the player.
    /// </summary>
    [Serializable, ProtoContract(Name="RequestInviteRes")]
    public class RequestInviteRes : IExtensible
    {
        private readonly List<AllianceInvite> _invites = new List<AllianceInvite>();
        [ProtoMember(1, Name="invites", DataFormat=DataFormat.Default)]
        public List<AllianceInvite> invites
        {
            get { return this._invites; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

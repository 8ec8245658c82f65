using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to the invitation list (CS_INVITE_LIST) and to its refresh (CS_FRESH_INVITE): the lords
    /// the alliance may invite, and the seconds until the list may be refreshed again (0: now).
    /// </summary>
    [Serializable, ProtoContract(Name="InviteListRes")]
    public class InviteListRes : IExtensible
    {
        private readonly List<InviteUser> _users = new List<InviteUser>();
        [ProtoMember(1, Name="users", DataFormat=DataFormat.Default)]
        public List<InviteUser> users
        {
            get { return this._users; }
        }

        private int _time;
        [ProtoMember(2, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

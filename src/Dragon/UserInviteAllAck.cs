/*
 * Replies to an invite listing with a required result and a repeated list of UserInviteInfo
 * entries, each a nested zone, nickname and level record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserInviteAllAck, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteAllAck")]
    public partial class UserInviteAllAck : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The list has no setter, so decoding appends to it; a reply with no entries leaves it
        /// empty rather than null.
        /// </summary>
        private readonly List<UserInviteInfo> _userInviteInfo = new List<UserInviteInfo>();
        [ProtoMember(2, Name="userInviteInfo", DataFormat=DataFormat.Default)]
        public List<UserInviteInfo> userInviteInfo
        {
            get { return this._userInviteInfo; }
        }

        /// <summary>
        /// Unknown tags from the reply are held here.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

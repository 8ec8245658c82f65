/*
 * Request holding one integer, user_battle, in field 1; it is omitted when 0, so an unset request
 * serializes to an empty payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SearchUserByBattleReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SearchUserByBattleReq")]
    public partial class SearchUserByBattleReq : IExtensible
    {
        /// <summary>
        /// A user_battle of 150 takes two varint bytes plus the tag, three bytes in all.
        /// </summary>
        private int _user_battle = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="user_battle", DataFormat=DataFormat.TwosComplement)]
        public int user_battle
        {
            get { return this._user_battle; }
            set { this._user_battle = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

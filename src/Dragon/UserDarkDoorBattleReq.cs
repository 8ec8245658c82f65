/*
 * Sends a repeated list of BattleSoldier under tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserDarkDoorBattleReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDarkDoorBattleReq")]
    public partial class UserDarkDoorBattleReq : IExtensible
    {
        private readonly List<BattleSoldier> _army = new List<BattleSoldier>();
        /// <summary>
        /// The list is never null: callers add soldiers to it, since there is no setter, and an
        /// empty list writes no bytes.
        /// </summary>
        [ProtoMember(1, Name="army", DataFormat=DataFormat.Default)]
        public List<BattleSoldier> army
        {
            get { return this._army; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

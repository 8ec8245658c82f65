/*
 * Decoded reply holding a required Result and three repeated lists of CanSendDragon entries,
 * friendInfo, enemyInfo and allianceInfo, at tags 2, 3 and 4. Each list is get-only and is filled
 * by appending records in wire order. The three lists stay independent, and any of them may come
 * back empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserSendDragonInfoAck, as DragonCliffDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserSendDragonInfoAck")]
    public partial class UserSendDragonInfoAck : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The three lists share one element type, so a CanSendDragon cannot tell which list it
        /// came from. The tag number alone decides which list protobuf-net adds it to.
        /// </summary>
        private readonly List<CanSendDragon> _friendInfo = new List<CanSendDragon>();
        [ProtoMember(2, Name="friendInfo", DataFormat=DataFormat.Default)]
        public List<CanSendDragon> friendInfo
        {
            get { return this._friendInfo; }
        }

        private readonly List<CanSendDragon> _enemyInfo = new List<CanSendDragon>();
        [ProtoMember(3, Name="enemyInfo", DataFormat=DataFormat.Default)]
        public List<CanSendDragon> enemyInfo
        {
            get { return this._enemyInfo; }
        }

        private readonly List<CanSendDragon> _allianceInfo = new List<CanSendDragon>();
        [ProtoMember(4, Name="allianceInfo", DataFormat=DataFormat.Default)]
        public List<CanSendDragon> allianceInfo
        {
            get { return this._allianceInfo; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Returns a Result, a repeated AssistanceInfo list, a maxNum cap, a hasSend flag, a repeated
 * PBMonsterSlave list, a uid and an icon as one protobuf-net message. Unlike the other replies
 * here, its Result is optional with a null default, so a decoded reply can lack it. Both lists are
 * created empty and filled in place, and each optional scalar is skipped at its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to QueryAssistanceReq (CS_SCOUT_INFORMATION): the reinforcements at a lord's city, the
    /// room his embassy has, whether the player already sent one, the monsters there and the lord, as
    /// EmbassyDatabase.RequestEmbassyInfo takes them.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryAssistanceRes")]
    public partial class QueryAssistanceRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Optional with DefaultValue(null): a null result is left off the wire and reads back as
        /// null, so readers must check it before use.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<AssistanceInfo> _assists = new List<AssistanceInfo>();
        [ProtoMember(2, Name="assists", DataFormat=DataFormat.Default)]
        public List<AssistanceInfo> assists
        {
            get { return this._assists; }
        }

        /// <summary>
        /// maxNum is only a number on the wire; nothing here checks that assists holds no more than
        /// maxNum entries.
        /// </summary>
        private int _maxNum = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="maxNum", DataFormat=DataFormat.TwosComplement)]
        public int maxNum
        {
            get { return this._maxNum; }
            set { this._maxNum = value; }
        }

        /// <summary>
        /// A bool varint; false is the default and is not sent, so a reply without tag 4 reads as
        /// false.
        /// </summary>
        private bool _hasSend = default(bool);
        [DefaultValue(default(bool)), ProtoMember(4, IsRequired=false, Name="hasSend", DataFormat=DataFormat.Default)]
        public bool hasSend
        {
            get { return this._hasSend; }
            set { this._hasSend = value; }
        }

        private readonly List<PBMonsterSlave> _monsters = new List<PBMonsterSlave>();
        [ProtoMember(5, Name="monsters", DataFormat=DataFormat.Default)]
        public List<PBMonsterSlave> monsters
        {
            get { return this._monsters; }
        }

        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(6, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Battle detail record: a repeated list of rounds at tag 1, the two sides at tags 2 and 3, and an
 * int winner code at tag 4. Nested side messages are null when absent, while the round list is
 * never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message WarReportBattleDetail, as WarinfoProcessView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WarReportBattleDetail")]
    public partial class WarReportBattleDetail : IExtensible
    {
        /// <summary>
        /// Readonly with a getter only: protobuf-net fills this same list on read, adding one entry
        /// per tag-1 element in wire order, so callers change its contents rather than replace it.
        /// </summary>
        private readonly List<BattleRoundInfo> _rounds = new List<BattleRoundInfo>();
        [ProtoMember(1, Name="rounds", DataFormat=DataFormat.Default)]
        public List<BattleRoundInfo> rounds
        {
            get { return this._rounds; }
        }

        private BattleSiderInfo _defer;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="defer", DataFormat=DataFormat.Default)]
        public BattleSiderInfo defer
        {
            get { return this._defer; }
            set { this._defer = value; }
        }

        private BattleSiderInfo _atker;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="atker", DataFormat=DataFormat.Default)]
        public BattleSiderInfo atker
        {
            get { return this._atker; }
            set { this._atker = value; }
        }

        private int _who_win = default(int);
        /// <summary>
        /// 0 is both the default and never written.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="who_win", DataFormat=DataFormat.TwosComplement)]
        public int who_win
        {
            get { return this._who_win; }
            set { this._who_win = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

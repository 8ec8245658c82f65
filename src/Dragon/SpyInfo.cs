/*
 * Carries one full spy report as a flat protobuf-net message of 39 fields. It nests the other spy
 * messages: armies as SpyArmyInfo, reinforcements as SpyAssistanceInfo and slave entries as
 * SpySlaveInfo, all built from Soldier or SpySoilder stacks, plus WarPlayer references and
 * FinanceInfo lists. Every field is optional. Ints and bools at their defaults are not written,
 * reference fields stay null when absent, and lists are created up front and are never null.
 * Fields are read straight off the object, and nothing in the class checks them against each
 * other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SpyInfo, as ReconInfoDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SpyInfo")]
    public partial class SpyInfo : IExtensible
    {
        /// <summary>
        /// Optional like every scalar here: a level of 0 is not sent and reads back as 0, so 0
        /// cannot be told apart from absent.
        /// </summary>
        private int _spy_level = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="spy_level", DataFormat=DataFormat.TwosComplement)]
        public int spy_level
        {
            get { return this._spy_level; }
            set { this._spy_level = value; }
        }

        /// <summary>
        /// Repeated tag 2, with one SpyArmyInfo per entry the server sends; the list is empty when
        /// none were sent.
        /// </summary>
        private readonly List<SpyArmyInfo> _spyArmyInfo = new List<SpyArmyInfo>();
        [ProtoMember(2, Name="spyArmyInfo", DataFormat=DataFormat.Default)]
        public List<SpyArmyInfo> spyArmyInfo
        {
            get { return this._spyArmyInfo; }
        }

        /// <summary>
        /// The two WarPlayer fields, spyer at tag 3 and spieder at tag 6, have no initializer and
        /// stay null when not sent.
        /// </summary>
        private WarPlayer _spyer;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="spyer", DataFormat=DataFormat.Default)]
        public WarPlayer spyer
        {
            get { return this._spyer; }
            set { this._spyer = value; }
        }

        /// <summary>
        /// False is the default and is not written, so a report that omits this field reads as
        /// unsuccessful.
        /// </summary>
        private bool _is_success = default(bool);
        [DefaultValue(default(bool)), ProtoMember(4, IsRequired=false, Name="is_success", DataFormat=DataFormat.Default)]
        public bool is_success
        {
            get { return this._is_success; }
            set { this._is_success = value; }
        }

        /// <summary>
        /// An int code. Zero is both its default and what an absent field gives.
        /// </summary>
        private int _spy_type = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="spy_type", DataFormat=DataFormat.TwosComplement)]
        public int spy_type
        {
            get { return this._spy_type; }
            set { this._spy_type = value; }
        }

        private WarPlayer _spieder;
        [DefaultValue(null), ProtoMember(6, IsRequired=false, Name="spieder", DataFormat=DataFormat.Default)]
        public WarPlayer spieder
        {
            get { return this._spieder; }
            set { this._spieder = value; }
        }

        /// <summary>
        /// Raw bytes, not a string. Decoding to text happens wherever the report is shown, and null
        /// means the field was absent.
        /// </summary>
        private byte[] _time_str = null;
        [DefaultValue(null), ProtoMember(7, IsRequired=false, Name="time_str", DataFormat=DataFormat.Default)]
        public byte[] time_str
        {
            get { return this._time_str; }
            set { this._time_str = value; }
        }

        /// <summary>
        /// soldiers and wallSoldier are separate repeated fields at tags 8 and 9, so entries from
        /// one never end up in the other when read.
        /// </summary>
        private readonly List<Soldier> _soldiers = new List<Soldier>();
        [ProtoMember(8, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<Soldier> soldiers
        {
            get { return this._soldiers; }
        }

        private readonly List<Soldier> _wallSoldier = new List<Soldier>();
        [ProtoMember(9, Name="wallSoldier", DataFormat=DataFormat.Default)]
        public List<Soldier> wallSoldier
        {
            get { return this._wallSoldier; }
        }

        /// <summary>
        /// total_resource (tag 10) and resource (tag 38) are distinct repeated FinanceInfo fields;
        /// filling one never touches the other.
        /// </summary>
        private readonly List<FinanceInfo> _total_resource = new List<FinanceInfo>();
        [ProtoMember(10, Name="total_resource", DataFormat=DataFormat.Default)]
        public List<FinanceInfo> total_resource
        {
            get { return this._total_resource; }
        }

        /// <summary>
        /// is_burning, burnLast and burn_speed sit at tags 11, 12 and 22. They are separate fields,
        /// and this class enforces no link between them.
        /// </summary>
        private bool _is_burning = default(bool);
        [DefaultValue(default(bool)), ProtoMember(11, IsRequired=false, Name="is_burning", DataFormat=DataFormat.Default)]
        public bool is_burning
        {
            get { return this._is_burning; }
            set { this._is_burning = value; }
        }

        /// <summary>
        /// A burnLast of 0 cannot be told apart from a missing value on the receiving side.
        /// </summary>
        private int _burnLast = default(int);
        [DefaultValue(default(int)), ProtoMember(12, IsRequired=false, Name="burnLast", DataFormat=DataFormat.TwosComplement)]
        public int burnLast
        {
            get { return this._burnLast; }
            set { this._burnLast = value; }
        }

        /// <summary>
        /// iWallHp, wall_value and wall_limit are all plain ints at tags 13, 20 and 21; under
        /// TwosComplement a negative value costs ten bytes.
        /// </summary>
        private int _iWallHp = default(int);
        [DefaultValue(default(int)), ProtoMember(13, IsRequired=false, Name="iWallHp", DataFormat=DataFormat.TwosComplement)]
        public int iWallHp
        {
            get { return this._iWallHp; }
            set { this._iWallHp = value; }
        }

        /// <summary>
        /// bold_limit (tag 14) matches by name bold_level and bold_num, which sit far away at tags
        /// 33 and 34.
        /// </summary>
        private int _bold_limit = default(int);
        [DefaultValue(default(int)), ProtoMember(14, IsRequired=false, Name="bold_limit", DataFormat=DataFormat.TwosComplement)]
        public int bold_limit
        {
            get { return this._bold_limit; }
            set { this._bold_limit = value; }
        }

        /// <summary>
        /// Each SpyAssistanceInfo carries its own owner and its own Soldier list.
        /// </summary>
        private readonly List<SpyAssistanceInfo> _assistance = new List<SpyAssistanceInfo>();
        [ProtoMember(15, Name="assistance", DataFormat=DataFormat.Default)]
        public List<SpyAssistanceInfo> assistance
        {
            get { return this._assistance; }
        }

        /// <summary>
        /// Each SpySlaveInfo entry carries a level and its own Soldier list.
        /// </summary>
        private readonly List<SpySlaveInfo> _slaves = new List<SpySlaveInfo>();
        [ProtoMember(16, Name="slaves", DataFormat=DataFormat.Default)]
        public List<SpySlaveInfo> slaves
        {
            get { return this._slaves; }
        }

        /// <summary>
        /// A repeated int field in TwosComplement format. No packing option is set, so protobuf-net
        /// writes it unpacked and accepts either form on read.
        /// </summary>
        private readonly List<int> _towers = new List<int>();
        [ProtoMember(17, Name="towers", DataFormat=DataFormat.TwosComplement)]
        public List<int> towers
        {
            get { return this._towers; }
        }

        /// <summary>
        /// Raw bytes: comparing two ids needs an element-wise comparison, since == on byte arrays
        /// compares references.
        /// </summary>
        private byte[] _spy_id = null;
        [DefaultValue(null), ProtoMember(18, IsRequired=false, Name="spy_id", DataFormat=DataFormat.Default)]
        public byte[] spy_id
        {
            get { return this._spy_id; }
            set { this._spy_id = value; }
        }

        /// <summary>
        /// False is the default and is left off the wire.
        /// </summary>
        private bool _is_read = default(bool);
        [DefaultValue(default(bool)), ProtoMember(19, IsRequired=false, Name="is_read", DataFormat=DataFormat.Default)]
        public bool is_read
        {
            get { return this._is_read; }
            set { this._is_read = value; }
        }

        private int _wall_value = default(int);
        [DefaultValue(default(int)), ProtoMember(20, IsRequired=false, Name="wall_value", DataFormat=DataFormat.TwosComplement)]
        public int wall_value
        {
            get { return this._wall_value; }
            set { this._wall_value = value; }
        }

        private int _wall_limit = default(int);
        [DefaultValue(default(int)), ProtoMember(21, IsRequired=false, Name="wall_limit", DataFormat=DataFormat.TwosComplement)]
        public int wall_limit
        {
            get { return this._wall_limit; }
            set { this._wall_limit = value; }
        }

        private int _burn_speed = default(int);
        [DefaultValue(default(int)), ProtoMember(22, IsRequired=false, Name="burn_speed", DataFormat=DataFormat.TwosComplement)]
        public int burn_speed
        {
            get { return this._burn_speed; }
            set { this._burn_speed = value; }
        }

        private int _protect_rate = default(int);
        [DefaultValue(default(int)), ProtoMember(23, IsRequired=false, Name="protect_rate", DataFormat=DataFormat.TwosComplement)]
        public int protect_rate
        {
            get { return this._protect_rate; }
            set { this._protect_rate = value; }
        }

        /// <summary>
        /// resource_level, resource_num and resource_type (tag 37) are spread across the tag order;
        /// the tag numbers, not the order of declaration, fix the wire layout.
        /// </summary>
        private int _resource_level = default(int);
        [DefaultValue(default(int)), ProtoMember(24, IsRequired=false, Name="resource_level", DataFormat=DataFormat.TwosComplement)]
        public int resource_level
        {
            get { return this._resource_level; }
            set { this._resource_level = value; }
        }

        private int _resource_num = default(int);
        [DefaultValue(default(int)), ProtoMember(25, IsRequired=false, Name="resource_num", DataFormat=DataFormat.TwosComplement)]
        public int resource_num
        {
            get { return this._resource_num; }
            set { this._resource_num = value; }
        }

        /// <summary>
        /// The iBuild fields at tags 26, 30 to 32 and 35, with iIsHave, iBeginTime and iEndTime,
        /// are all plain ints, and none is sent while at 0.
        /// </summary>
        private int _iBuildStatus = default(int);
        [DefaultValue(default(int)), ProtoMember(26, IsRequired=false, Name="iBuildStatus", DataFormat=DataFormat.TwosComplement)]
        public int iBuildStatus
        {
            get { return this._iBuildStatus; }
            set { this._iBuildStatus = value; }
        }

        /// <summary>
        /// An int, not a bool, so values other than 0 and 1 pass through unchanged.
        /// </summary>
        private int _iIsHave = default(int);
        [DefaultValue(default(int)), ProtoMember(27, IsRequired=false, Name="iIsHave", DataFormat=DataFormat.TwosComplement)]
        public int iIsHave
        {
            get { return this._iIsHave; }
            set { this._iIsHave = value; }
        }

        private int _iBeginTime = default(int);
        [DefaultValue(default(int)), ProtoMember(28, IsRequired=false, Name="iBeginTime", DataFormat=DataFormat.TwosComplement)]
        public int iBeginTime
        {
            get { return this._iBeginTime; }
            set { this._iBeginTime = value; }
        }

        private int _iEndTime = default(int);
        [DefaultValue(default(int)), ProtoMember(29, IsRequired=false, Name="iEndTime", DataFormat=DataFormat.TwosComplement)]
        public int iEndTime
        {
            get { return this._iEndTime; }
            set { this._iEndTime = value; }
        }

        private int _iBuildHPNow = default(int);
        [DefaultValue(default(int)), ProtoMember(30, IsRequired=false, Name="iBuildHPNow", DataFormat=DataFormat.TwosComplement)]
        public int iBuildHPNow
        {
            get { return this._iBuildHPNow; }
            set { this._iBuildHPNow = value; }
        }

        /// <summary>
        /// iBuildX and iBuildY are separate fields; when one of them is 0, only the other
        /// coordinate is sent.
        /// </summary>
        private int _iBuildX = default(int);
        [DefaultValue(default(int)), ProtoMember(31, IsRequired=false, Name="iBuildX", DataFormat=DataFormat.TwosComplement)]
        public int iBuildX
        {
            get { return this._iBuildX; }
            set { this._iBuildX = value; }
        }

        private int _iBuildY = default(int);
        [DefaultValue(default(int)), ProtoMember(32, IsRequired=false, Name="iBuildY", DataFormat=DataFormat.TwosComplement)]
        public int iBuildY
        {
            get { return this._iBuildY; }
            set { this._iBuildY = value; }
        }

        private int _bold_level = default(int);
        [DefaultValue(default(int)), ProtoMember(33, IsRequired=false, Name="bold_level", DataFormat=DataFormat.TwosComplement)]
        public int bold_level
        {
            get { return this._bold_level; }
            set { this._bold_level = value; }
        }

        private int _bold_num = default(int);
        [DefaultValue(default(int)), ProtoMember(34, IsRequired=false, Name="bold_num", DataFormat=DataFormat.TwosComplement)]
        public int bold_num
        {
            get { return this._bold_num; }
            set { this._bold_num = value; }
        }

        private int _iBuildID = default(int);
        [DefaultValue(default(int)), ProtoMember(35, IsRequired=false, Name="iBuildID", DataFormat=DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return this._iBuildID; }
            set { this._iBuildID = value; }
        }

        /// <summary>
        /// A second sAllianceName at tag 36, separate from the one inside each SpyArmyInfo entry.
        /// </summary>
        private byte[] _sAllianceName = null;
        [DefaultValue(null), ProtoMember(36, IsRequired=false, Name="sAllianceName", DataFormat=DataFormat.Default)]
        public byte[] sAllianceName
        {
            get { return this._sAllianceName; }
            set { this._sAllianceName = value; }
        }

        private int _resource_type = default(int);
        [DefaultValue(default(int)), ProtoMember(37, IsRequired=false, Name="resource_type", DataFormat=DataFormat.TwosComplement)]
        public int resource_type
        {
            get { return this._resource_type; }
            set { this._resource_type = value; }
        }

        private readonly List<FinanceInfo> _resource = new List<FinanceInfo>();
        [ProtoMember(38, Name="resource", DataFormat=DataFormat.Default)]
        public List<FinanceInfo> resource
        {
            get { return this._resource; }
        }

        /// <summary>
        /// An int beside the byte-array time_str at tag 7; the two are independent fields.
        /// </summary>
        private int _time_stamp = default(int);
        [DefaultValue(default(int)), ProtoMember(39, IsRequired=false, Name="time_stamp", DataFormat=DataFormat.TwosComplement)]
        public int time_stamp
        {
            get { return this._time_stamp; }
            set { this._time_stamp = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Returns the extension that holds fields whose tags are not declared above, creating it
        /// only when createIfMissing is true. This is how unknown fields survive a read and a
        /// rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds the reply to a login as one protocol-buffer message that protobuf-net reads and writes
 * through the attributes on each property. Each property maps to a numbered field tag. The tag,
 * not the C# name or declaration order, is what matches fields between sender and receiver, so
 * renumbering a tag breaks compatibility with peers that still use the old number. Scalars and
 * single nested messages sit behind plain get/set pairs. Repeated fields sit behind getter-only
 * lists created with the object. Fields this class does not declare are kept in an extension
 * store, so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Collections.Generic;

namespace Dragon
{
  /// <summary>
  /// ProtoContract sets the contract name protobuf-net uses for this type, and Serializable also
  /// lets .NET binary serialization process it; neither attribute changes the field tags below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginResponse")]
  public class LoginResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before filling it, so
    /// the body stays empty and every field starts from its initializer: null for nested messages
    /// and byte arrays, zero or false for numbers, and an empty list for repeated fields.
    /// </summary>
    public LoginResponse() {}
    
    /// <summary>
    /// Field 1 is the only required member of this message; with no initializer it holds the enum's
    /// default value until the reader or a caller sets it.
    /// </summary>
    private Result _result;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it equals the enum's default,
    /// whereas the optional fields below are skipped when they hold their default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Optional nested message fields start as null, and null means absent: the writer emits
    /// nothing for tag 2, and a receiver that finds no tag 2 leaves the property null, so callers
    /// must check it before dereferencing.
    /// </summary>
    private BaseInfo _baseInfo = null;
    /// <summary>
    /// DefaultValue(null) tells protobuf-net that null is the value to omit when writing, which
    /// matches the field initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BaseInfo baseInfo
    {
      get { return _baseInfo; }
      set { _baseInfo = value; }
    }
    /// <summary>
    /// Repeated fields are readonly lists created with the object, so they are never null, and an
    /// absent field reads back as an empty list rather than null.
    /// </summary>
    private readonly List<FinanceInfo> _finance = new List<FinanceInfo>();
    /// <summary>
    /// With no IsRequired or packing option, each element is written as its own tag-3 entry. On
    /// reading, protobuf-net adds the decoded elements to this existing list, so deserializing into
    /// an instance that already holds entries appends to them rather than replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"finance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FinanceInfo> finance
    {
      // The property has only a getter, so callers change contents through the list's own methods
      // and cannot swap the list; the list protobuf-net fills is therefore the same one callers
      // hold.
      get { return _finance; }
    }

    private readonly List<CityArea> _areas = new List<CityArea>();
    [global::ProtoBuf.ProtoMember(4, Name=@"areas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CityArea> areas
    {
      get { return _areas; }
    }

    private readonly List<Item> _items = new List<Item>();
    /// <summary>
    /// Tags need not be contiguous; only each tag's number and wire type must agree with the peer,
    /// and unknown tags go to the extension store instead of failing the read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> items
    {
      get { return _items; }
    }

    private readonly List<ResourceInfo> _resources = new List<ResourceInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResourceInfo> resources
    {
      get { return _resources; }
    }

    private readonly List<TechInfo> _tech = new List<TechInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TechInfo> tech
    {
      get { return _tech; }
    }

    private readonly List<Soldier> _soldiers = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(9, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> soldiers
    {
      get { return _soldiers; }
    }

    private TrainStatus _train_status = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"train_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TrainStatus train_status
    {
      get { return _train_status; }
      set { _train_status = value; }
    }
    private TechnologyStatus _tech_status = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"tech_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TechnologyStatus tech_status
    {
      get { return _tech_status; }
      set { _tech_status = value; }
    }
    private BoltStatus _bolt_status = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bolt_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BoltStatus bolt_status
    {
      get { return _bolt_status; }
      set { _bolt_status = value; }
    }
    private HospitalStatus _hospital_status = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"hospital_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HospitalStatus hospital_status
    {
      get { return _hospital_status; }
      set { _hospital_status = value; }
    }
    /// <summary>
    /// main_task, daily and achievement (tags 14, 15 and 18) share the Task element type and differ
    /// only by tag, so an entry read from tag 14 lands here and never in the other two lists.
    /// </summary>
    private readonly List<Task> _main_task = new List<Task>();
    [global::ProtoBuf.ProtoMember(14, Name=@"main_task", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Task> main_task
    {
      get { return _main_task; }
    }

    private readonly List<Task> _daily = new List<Task>();
    [global::ProtoBuf.ProtoMember(15, Name=@"daily", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Task> daily
    {
      get { return _daily; }
    }

    private readonly List<TaskScore> _daily_score_status = new List<TaskScore>();
    [global::ProtoBuf.ProtoMember(16, Name=@"daily_score_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TaskScore> daily_score_status
    {
      get { return _daily_score_status; }
    }

    /// <summary>
    /// Optional ints start at 0, and DefaultValue(0) makes protobuf-net skip them while they hold
    /// 0, so a receiver cannot tell an explicit 0 from a field the sender never set: both read back
    /// as 0.
    /// </summary>
    private int _task_score = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 5 takes one byte and 300 takes two, while
    /// any negative value is sign-extended to 64 bits and takes ten bytes, unlike ZigZag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"task_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int task_score
    {
      get { return _task_score; }
      set { _task_score = value; }
    }
    private readonly List<Task> _achievement = new List<Task>();
    [global::ProtoBuf.ProtoMember(18, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Task> achievement
    {
      get { return _achievement; }
    }

    private Position _pos = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Setting exile to 0 produces no bytes for tag 20 at all. Setting it to 1 writes the two-byte
    /// key for tag 20 (20 shifted left by 3 is 160, which needs two varint bytes) plus one value
    /// byte, three bytes in all.
    /// </summary>
    private int _exile = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"exile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exile
    {
      get { return _exile; }
      set { _exile = value; }
    }
    private NotifyMessage _notify = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NotifyMessage notify
    {
      get { return _notify; }
      set { _notify = value; }
    }
    private WallStatus _wallStatus = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"wallStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WallStatus wallStatus
    {
      get { return _wallStatus; }
      set { _wallStatus = value; }
    }
    private int _floor = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int floor
    {
      get { return _floor; }
      set { _floor = value; }
    }
    private readonly List<GoForBattleInfo> _march = new List<GoForBattleInfo>();
    [global::ProtoBuf.ProtoMember(24, Name=@"march", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GoForBattleInfo> march
    {
      get { return _march; }
    }

    /// <summary>
    /// byte[] fields such as guild carry length-delimited raw bytes, and nothing here decodes them
    /// into text, so any character encoding is left to the code at each end; null, the default,
    /// writes nothing.
    /// </summary>
    private byte[] _guild = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] guild
    {
      get { return _guild; }
      set { _guild = value; }
    }
    /// <summary>
    /// a_build_helps, a_tech_helps, a_skill_helps and a_build_tech_helps (tags 26, 27, 48 and 72)
    /// all hold allianceHelp entries, and only the tag decides which list a decoded entry joins.
    /// </summary>
    private readonly List<allianceHelp> _a_build_helps = new List<allianceHelp>();
    [global::ProtoBuf.ProtoMember(26, Name=@"a_build_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<allianceHelp> a_build_helps
    {
      get { return _a_build_helps; }
    }

    private readonly List<allianceHelp> _a_tech_helps = new List<allianceHelp>();
    [global::ProtoBuf.ProtoMember(27, Name=@"a_tech_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<allianceHelp> a_tech_helps
    {
      get { return _a_tech_helps; }
    }
	
	/// <summary>
	/// Tag 48 is declared between tags 27 and 28; its position in the class has no effect on the
	/// wire, only its tag number does.
	/// </summary>
	private readonly List<allianceHelp> _a_skill_helps = new List<allianceHelp>();
	[global::ProtoBuf.ProtoMember(48, Name = @"a_skill_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public List<allianceHelp> a_skill_helps
	{
		get { return _a_skill_helps; }
	}

    /// <summary>
    /// A uint with TwosComplement is a plain unsigned varint, so values up to 127 take one byte and
    /// the full range up to 4294967295 takes at most five.
    /// </summary>
    private uint _unread_war_report_num = default(uint);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"unread_war_report_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unread_war_report_num
    {
      get { return _unread_war_report_num; }
      set { _unread_war_report_num = value; }
    }
    private uint _alliance_help_num = default(uint);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"alliance_help_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint alliance_help_num
    {
      get { return _alliance_help_num; }
      set { _alliance_help_num = value; }
    }
    private uint _war_situation_num = default(uint);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"war_situation_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint war_situation_num
    {
      get { return _war_situation_num; }
      set { _war_situation_num = value; }
    }
    private int _zoneid = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zoneid
    {
      get { return _zoneid; }
      set { _zoneid = value; }
    }
    private int _invite_num = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"invite_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int invite_num
    {
      get { return _invite_num; }
      set { _invite_num = value; }
    }
    private int _msg_lock = default(int);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"msg_lock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int msg_lock
    {
      get { return _msg_lock; }
      set { _msg_lock = value; }
    }
    /// <summary>
    /// Like guild, the alliance name here and the abbreviation at tag 41 arrive as raw bytes. An
    /// empty array and null differ: an empty array is written as a zero-length field, while null is
    /// omitted.
    /// </summary>
    private byte[] _alliance_name = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"alliance_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] alliance_name
    {
      get { return _alliance_name; }
      set { _alliance_name = value; }
    }
    private int _spy_num = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"spy_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int spy_num
    {
      get { return _spy_num; }
      set { _spy_num = value; }
    }
    private int _alliance_flag = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"alliance_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alliance_flag
    {
      get { return _alliance_flag; }
      set { _alliance_flag = value; }
    }
    private int _praise = default(int);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int praise
    {
      get { return _praise; }
      set { _praise = value; }
    }
    private int _contribute_draw_times = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"contribute_draw_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contribute_draw_times
    {
      get { return _contribute_draw_times; }
      set { _contribute_draw_times = value; }
    }
    private byte[] _timestr = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"timestr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] timestr
    {
      get { return _timestr; }
      set { _timestr = value; }
    }
    private int _march_situation_num = default(int);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"march_situation_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int march_situation_num
    {
      get { return _march_situation_num; }
      set { _march_situation_num = value; }
    }
    private byte[] _alliance_abbr = null;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"alliance_abbr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] alliance_abbr
    {
      get { return _alliance_abbr; }
      set { _alliance_abbr = value; }
    }
    private int _icon_refresh_last = default(int);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"icon_refresh_last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon_refresh_last
    {
      get { return _icon_refresh_last; }
      set { _icon_refresh_last = value; }
    }
    private int _alliance_position = default(int);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"alliance_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alliance_position
    {
      get { return _alliance_position; }
      set { _alliance_position = value; }
    }
    private int _taxlast = default(int);
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"taxlast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taxlast
    {
      get { return _taxlast; }
      set { _taxlast = value; }
    }
    private int _taxall = default(int);
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"taxall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taxall
    {
      get { return _taxall; }
      set { _taxall = value; }
    }
    private AllianceTechStruct _allianceTechStruct = null;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AllianceTechStruct allianceTechStruct
    {
      get { return _allianceTechStruct; }
      set { _allianceTechStruct = value; }
    }
    private AllSkillInfo _allSkillInfo = null;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"allSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AllSkillInfo allSkillInfo
    {
      get { return _allSkillInfo; }
      set { _allSkillInfo = value; }
    }
    /// <summary>
    /// marketbegin and marketend are separate optional ints; the class keeps no relation between
    /// them, and each is written or skipped according to its own value.
    /// </summary>
    private int _marketbegin = default(int);
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"marketbegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marketbegin
    {
      get { return _marketbegin; }
      set { _marketbegin = value; }
    }
    private int _marketend = default(int);
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"marketend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marketend
    {
      get { return _marketend; }
      set { _marketend = value; }
    }
    private int _FriendGetNum = default(int);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"FriendGetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FriendGetNum
    {
      get { return _FriendGetNum; }
      set { _FriendGetNum = value; }
    }
    private int _battleTime = default(int);
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"battleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleTime
    {
      get { return _battleTime; }
      set { _battleTime = value; }
    }
    private int _allianceTime = default(int);
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"allianceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allianceTime
    {
      get { return _allianceTime; }
      set { _allianceTime = value; }
    }
    private int _activeTime = default(int);
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"activeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activeTime
    {
      get { return _activeTime; }
      set { _activeTime = value; }
    }
    private int _assistanceTime = default(int);
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"assistanceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assistanceTime
    {
      get { return _assistanceTime; }
      set { _assistanceTime = value; }
    }
    private int _pointgeneralTime = default(int);
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"pointgeneralTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pointgeneralTime
    {
      get { return _pointgeneralTime; }
      set { _pointgeneralTime = value; }
    }
    private int _generalendTime = default(int);
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"generalendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int generalendTime
    {
      get { return _generalendTime; }
      set { _generalendTime = value; }
    }
    private int _alliancemembers = default(int);
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"alliancemembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alliancemembers
    {
      get { return _alliancemembers; }
      set { _alliancemembers = value; }
    }
    private int _signancemembers = default(int);
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"signancemembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signancemembers
    {
      get { return _signancemembers; }
      set { _signancemembers = value; }
    }
    /// <summary>
    /// bool fields use DataFormat.Default, which is a one-byte varint of 0 or 1; with
    /// DefaultValue(false), only true is ever written.
    /// </summary>
    private bool _hassign = default(bool);
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"hassign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hassign
    {
      get { return _hassign; }
      set { _hassign = value; }
    }
    /// <summary>
    /// Like the other time-named fields, this is a plain int with no unit or epoch fixed here, and
    /// a 0 also means the sender left it out.
    /// </summary>
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private int _alliancejoinnode = default(int);
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"alliancejoinnode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alliancejoinnode
    {
      get { return _alliancejoinnode; }
      set { _alliancejoinnode = value; }
    }
    private UserDragonInfoAck _userDragonInfoAck = null;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"userDragonInfoAck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UserDragonInfoAck userDragonInfoAck
    {
      get { return _userDragonInfoAck; }
      set { _userDragonInfoAck = value; }
    }
    private int _wishfreetimes = default(int);
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"wishfreetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wishfreetimes
    {
      get { return _wishfreetimes; }
      set { _wishfreetimes = value; }
    }
    private int _registertime = default(int);
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"registertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int registertime
    {
      get { return _registertime; }
      set { _registertime = value; }
    }
    private readonly List<RedPointInfo> _redpoints = new List<RedPointInfo>();
    [global::ProtoBuf.ProtoMember(66, Name=@"redpoints", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RedPointInfo> redpoints
    {
      get { return _redpoints; }
    }

    /// <summary>
    /// A repeated int without packing writes each value as its own tag-67 entry, repeating the
    /// two-byte key (67 shifted left by 3 is 536) before every varint; TwosComplement again makes
    /// each negative value ten bytes.
    /// </summary>
    private readonly List<int> _activitylist = new List<int>();
    [global::ProtoBuf.ProtoMember(67, Name=@"activitylist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> activitylist
    {
      get { return _activitylist; }
    }

    private int _sixdayid = default(int);
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"sixdayid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sixdayid
    {
      get { return _sixdayid; }
      set { _sixdayid = value; }
    }
    private DemondQueueInfo _demondqueueinfo = null;
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"demondqueueinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DemondQueueInfo demondqueueinfo
    {
      get { return _demondqueueinfo; }
      set { _demondqueueinfo = value; }
    }
    /// <summary>
    /// trainstatuslist (tag 70) is separate from the single train_status at tag 10; the two are
    /// filled independently, and nothing here keeps them consistent.
    /// </summary>
    private readonly List<TrainStatus> _trainstatuslist = new List<TrainStatus>();
    [global::ProtoBuf.ProtoMember(70, Name=@"trainstatuslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TrainStatus> trainstatuslist
    {
      get { return _trainstatuslist; }
    }

    private BuildTechWorkingMsg _build_tech_status = null;
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"build_tech_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BuildTechWorkingMsg build_tech_status
    {
      get { return _build_tech_status; }
      set { _build_tech_status = value; }
    }
    private readonly List<allianceHelp> _a_build_tech_helps = new List<allianceHelp>();
    [global::ProtoBuf.ProtoMember(72, Name=@"a_build_tech_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<allianceHelp> a_build_tech_helps
    {
      get { return _a_build_tech_helps; }
    }

    private readonly List<UpdateBuilding> _buidwork = new List<UpdateBuilding>();
    [global::ProtoBuf.ProtoMember(73, Name=@"buidwork", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<UpdateBuilding> buidwork
    {
      get { return _buidwork; }
    }

    private readonly List<MadicalTent> _madicalTent = new List<MadicalTent>();
    [global::ProtoBuf.ProtoMember(74, Name=@"madicalTent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MadicalTent> madicalTent
    {
      get { return _madicalTent; }
    }

    private int _map_version = default(int);
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"map_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_version
    {
      get { return _map_version; }
      set { _map_version = value; }
    }
    private readonly List<ClientStatusInfo> _clientstatuss = new List<ClientStatusInfo>();
    [global::ProtoBuf.ProtoMember(76, Name=@"clientstatuss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ClientStatusInfo> clientstatuss
    {
      get { return _clientstatuss; }
    }

    /// <summary>
    /// war_situation_num at tag 30 is a uint while these sibling counters are ints; both encode as
    /// varints, so for non-negative values only the C# type differs, not the wire form.
    /// </summary>
    private int _assembled_situation_num = default(int);
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"assembled_situation_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assembled_situation_num
    {
      get { return _assembled_situation_num; }
      set { _assembled_situation_num = value; }
    }
    private int _reinforce_situation_num = default(int);
    [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"reinforce_situation_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reinforce_situation_num
    {
      get { return _reinforce_situation_num; }
      set { _reinforce_situation_num = value; }
    }
    private int _allianceApplyNum = default(int);
    [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"allianceApplyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allianceApplyNum
    {
      get { return _allianceApplyNum; }
      set { _allianceApplyNum = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not declare. It stays null until protobuf-net meets
    /// such a field or a caller asks for the store with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit IExtensible implementation is reached only through the interface. It passes
    /// the field by ref, so Extensible.GetExtensionObject can create the store lazily and keep it
    /// here when createIfMissing is true; otherwise it returns whatever is stored, which may be
    /// null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

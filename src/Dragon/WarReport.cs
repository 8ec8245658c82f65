/*
 * Describes one full battle report with 32 protobuf fields: a required byte-array key, then
 * optional flags, counts, resource bundles, and both sides' players and army lists. Nested
 * messages sit inside it: UserWarReport lists per side, SlaveWarReport entries, a MarketAllWin
 * breakdown, a MapMonster and a MonsterAtkUserBattle. BattleResultPush carries these reports in
 * its repeated tag 2. Apart from the key, every scalar is optional with a zero or false default
 * that is skipped when writing, each reference member defaults to null, and each list is allocated
 * up front so it is never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
  [Serializable, ProtoContract(Name="WarReport")]
  public class WarReport : IExtensible
  {
    public WarReport() {}
    
    /// <summary>
    /// This is the only required member, so it is written on every serialize; as raw bytes it
    /// carries no text decoding.
    /// </summary>
    private byte[] _key;
    [ProtoMember(1, IsRequired = true, Name="key", DataFormat = DataFormat.Default)]
    public byte[] key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// A false value is absent from the output, and a missing tag 2 reads back as false, so absence
    /// and an explicit false cannot be told apart.
    /// </summary>
    private bool _fightResult = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(2, IsRequired = false, Name="fightResult", DataFormat = DataFormat.Default)]
    public bool fightResult
    {
      get { return _fightResult; }
      set { _fightResult = value; }
    }
    /// <summary>
    /// Both attacker and defencer are optional references, and either may be null after reading, so
    /// code using them must check first.
    /// </summary>
    private WarPlayer _attacker;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name="attacker", DataFormat = DataFormat.Default)]
    public WarPlayer attacker
    {
      get { return _attacker; }
      set { _attacker = value; }
    }
    /// <summary>
    /// attackerArmy and defencerArmy are getter-only lists filled in wire order; deserializing into
    /// an existing instance appends to them instead of replacing entries.
    /// </summary>
    private readonly List<ArmyStatus> _attackerArmy = new List<ArmyStatus>();
    [ProtoMember(4, Name="attackerArmy", DataFormat = DataFormat.Default)]
    public List<ArmyStatus> attackerArmy
    {
      get { return _attackerArmy; }
    }
    
    /// <summary>
    /// Zero is the default, so an attackerBattle of 0 is not sent; negative values are allowed but
    /// cost ten bytes under varint encoding.
    /// </summary>
    private int _attackerBattle = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name="attackerBattle", DataFormat = DataFormat.TwosComplement)]
    public int attackerBattle
    {
      get { return _attackerBattle; }
      set { _attackerBattle = value; }
    }
    private WarPlayer _defencer;
    [DefaultValue(null)]
    [ProtoMember(6, IsRequired = false, Name="defencer", DataFormat = DataFormat.Default)]
    public WarPlayer defencer
    {
      get { return _defencer; }
      set { _defencer = value; }
    }
    private readonly List<ArmyStatus> _defencerArmy = new List<ArmyStatus>();
    [ProtoMember(7, Name="defencerArmy", DataFormat = DataFormat.Default)]
    public List<ArmyStatus> defencerArmy
    {
      get { return _defencerArmy; }
    }
    
    private int _defencerBattle = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name="defencerBattle", DataFormat = DataFormat.TwosComplement)]
    public int defencerBattle
    {
      get { return _defencerBattle; }
      set { _defencerBattle = value; }
    }
    /// <summary>
    /// cost, add and dropReward share the ResourceData type under tags 9, 10 and 30, and each is
    /// null unless the sender set it.
    /// </summary>
    private ResourceData _cost;
    [DefaultValue(null)]
    [ProtoMember(9, IsRequired = false, Name="cost", DataFormat = DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private ResourceData _add;
    [DefaultValue(null)]
    [ProtoMember(10, IsRequired = false, Name="add", DataFormat = DataFormat.Default)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private int _drawReward = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(11, IsRequired = false, Name="drawReward", DataFormat = DataFormat.TwosComplement)]
    public int drawReward
    {
      get { return _drawReward; }
      set { _drawReward = value; }
    }
    private int _warTime = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(12, IsRequired = false, Name="warTime", DataFormat = DataFormat.TwosComplement)]
    public int warTime
    {
      get { return _warTime; }
      set { _warTime = value; }
    }
    private int _type = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(13, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This unsigned field uses varint encoding: 0 is skipped, values up to 127 take one byte, and
    /// uint.MaxValue takes five bytes.
    /// </summary>
    private uint _reward_rate = default(uint);
    [DefaultValue(default(uint))]
    [ProtoMember(14, IsRequired = false, Name="reward_rate", DataFormat = DataFormat.TwosComplement)]
    public uint reward_rate
    {
      get { return _reward_rate; }
      set { _reward_rate = value; }
    }
    /// <summary>
    /// The optional is_read here defaults to false, while MsgWarReportBase marks its is_read as
    /// required.
    /// </summary>
    private bool _is_read = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(15, IsRequired = false, Name="is_read", DataFormat = DataFormat.Default)]
    public bool is_read
    {
      get { return _is_read; }
      set { _is_read = value; }
    }
    /// <summary>
    /// resource_type, resource_num, resource_level and carry_num are plain optional ints, so a
    /// value of 0 in any of them cannot be told apart from the field being absent.
    /// </summary>
    private int _resource_type = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(16, IsRequired = false, Name="resource_type", DataFormat = DataFormat.TwosComplement)]
    public int resource_type
    {
      get { return _resource_type; }
      set { _resource_type = value; }
    }
    private int _resource_num = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(17, IsRequired = false, Name="resource_num", DataFormat = DataFormat.TwosComplement)]
    public int resource_num
    {
      get { return _resource_num; }
      set { _resource_num = value; }
    }
    private int _resource_level = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(18, IsRequired = false, Name="resource_level", DataFormat = DataFormat.TwosComplement)]
    public int resource_level
    {
      get { return _resource_level; }
      set { _resource_level = value; }
    }
    private int _carry_num = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(19, IsRequired = false, Name="carry_num", DataFormat = DataFormat.TwosComplement)]
    public int carry_num
    {
      get { return _carry_num; }
      set { _carry_num = value; }
    }
    /// <summary>
    /// atk_res and def_res hold UserWarReport entries for each side; each element is written as its
    /// own length-delimited nested message, and list order is kept on reading.
    /// </summary>
    private readonly List<UserWarReport> _atk_res = new List<UserWarReport>();
    [ProtoMember(20, Name="atk_res", DataFormat = DataFormat.Default)]
    public List<UserWarReport> atk_res
    {
      get { return _atk_res; }
    }
    
    private readonly List<UserWarReport> _def_res = new List<UserWarReport>();
    [ProtoMember(21, Name="def_res", DataFormat = DataFormat.Default)]
    public List<UserWarReport> def_res
    {
      get { return _def_res; }
    }
    
    private int _monster_id = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(22, IsRequired = false, Name="monster_id", DataFormat = DataFormat.TwosComplement)]
    public int monster_id
    {
      get { return _monster_id; }
      set { _monster_id = value; }
    }
    /// <summary>
    /// firstKill and isShadow follow the same rule as the other optional flags: only true is
    /// written.
    /// </summary>
    private bool _firstKill = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(23, IsRequired = false, Name="firstKill", DataFormat = DataFormat.Default)]
    public bool firstKill
    {
      get { return _firstKill; }
      set { _firstKill = value; }
    }
    private bool _isShadow = default(bool);
    [DefaultValue(default(bool))]
    [ProtoMember(24, IsRequired = false, Name="isShadow", DataFormat = DataFormat.Default)]
    public bool isShadow
    {
      get { return _isShadow; }
      set { _isShadow = value; }
    }
    /// <summary>
    /// A readonly list of SlaveWarReport entries that reading appends to.
    /// </summary>
    private readonly List<SlaveWarReport> _defencerSlave = new List<SlaveWarReport>();
    [ProtoMember(25, Name="defencerSlave", DataFormat = DataFormat.Default)]
    public List<SlaveWarReport> defencerSlave
    {
      get { return _defencerSlave; }
    }
    
    /// <summary>
    /// An optional nested market breakdown; when it is null, nothing is written for tag 26.
    /// </summary>
    private MarketAllWin _market_base;
    [DefaultValue(null)]
    [ProtoMember(26, IsRequired = false, Name="market_base", DataFormat = DataFormat.Default)]
    public MarketAllWin market_base
    {
      get { return _market_base; }
      set { _market_base = value; }
    }
    /// <summary>
    /// Raw bytes with a null default; an empty array differs from null and is still written as a
    /// zero-length field.
    /// </summary>
    private byte[] _sAllianceName;
    [DefaultValue(null)]
    [ProtoMember(27, IsRequired = false, Name="sAllianceName", DataFormat = DataFormat.Default)]
    public byte[] sAllianceName
    {
      get { return _sAllianceName; }
      set { _sAllianceName = value; }
    }
    private int _forgvalue = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(28, IsRequired = false, Name="forgvalue", DataFormat = DataFormat.TwosComplement)]
    public int forgvalue
    {
      get { return _forgvalue; }
      set { _forgvalue = value; }
    }
    private int _iBuildID = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(29, IsRequired = false, Name="iBuildID", DataFormat = DataFormat.TwosComplement)]
    public int iBuildID
    {
      get { return _iBuildID; }
      set { _iBuildID = value; }
    }
    private ResourceData _dropReward;
    [DefaultValue(null)]
    [ProtoMember(30, IsRequired = false, Name="dropReward", DataFormat = DataFormat.Default)]
    public ResourceData dropReward
    {
      get { return _dropReward; }
      set { _dropReward = value; }
    }
    /// <summary>
    /// dragon and atkmonster are the last two optional nested messages, under tags 31 and 32, and
    /// both are null when not sent.
    /// </summary>
    private MapMonster _dragon;
    [DefaultValue(null)]
    [ProtoMember(31, IsRequired = false, Name="dragon", DataFormat = DataFormat.Default)]
    public MapMonster dragon
    {
      get { return _dragon; }
      set { _dragon = value; }
    }
    private MonsterAtkUserBattle _atkmonster;
    [DefaultValue(null)]
    [ProtoMember(32, IsRequired = false, Name="atkmonster", DataFormat = DataFormat.Default)]
    public MonsterAtkUserBattle atkmonster
    {
      get { return _atkmonster; }
      set { _atkmonster = value; }
    }
    /// <summary>
    /// Holds any field whose tag is not among 1 to 32. It is created only when the serializer asks
    /// with createIfMissing true, so unknown data survives a read and a write.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

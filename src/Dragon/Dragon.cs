/*
 * Defines protobuf-net message contracts for army status, soldier counts, disbanding and
 * technology upgrades, each a plain property bag that the protobuf-net serializer reads and writes
 * by field number. Required fields are always put on the wire, while optional scalars and
 * references are skipped when they equal their declared default of 0 or null. Repeated fields sit
 * in read-only lists that the serializer fills in place. Every class implements IExtensible, so
 * unknown fields read from the wire are kept in a per-instance extension object and written back
 * on reserialization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
using Dragon;
namespace Dragon
{
  /// <summary>
  /// Reply carrying army totals and several soldier lists; the ProtoContract Name sets the message
  /// name used in schemas, while the wire itself identifies each member only by its field number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryArmyStatusRes")]
  public class QueryArmyStatusRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before assigning
    /// fields, so deserialized objects start with every int at 0, references at null and lists
    /// empty.
    /// </summary>
    public QueryArmyStatusRes() {}
    
    /// <summary>
    /// No initializer, so until assigned this holds the default of the Result type.
    /// </summary>
    private Result _result;
    /// <summary>
    /// IsRequired = true makes the serializer write this member every time, even at its default.
    /// Field 1 is its wire identity, so renaming the property is harmless but changing the number
    /// breaks compatibility with the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Stays 0 when the peer omits field 2, so a missing value and an explicit zero read back the
    /// same.
    /// </summary>
    private int _all = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint: 300 takes two bytes, while any negative value such as
    /// -1 is sign-extended to ten bytes. Because DefaultValue is 0, setting all to 0 emits nothing
    /// for field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int all
    {
      get { return _all; }
      set { _all = value; }
    }
    /// <summary>
    /// The field is readonly and the property has no setter, so callers change contents with Add or
    /// Clear and cannot replace the list or set it to null. On deserialization protobuf-net appends
    /// decoded soldiers to this existing instance.
    /// </summary>
    private readonly List<Soldier> _idle_army = new List<Soldier>();
    /// <summary>
    /// Tag 7 is declared ahead of tags 3 to 6; declaration order does not matter because members
    /// are matched by number. No IsPacked is set, so each Soldier is a separate length-delimited
    /// entry keyed (7 &lt;&lt; 3) | 2 = 58.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"idle_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> idle_army
    {
      get { return _idle_army; }
    }
  

    /// <summary>
    /// Like all, an idle count of 0 is never written and reads back as 0.
    /// </summary>
    private int _idle = default(int);
    /// <summary>
    /// Field 3 is optional with default 0; only a nonzero value contributes bytes to the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"idle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int idle
    {
      get { return _idle; }
      set { _idle = value; }
    }
    /// <summary>
    /// Optional field 4, omitted from the wire whenever it holds 0.
    /// </summary>
    private int _damaged = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"damaged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int damaged
    {
      get { return _damaged; }
      set { _damaged = value; }
    }
    /// <summary>
    /// Optional field 5; a reader that gets no field 5 keeps the 0 set by the initializer.
    /// </summary>
    private int _march_num = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"march_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int march_num
    {
      get { return _march_num; }
      set { _march_num = value; }
    }
    /// <summary>
    /// Optional field 6, with the same skip-on-zero rule as the other counters.
    /// </summary>
    private int _march_all = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"march_all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int march_all
    {
      get { return _march_all; }
      set { _march_all = value; }
    }
    /// <summary>
    /// Repeated field 8 of MarchArmyStatus entries; an empty list adds no bytes, and reading into
    /// an object that already holds entries adds to them rather than replacing them.
    /// </summary>
    private readonly List<MarchArmyStatus> _march = new List<MarchArmyStatus>();
    [global::ProtoBuf.ProtoMember(8, Name=@"march", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarchArmyStatus> march
    {
      get { return _march; }
    }
    /// <summary>
    /// Repeated field 9, filled in place like idle_army because the list reference cannot be
    /// reassigned.
    /// </summary>
    private readonly List<Soldier> _wallarmy = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(9, Name=@"wallarmy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> wallarmy
    {
      get { return _wallarmy; }
    }
    /// <summary>
    /// Repeated field 10 of Soldier entries; the list stays empty when the peer sends no field 10.
    /// </summary>
    private readonly List<Soldier> _guards_soldier = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(10, Name=@"guards_soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> guards_soldier
    {
      get { return _guards_soldier; }
    }
    /// <summary>
    /// Optional fields 11 to 13 follow the repeated fields in numbering but behave like the earlier
    /// counters: zero is omitted and absence reads as zero.
    /// </summary>
    private int _all_machines_num = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"all_machines_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int all_machines_num
    {
      get { return _all_machines_num; }
      set { _all_machines_num = value; }
    }
    private int _all_soldiers_num = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"all_soldiers_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int all_soldiers_num
    {
      get { return _all_soldiers_num; }
      set { _all_soldiers_num = value; }
    }
    private int _idle_machines_num = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"idle_machines_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int idle_machines_num
    {
      get { return _idle_machines_num; }
      set { _idle_machines_num = value; }
    }
    /// <summary>
    /// Lazily holds fields whose numbers this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Forwards to Extensible.GetExtensionObject, which creates storage in extensionObject only
    /// when createIfMissing is true. With false and nothing stored it returns null, which tells the
    /// serializer there are no unknown fields to write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two-field message in which both values are required, so a push of max 0 and cur 0 still writes
  /// both fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchNumPush")]
  public class MarchNumPush : global::ProtoBuf.IExtensible
  {
    public MarchNumPush() {}
    
    /// <summary>
    /// Required, so even 0 is written under field 1 with key (1 &lt;&lt; 3) | 0 = 8, followed by a
    /// one-byte varint 0.
    /// </summary>
    private int _max;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max
    {
      get { return _max; }
      set { _max = value; }
    }
    /// <summary>
    /// Required field 2; unlike optional ints, its zero is emitted and not skipped.
    /// </summary>
    private int _cur;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur
    {
      get { return _cur; }
      set { _cur = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request whose only content is a repeated list of ints; an empty list serializes to zero bytes
  /// apart from any kept unknown fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldireInfoReq")]
  public class SoldireInfoReq : global::ProtoBuf.IExtensible
  {
    public SoldireInfoReq() {}
    
    /// <summary>
    /// Without IsPacked each entry is written with its own key, so three entries [1, 2, 3] take six
    /// bytes: key 8 and a one-byte varint for each.
    /// </summary>
    private readonly List<int> _armytype = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"armytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> armytype
    {
      get { return _armytype; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply pairing the required result with a repeated soldier list under field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldireInfoRes")]
  public class SoldireInfoRes : global::ProtoBuf.IExtensible
  {
    public SoldireInfoRes() {}
    
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Filled in place during deserialization; reusing one instance for several reads accumulates
    /// soldiers from each.
    /// </summary>
    private readonly List<Soldier> _soldier = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(2, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> soldier
    {
      get { return _soldier; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both members are required, so soldierType and soldierNum are always written, including when
  /// they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldireBattlePush")]
  public class SoldireBattlePush : global::ProtoBuf.IExtensible
  {
    public SoldireBattlePush() {}
    
    /// <summary>
    /// Field 1, varint-encoded; a negative type would occupy ten bytes on the wire.
    /// </summary>
    private int _soldierType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"soldierType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierType
    {
      get { return _soldierType; }
      set { _soldierType = value; }
    }
    /// <summary>
    /// Field 2, written even at 0 because IsRequired is set.
    /// </summary>
    private int _soldierNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"soldierNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierNum
    {
      get { return _soldierNum; }
      set { _soldierNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The soldiers to send are added to the list before serialization, since the property exposes no
  /// setter.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDisbandSoldierReq")]
  public class UserDisbandSoldierReq : global::ProtoBuf.IExtensible
  {
    public UserDisbandSoldierReq() {}
    
    /// <summary>
    /// An empty list produces no field 1 at all, so the receiver sees the same result as if the
    /// field were never declared.
    /// </summary>
    private readonly List<Soldier> _soldiers = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(1, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> soldiers
    {
      get { return _soldiers; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with only a required result; the extension object keeps any further fields a newer peer
  /// adds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserDisbandSoldierRes")]
  public class UserDisbandSoldierRes : global::ProtoBuf.IExtensible
  {
    public UserDisbandSoldierRes() {}
    
    /// <summary>
    /// Required field 1, always present in the serialized output.
    /// </summary>
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with a required reqtype and an optional legionType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldireNumReq")]
  public class SoldireNumReq : global::ProtoBuf.IExtensible
  {
    public SoldireNumReq() {}
    
    /// <summary>
    /// Always written, so a reqtype of 0 still appears on the wire as key 8 and value 0.
    /// </summary>
    private int _reqtype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reqtype
    {
      get { return _reqtype; }
      set { _reqtype = value; }
    }
    /// <summary>
    /// Optional field 2 with default 0; a legionType of 0 is not sent and is indistinguishable from
    /// not setting it.
    /// </summary>
    private int _legionType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"legionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int legionType
    {
      get { return _legionType; }
      set { _legionType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding two counters, a soldier list and an echo of the request type at field 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoldireNumRes")]
  public class SoldireNumRes : global::ProtoBuf.IExtensible
  {
    public SoldireNumRes() {}
    
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Optional field 2, skipped at 0.
    /// </summary>
    private int _soldierNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soldierNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int soldierNum
    {
      get { return _soldierNum; }
      set { _soldierNum = value; }
    }
    /// <summary>
    /// Optional field 3, skipped at 0; the reader sees 0 either way.
    /// </summary>
    private int _limit = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int limit
    {
      get { return _limit; }
      set { _limit = value; }
    }
    /// <summary>
    /// Repeated field 4, appended to on read, so a reused instance keeps entries from earlier
    /// messages.
    /// </summary>
    private readonly List<Soldier> _soldiers = new List<Soldier>();
    [global::ProtoBuf.ProtoMember(4, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Soldier> soldiers
    {
      get { return _soldiers; }
    }
    /// <summary>
    /// Here reqtype is optional, unlike the required field 1 in SoldireNumReq, so a reply with
    /// reqtype 0 carries no field 5.
    /// </summary>
    private int _reqtype = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reqtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int reqtype
    {
      get { return _reqtype; }
      set { _reqtype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request in which all three ints are required and therefore written even when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechnologyUp")]
  public class TechnologyUp : global::ProtoBuf.IExtensible
  {
    public TechnologyUp() {}
    
    /// <summary>
    /// Field 1; as a required int it is emitted regardless of value.
    /// </summary>
    private int _oper;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    private int _armyType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    /// <summary>
    /// Required field 3, varint-encoded like the other two.
    /// </summary>
    private int _ctl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ctl
    {
      get { return _ctl; }
      set { _ctl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying upgrade state; every member except result is optional and dropped from the wire
  /// at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TechnologyUpRes")]
  public class TechnologyUpRes : global::ProtoBuf.IExtensible
  {
    public TechnologyUpRes() {}
    
    /// <summary>
    /// Required field 1, always written.
    /// </summary>
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _oper = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    private int _armyType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    /// <summary>
    /// DefaultValue(null) means a null cost writes nothing for field 4, and a message without field
    /// 4 leaves cost null, so readers must check for null before using it.
    /// </summary>
    private ResourceData _cost = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private int _last_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int last_time
    {
      get { return _last_time; }
      set { _last_time = value; }
    }
    /// <summary>
    /// Optional field 6; a level of 0 is not sent.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Field 8, nested ResourceData, written only when non-null and null after reading a message
    /// that lacks it.
    /// </summary>
    private ResourceData _add = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    /// <summary>
    /// Optional field 9, omitted at 0.
    /// </summary>
    private int _armyID = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyID
    {
      get { return _armyID; }
      set { _armyID = value; }
    }
    /// <summary>
    /// Optional field 10, omitted at 0.
    /// </summary>
    private int _battle = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    /// <summary>
    /// ctl is field 11 here, and the three time fields follow at 12 to 14; AccTechnologyUpRes has
    /// no ctl and puts begintime at 11, so the two replies do not share field numbers past 10.
    /// </summary>
    private int _ctl = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ctl
    {
      get { return _ctl; }
      set { _ctl = value; }
    }
    /// <summary>
    /// Field 12, skipped when 0.
    /// </summary>
    private int _begintime = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int begintime
    {
      get { return _begintime; }
      set { _begintime = value; }
    }
    /// <summary>
    /// Field 13, optional with default 0.
    /// </summary>
    private int _endtime = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// Field 14, the highest number in this class; any higher-numbered fields from a peer go to the
    /// extension object.
    /// </summary>
    private int _needtime = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int needtime
    {
      get { return _needtime; }
      set { _needtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with a required oper and an optional nested Item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccTechnologyUp")]
  public class AccTechnologyUp : global::ProtoBuf.IExtensible
  {
    public AccTechnologyUp() {}
    
    /// <summary>
    /// Required field 1, always written even when 0.
    /// </summary>
    private int _oper;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    /// <summary>
    /// Null by default; a null item writes no field 2 and reads back as null when the peer omits
    /// it.
    /// </summary>
    private Item _item = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Item item
    {
      get { return _item; }
      set { _item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with the same shape as TechnologyUpRes up to field 10, then begintime, endtime and
  /// needtime at 11, 12 and 13.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccTechnologyUpRes")]
  public class AccTechnologyUpRes : global::ProtoBuf.IExtensible
  {
    public AccTechnologyUpRes() {}
    
    /// <summary>
    /// Required field 1, present in every serialized reply.
    /// </summary>
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _oper = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    private int _armyType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    /// <summary>
    /// Optional nested field 4, null when absent.
    /// </summary>
    private ResourceData _cost = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private int _last_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int last_time
    {
      get { return _last_time; }
      set { _last_time = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Optional nested field 8, null when absent.
    /// </summary>
    private ResourceData _add = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private int _armyID = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyID
    {
      get { return _armyID; }
      set { _armyID = value; }
    }
    private int _battle = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    /// <summary>
    /// Field 11, which in TechnologyUpRes holds ctl; a payload read with the other class would put
    /// this value into ctl.
    /// </summary>
    private int _begintime = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int begintime
    {
      get { return _begintime; }
      set { _begintime = value; }
    }
    /// <summary>
    /// Field 12, skipped at 0.
    /// </summary>
    private int _endtime = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// Field 13, skipped at 0.
    /// </summary>
    private int _needtime = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int needtime
    {
      get { return _needtime; }
      set { _needtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Message with no declared fields, so serializing a fresh instance yields an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelUpdate")]
  public class CancelUpdate : global::ProtoBuf.IExtensible
  {
    public CancelUpdate() {}
    /// <summary>
    /// Still present so that fields received in a CancelUpdate survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with a required result and an optional nested ResourceData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelUpdateRes")]
  public class CancelUpdateRes : global::ProtoBuf.IExtensible
  {
    public CancelUpdateRes() {}
    
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Field 2, written only when non-null and null after reading a message without it.
    /// </summary>
    private ResourceData _add = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply reusing names from TechnologyUpRes under different numbers: level is field 2 here but 6
  /// there, and armyType is 5 here but 3 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteTechUpRes")]
  public class CompleteTechUpRes : global::ProtoBuf.IExtensible
  {
    public CompleteTechUpRes() {}
    
    /// <summary>
    /// Required field 1, always written.
    /// </summary>
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Optional field 2 with default 0.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Optional nested field 4; readers should expect null when the peer sends nothing.
    /// </summary>
    private ResourceData _add = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private int _armyType = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    private int _armyID = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int armyID
    {
      get { return _armyID; }
      set { _armyID = value; }
    }
    /// <summary>
    /// Optional field 7, the last declared number; zero is not written.
    /// </summary>
    private int _battle = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Declares protobuf-net message contracts: plain classes whose properties map to numbered protobuf
 * fields, so the ProtoBuf serializer can turn each instance into wire bytes and rebuild it from
 * them. The classes hold no logic. Values go in through setters or through Add on the getter-only
 * lists, and the serializer reads them back out through the same properties. Several messages nest
 * others, such as Couple inside MarchNpcStatusPush and the equipment types inside
 * UserWearEquipment, and many share the Result, ResourceData and MapMonster types. Every class
 * implements IExtensible, so fields this contract does not know are kept rather than dropped.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Dragon
{
  /// <summary>
  /// Carries two required ints under tags 1 and 2. As a worked encoding, k = 1 and v = 150 give the
  /// bytes 08 01 10 96 01. Each tag byte is (field number &lt;&lt; 3) with wire type 0, and 150
  /// takes two varint bytes.
  /// </summary>
  [ProtoContract(Name="Couple")]
  [Serializable]
  public class Couple : IExtensible
  {
    private int _k;
    /// <summary>
    /// The number in ProtoMember, not the property name, is what goes on the wire. Renumbering a
    /// member breaks compatibility with existing data, while renaming the C# property does not.
    /// IsRequired = true makes the value get written even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="k", DataFormat = DataFormat.TwosComplement)]
    public int k
    {
      get { return _k; }
      set { _k = value; }
    }
    private int _v;
    [ProtoMember(2, IsRequired = true, Name="v", DataFormat = DataFormat.TwosComplement)]
    public int v
    {
      get { return _v; }
      set { _v = value; }
    }
    /// <summary>
    /// Starts null and is filled only when the serializer meets tags this class does not declare,
    /// or when GetExtensionObject is asked to create it. The unknown fields it stores are written
    /// back out on the next serialize, so round-tripping keeps them.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through the IExtensible interface. Passing
    /// createIfMissing = false returns null while no unknown data has been seen. Passing true
    /// allocates the store through the ref field.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a required Result, two required ints and a repeated list of Couple entries under tag 4.
  /// TwosComplement ints are plain varints, so a negative current or count costs ten bytes on the
  /// wire, while small positive values cost one.
  /// </summary>
  [ProtoContract(Name="MarchNpcStatusPush")]
  [Serializable]
  public class MarchNpcStatusPush : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _current;
    [ProtoMember(2, IsRequired = true, Name="current", DataFormat = DataFormat.TwosComplement)]
    public int current
    {
      get { return _current; }
      set { _current = value; }
    }
    private int _count;
    [ProtoMember(3, IsRequired = true, Name="count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Readonly and exposed without a setter, so the list is never null and callers fill it with
    /// Add. On reading, the serializer appends decoded items to this same instance. An empty list
    /// writes nothing, and duplicate entries are kept in their order.
    /// </summary>
    private readonly List<Couple> _mons = new List<Couple>();
    /// <summary>
    /// Repeated fields take no IsRequired flag. A missing tag simply leaves the list empty.
    /// </summary>
    [ProtoMember(4, Name="mons", DataFormat = DataFormat.Default)]
    public List<Couple> mons
    {
      get { return _mons; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A one-field message whose only content is the required int under tag 1.
  /// </summary>
  [ProtoContract(Name="MissionbarComplete")]
  [Serializable]
  public class MissionbarComplete : IExtensible
  {
    private int _mindex;
    [ProtoMember(1, IsRequired = true, Name="mindex", DataFormat = DataFormat.TwosComplement)]
    public int mindex
    {
      get { return _mindex; }
      set { _mindex = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a required Result with a repeated MissionbarOne list and two optional ResourceData
  /// fields.
  /// </summary>
  [ProtoContract(Name="MissionbarCompleteRes")]
  [Serializable]
  public class MissionbarCompleteRes : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private readonly List<MissionbarOne> _missionbarOne = new List<MissionbarOne>();
    [ProtoMember(2, Name="missionbarOne", DataFormat = DataFormat.Default)]
    public List<MissionbarOne> missionbarOne
    {
      get { return _missionbarOne; }
    }
    
    /// <summary>
    /// IsRequired = false with DefaultValue(null) means a null cost is not written. When tag 3 is
    /// absent, the property reads back as null, so readers must null-check it before use.
    /// </summary>
    private ResourceData _cost;
    [ProtoMember(3, IsRequired = false, Name="cost", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    /// <summary>
    /// Follows the same optional rule as cost: it is omitted when null and null when absent on
    /// reading.
    /// </summary>
    private ResourceData _add;
    [ProtoMember(4, IsRequired = false, Name="add", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three fields are required, including the nested MapMonster under tag 2, unlike
  /// QueryMonsterRes, where the monster is optional.
  /// </summary>
  [ProtoContract(Name="MapMonsterPush")]
  [Serializable]
  public class MapMonsterPush : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private MapMonster _monster;
    [ProtoMember(2, IsRequired = true, Name="monster", DataFormat = DataFormat.Default)]
    public MapMonster monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    /// <summary>
    /// A plain int with no enum behind it, so any value, including a negative one, passes through
    /// unchecked.
    /// </summary>
    private int _type;
    [ProtoMember(3, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two required ints. Because both are always written, an instance with type 0 and level 0 still
  /// produces four bytes rather than an empty message.
  /// </summary>
  [ProtoContract(Name="QueryMonster")]
  [Serializable]
  public class QueryMonster : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only result is required. The monster may be left null, and then tag 2 is not sent.
  /// </summary>
  [ProtoContract(Name="QueryMonsterRes")]
  [Serializable]
  public class QueryMonsterRes : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private MapMonster _monster;
    /// <summary>
    /// DefaultValue(null) keeps a null monster off the wire, and a missing tag 2 leaves it null
    /// after reading.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name="monster", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public MapMonster monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the response messages, add here is required and has no DefaultValue, so it is treated
  /// as always present rather than as an optional null.
  /// </summary>
  [ProtoContract(Name="NpcItemPush")]
  [Serializable]
  public class NpcItemPush : IExtensible
  {
    private ResourceData _add;
    [ProtoMember(1, IsRequired = true, Name="add", DataFormat = DataFormat.Default)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes two required fields with two optional ones that default to false and 0.
  /// </summary>
  [ProtoContract(Name="GatherNumPush")]
  [Serializable]
  public class GatherNumPush : IExtensible
  {
    /// <summary>
    /// A byte[] travels as a length-delimited field. The length prefix is followed by the raw bytes
    /// exactly as they sit in the array.
    /// </summary>
    private byte[] _mamrchid;
    [ProtoMember(1, IsRequired = true, Name="mamrchid", DataFormat = DataFormat.Default)]
    public byte[] mamrchid
    {
      get { return _mamrchid; }
      set { _mamrchid = value; }
    }
    private int _num;
    [ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// With DefaultValue(false), a false value is not written. Reading a message without tag 3 also
    /// yields false, so false and absent look the same to the reader.
    /// </summary>
    private bool _isover = default(bool);
    [ProtoMember(3, IsRequired = false, Name="isover", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isover
    {
      get { return _isover; }
      set { _isover = value; }
    }
    /// <summary>
    /// Follows the same default rule: 0 is omitted on writing, and a missing tag 4 reads back as 0.
    /// </summary>
    private int _machinenum = default(int);
    [ProtoMember(4, IsRequired = false, Name="machinenum", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int machinenum
    {
      get { return _machinenum; }
      set { _machinenum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one required AllianceAssInfo under tag 1 and nothing else.
  /// </summary>
  [ProtoContract(Name="AssNumPush")]
  [Serializable]
  public class AssNumPush : IExtensible
  {
    private AllianceAssInfo _ass;
    [ProtoMember(1, IsRequired = true, Name="ass", DataFormat = DataFormat.Default)]
    public AllianceAssInfo ass
    {
      get { return _ass; }
      set { _ass = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every field is optional with a default of 0 or false. An instance left at its defaults
  /// therefore serializes to zero bytes, and each default-valued field is left off the wire.
  /// </summary>
  [ProtoContract(Name="SignNumPush")]
  [Serializable]
  public class SignNumPush : IExtensible
  {
    private int _generalendTime = default(int);
    [ProtoMember(1, IsRequired = false, Name="generalendTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int generalendTime
    {
      get { return _generalendTime; }
      set { _generalendTime = value; }
    }
    private bool _hassign = default(bool);
    [ProtoMember(2, IsRequired = false, Name="hassign", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool hassign
    {
      get { return _hassign; }
      set { _hassign = value; }
    }
    private int _allancemembers = default(int);
    [ProtoMember(3, IsRequired = false, Name="allancemembers", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int allancemembers
    {
      get { return _allancemembers; }
      set { _allancemembers = value; }
    }
    private int _signnums = default(int);
    [ProtoMember(4, IsRequired = false, Name="signnums", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int signnums
    {
      get { return _signnums; }
      set { _signnums = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only the required byte array under tag 1, sent length-delimited as-is.
  /// </summary>
  [ProtoContract(Name="GatherToDissolvePush")]
  [Serializable]
  public class GatherToDissolvePush : IExtensible
  {
    private byte[] _ekey;
    [ProtoMember(1, IsRequired = true, Name="ekey", DataFormat = DataFormat.Default)]
    public byte[] ekey
    {
      get { return _ekey; }
      set { _ekey = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members, so it always serializes to zero bytes. Any fields present in incoming
  /// data still end up in the extension object rather than being lost.
  /// </summary>
  [ProtoContract(Name="ProtectInfo")]
  [Serializable]
  public class ProtectInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// createTime is required and always written. The other three fields are optional and dropped
  /// from the output while they hold false or 0.
  /// </summary>
  [ProtoContract(Name="ProtectInfoRes")]
  [Serializable]
  public class ProtectInfoRes : IExtensible
  {
    private int _createTime;
    [ProtoMember(1, IsRequired = true, Name="createTime", DataFormat = DataFormat.TwosComplement)]
    public int createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    private bool _isProtectNew = default(bool);
    [ProtoMember(2, IsRequired = false, Name="isProtectNew", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isProtectNew
    {
      get { return _isProtectNew; }
      set { _isProtectNew = value; }
    }
    /// <summary>
    /// Reads back as 0 both when the sender wrote 0 and when it left tag 3 out, because the default
    /// suppresses the write.
    /// </summary>
    private int _attTime = default(int);
    [ProtoMember(3, IsRequired = false, Name="attTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int attTime
    {
      get { return _attTime; }
      set { _attTime = value; }
    }
    private int _spyTime = default(int);
    [ProtoMember(4, IsRequired = false, Name="spyTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int spyTime
    {
      get { return _spyTime; }
      set { _spyTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three required ints are always encoded. num = 5 takes a tag byte plus one value byte, while
  /// num = -1 takes a tag byte plus ten value bytes, because TwosComplement ints are not
  /// zigzag-encoded.
  /// </summary>
  [ProtoContract(Name="ShopQuickBuyReq")]
  [Serializable]
  public class ShopQuickBuyReq : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _shopid;
    [ProtoMember(2, IsRequired = true, Name="shopid", DataFormat = DataFormat.TwosComplement)]
    public int shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }
    private int _num;
    [ProtoMember(3, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only result is required. cost and add are omitted when null, and the four int fields are
  /// omitted when 0, so a minimal response carries just tag 1.
  /// </summary>
  [ProtoContract(Name="ShopQuickBuyRes")]
  [Serializable]
  public class ShopQuickBuyRes : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private ResourceData _cost;
    [ProtoMember(2, IsRequired = false, Name="cost", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private ResourceData _add;
    [ProtoMember(3, IsRequired = false, Name="add", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    /// <summary>
    /// Shares tag and field name with ProtectInfoRes.attTime, but the tag number differs (4 here, 3
    /// there), so the two messages cannot be read as one another.
    /// </summary>
    private int _attTime = default(int);
    [ProtoMember(4, IsRequired = false, Name="attTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int attTime
    {
      get { return _attTime; }
      set { _attTime = value; }
    }
    private int _spyTime = default(int);
    [ProtoMember(5, IsRequired = false, Name="spyTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int spyTime
    {
      get { return _spyTime; }
      set { _spyTime = value; }
    }
    private int _vipTime = default(int);
    [ProtoMember(6, IsRequired = false, Name="vipTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int vipTime
    {
      get { return _vipTime; }
      set { _vipTime = value; }
    }
    private int _vipExp = default(int);
    [ProtoMember(7, IsRequired = false, Name="vipExp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int vipExp
    {
      get { return _vipExp; }
      set { _vipExp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as ShopQuickBuyReq without the type field, so shopid and num sit on tags 1 and 2
  /// instead of 2 and 3.
  /// </summary>
  [ProtoContract(Name="ShopBuyReq")]
  [Serializable]
  public class ShopBuyReq : IExtensible
  {
    private int _shopid;
    [ProtoMember(1, IsRequired = true, Name="shopid", DataFormat = DataFormat.TwosComplement)]
    public int shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }
    private int _num;
    [ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Required result plus two optional ResourceData fields that are left unwritten when null.
  /// </summary>
  [ProtoContract(Name="ShopBuyRes")]
  [Serializable]
  public class ShopBuyRes : IExtensible
  {
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private ResourceData _cost;
    [ProtoMember(2, IsRequired = false, Name="cost", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private ResourceData _add;
    [ProtoMember(3, IsRequired = false, Name="add", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five required ints, a repeated PBGemstone list under tag 6 and an optional num. num defaults
  /// to 0 and is then left off the wire.
  /// </summary>
  [ProtoContract(Name="PBEquipment")]
  [Serializable]
  public class PBEquipment : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [ProtoMember(3, IsRequired = true, Name="exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// An int, not a bool, so the encoding carries whatever number is set. The class itself
    /// enforces no range.
    /// </summary>
    private int _iswear;
    [ProtoMember(4, IsRequired = true, Name="iswear", DataFormat = DataFormat.TwosComplement)]
    public int iswear
    {
      get { return _iswear; }
      set { _iswear = value; }
    }
    private int _equipmentid;
    [ProtoMember(5, IsRequired = true, Name="equipmentid", DataFormat = DataFormat.TwosComplement)]
    public int equipmentid
    {
      get { return _equipmentid; }
      set { _equipmentid = value; }
    }
    /// <summary>
    /// Getter-only and never null. Gem entries are added to this instance, and the serializer
    /// appends to it on reading.
    /// </summary>
    private readonly List<PBGemstone> _gemstonelist = new List<PBGemstone>();
    [ProtoMember(6, Name="gemstonelist", DataFormat = DataFormat.Default)]
    public List<PBGemstone> gemstonelist
    {
      get { return _gemstonelist; }
    }
    
    private int _num = default(int);
    [ProtoMember(7, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Its id is a long while PBEquipment uses an int id, so the two cannot share one id field or one
  /// list.
  /// </summary>
  [ProtoContract(Name="PBNewEquipment")]
  [Serializable]
  public class PBNewEquipment : IExtensible
  {
    /// <summary>
    /// A long with TwosComplement is a plain varint, so small positive ids stay short, while
    /// negative ones take ten bytes.
    /// </summary>
    private long _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _cigid;
    [ProtoMember(2, IsRequired = true, Name="cigid", DataFormat = DataFormat.TwosComplement)]
    public int cigid
    {
      get { return _cigid; }
      set { _cigid = value; }
    }
    private int _status = default(int);
    [ProtoMember(3, IsRequired = false, Name="status", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Same list rules as the other repeated fields: never null, appended to on reading, and absent
    /// from the output when empty.
    /// </summary>
    private readonly List<PBGemstone> _gemlist = new List<PBGemstone>();
    [ProtoMember(4, Name="gemlist", DataFormat = DataFormat.Default)]
    public List<PBGemstone> gemlist
    {
      get { return _gemlist; }
    }
    
    private int _num = default(int);
    [ProtoMember(5, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries both equipment shapes side by side under tags 1 and 2. Either list may be empty, in
  /// which case it contributes no bytes.
  /// </summary>
  [ProtoContract(Name="UserWearEquipment")]
  [Serializable]
  public class UserWearEquipment : IExtensible
  {
    private readonly List<PBEquipment> _oldlist = new List<PBEquipment>();
    [ProtoMember(1, Name="oldlist", DataFormat = DataFormat.Default)]
    public List<PBEquipment> oldlist
    {
      get { return _oldlist; }
    }
    
    private readonly List<PBNewEquipment> _newlist = new List<PBNewEquipment>();
    [ProtoMember(2, Name="newlist", DataFormat = DataFormat.Default)]
    public List<PBNewEquipment> newlist
    {
      get { return _newlist; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// type and optId are required, while newid is optional. Leaving newid at 0 keeps tag 3 off the
  /// wire, and a reader then sees 0.
  /// </summary>
  [ProtoContract(Name="DealEquipmentReq")]
  [Serializable]
  public class DealEquipmentReq : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _optId;
    [ProtoMember(2, IsRequired = true, Name="optId", DataFormat = DataFormat.TwosComplement)]
    public int optId
    {
      get { return _optId; }
      set { _optId = value; }
    }
    /// <summary>
    /// default(long) is 0, so a real id of 0 cannot be told apart from no id once serialized.
    /// </summary>
    private long _newid = default(long);
    [ProtoMember(3, IsRequired = false, Name="newid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long newid
    {
      get { return _newid; }
      set { _newid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines protobuf-net message contracts that are sent as request, response and push bodies. Each
 * class maps its properties to numbered protobuf fields through ProtoMember attributes, and the
 * serializer reads and writes them by those numbers, not by property name. Required scalar fields
 * are always written, while optional fields that carry a DefaultValue are skipped when they hold
 * that default. Repeated fields are read-only lists that the serializer fills in place, and some
 * messages nest others, such as GatherStatusRes holding GatherMarch entries. Every class keeps an
 * extension object, so fields it does not declare survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Dragon
{
	/// <summary>
	/// Carries uid, ekey and a repeated soldier list as fields 1 to 3. Field numbers, not property
	/// names or declaration order, identify each value on the wire, so renumbering any of them
	/// breaks decoding of bytes written with the old numbers.
	/// </summary>
	[Serializable, ProtoContract(Name=@"UserToGather")]
  public class UserToGather : IExtensible
  {

	private long _uid;
	/// <summary>
	/// TwosComplement writes the long as a plain varint. For example, 300 becomes key byte 08
	/// (field 1, wire type 0) followed by AC 02, while any negative value takes the full ten varint
	/// bytes because its high bits are set.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
  public long uid 
	{
		get {return _uid; }
		set {_uid = value;}
	}

	private byte[] _ekey;
	/// <summary>
	/// A byte array with DataFormat.Default is written length-delimited: key byte 12 (field 2, wire
	/// type 2), then the length as a varint, then the raw bytes. An empty array therefore still
	/// costs two bytes.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name=@"ekey", DataFormat = DataFormat.Default)]
  public byte[] ekey 
	{
		get {return _ekey; }
		set {_ekey = value;}
	}

	/// <summary>
	/// Read-only and created at construction, so callers and the deserializer work on the same
	/// instance. protobuf-net appends each incoming element to this list rather than replacing it,
	/// so deserializing into an object that already holds entries keeps the old ones ahead of the
	/// new.
	/// </summary>
	private readonly List<BattleSoldier> _soldier = new List<BattleSoldier>();
	/// <summary>
	/// No IsRequired here: an empty list writes nothing, and each element is written as its own
	/// length-delimited field 3 entry in list order.
	/// </summary>
	[ProtoMember(3, Name=@"soldier", DataFormat = DataFormat.Default)]
  public List<BattleSoldier> soldier 
	{
		get {return _soldier; }
	}

	/// <summary>
	/// Holds fields read from the wire that this class does not declare, so they are written back
	/// out unchanged. It stays null until something asks for it with createIfMissing set to true.
	/// </summary>
	private IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through IExtensible, which is how
		/// protobuf-net calls it. The helper creates the store lazily when createIfMissing is true
		/// and otherwise returns the current value, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Puts a required result at field 1 and shifts uid, ekey and soldier to 2 to 4. Only result is
	/// required, so any of the other three may be absent in a decoded instance.
	/// </summary>
	[Serializable, ProtoContract(Name=@"UserToGatherRes")]
  public class UserToGatherRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	/// <summary>
	/// With IsRequired false and DefaultValue 0, a uid of 0 is not written at all. A reader that
	/// finds no field 2 leaves the property at 0, so a sent 0 and an absent value cannot be told
	/// apart.
	/// </summary>
	private long _uid = default(long);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long uid 
	{
		get {return _uid; }
		set {_uid = value;}
	}

	/// <summary>
	/// The null default means a null ekey is skipped on write, and an absent field 3 reads back as
	/// null rather than as an empty array.
	/// </summary>
	private byte[] _ekey = null;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ekey", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public byte[] ekey 
	{
		get {return _ekey; }
		set {_ekey = value;}
	}

	private readonly List<BattleSoldier> _soldier = new List<BattleSoldier>();
	[ProtoMember(4, Name=@"soldier", DataFormat = DataFormat.Default)]
  public List<BattleSoldier> soldier 
	{
		get {return _soldier; }
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Two required length-delimited byte fields, key as 1 and part as 2. While each array is under
	/// 128 bytes, the encoded size is the two array lengths plus four bytes: one key byte and one
	/// length byte per field.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RepatriateUser")]
  public class RepatriateUser : IExtensible
  {

	private byte[] _key;
	[ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
  public byte[] key 
	{
		get {return _key; }
		set {_key = value;}
	}

	private byte[] _part;
	[ProtoMember(2, IsRequired = true, Name=@"part", DataFormat = DataFormat.Default)]
  public byte[] part 
	{
		get {return _part; }
		set {_part = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Same key and part values as RepatriateUser, but moved to fields 2 and 3 and made optional
	/// because result takes field 1. A reader gets null for either one when it was not sent.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RepatriateUserRes")]
  public class RepatriateUserRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private byte[] _key = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public byte[] key 
	{
		get {return _key; }
		set {_key = value;}
	}

	private byte[] _part = null;
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"part", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public byte[] part 
	{
		get {return _part; }
		set {_part = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Pairs a MarchUser, written as a length-delimited nested message under field 1, with an int
	/// status under field 2. GatherStatusRes uses this type both as a single entry and as list
	/// elements.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherMarch")]
  public class GatherMarch : IExtensible
  {

	private MarchUser _user;
	[ProtoMember(1, IsRequired = true, Name=@"user", DataFormat = DataFormat.Default)]
  public MarchUser user 
	{
		get {return _user; }
		set {_user = value;}
	}

	private int _status;
	/// <summary>
	/// Status is required, so a value of 0 is still written (key 10 followed by 00), unlike the
	/// optional int counters in GatherStatusRes.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
  public int status 
	{
		get {return _status; }
		set {_status = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares uid and ekey with the same numbers and formats as the first two fields of
	/// UserToGather. Bytes holding only those two fields therefore decode into either class, and a
	/// stray field 3 lands in the extension object here.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherStatus")]
  public class GatherStatus : IExtensible
  {

	private long _uid;
	[ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
  public long uid 
	{
		get {return _uid; }
		set {_uid = value;}
	}

	private byte[] _ekey;
	[ProtoMember(2, IsRequired = true, Name=@"ekey", DataFormat = DataFormat.Default)]
  public byte[] ekey 
	{
		get {return _ekey; }
		set {_ekey = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Returns a result, an optional single gather entry, a partner list and six optional int
	/// counters numbered 4 to 9.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherStatusRes")]
  public class GatherStatusRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	/// <summary>
	/// Optional with a null default, so a response without field 2 leaves gather null, and it must
	/// be tested before reading its user or status.
	/// </summary>
	private GatherMarch _gather = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gather", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public GatherMarch gather 
	{
		get {return _gather; }
		set {_gather = value;}
	}

	/// <summary>
	/// Partner entries are GatherMarch values, like gather. Each arrives as its own field 3 nested
	/// message and is appended in wire order.
	/// </summary>
	private readonly List<GatherMarch> _partner = new List<GatherMarch>();
	[ProtoMember(3, Name=@"partner", DataFormat = DataFormat.Default)]
  public List<GatherMarch> partner 
	{
		get {return _partner; }
	}

	private int _max = default(int);
	/// <summary>
	/// This counter and the ones that follow, through maxmachine, are all skipped on write when 0.
	/// A reader sees 0 both when 0 was sent and when the field was left out.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int max 
	{
		get {return _max; }
		set {_max = value;}
	}

	private int _maxTeam = default(int);
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxTeam", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int maxTeam 
	{
		get {return _maxTeam; }
		set {_maxTeam = value;}
	}

	private int _need = default(int);
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"need", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int need 
	{
		get {return _need; }
		set {_need = value;}
	}

	private int _last = default(int);
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"last", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int last 
	{
		get {return _last; }
		set {_last = value;}
	}

	private int _akttype = default(int);
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"akttype", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int akttype 
	{
		get {return _akttype; }
		set {_akttype = value;}
	}

	private int _maxmachine = default(int);
	[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxmachine", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int maxmachine 
	{
		get {return _maxmachine; }
		set {_maxmachine = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// A single required ekey at field 1, so the whole message is one length-delimited field. For
	/// example, a 5-byte ekey encodes as 0A 05 followed by those five bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherDissolve")]
  public class GatherDissolve : IExtensible
  {

	private byte[] _ekey;
	[ProtoMember(1, IsRequired = true, Name=@"ekey", DataFormat = DataFormat.Default)]
  public byte[] ekey 
	{
		get {return _ekey; }
		set {_ekey = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Echoes ekey as an optional field 2 next to the required result. If it is not sent, it reads
	/// back as null.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherDissolveRes")]
  public class GatherDissolveRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private byte[] _ekey = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ekey", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public byte[] ekey 
	{
		get {return _ekey; }
		set {_ekey = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Only type is required. sBuildKey and uid are optional and are omitted when null or 0, so a
	/// request may carry either, both or neither of them alongside type.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ReinforceStatusReq")]
  public class ReinforceStatusReq : IExtensible
  {

	private int _type;
	/// <summary>
	/// Type values from 0 to 127 fit in one varint byte after key 08, but under TwosComplement a
	/// negative int is sign-extended and takes ten bytes.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
  public int type 
	{
		get {return _type; }
		set {_type = value;}
	}

	private byte[] _sBuildKey = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sBuildKey", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public byte[] sBuildKey 
	{
		get {return _sBuildKey; }
		set {_sBuildKey = value;}
	}

	private long _uid = default(long);
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(long))]
  public long uid 
	{
		get {return _uid; }
		set {_uid = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Unlike most responses here, it keeps a required type next to result, so type is written even
	/// when it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ReinforceStatusRes")]
  public class ReinforceStatusRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private int _type;
	[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
  public int type 
	{
		get {return _type; }
		set {_type = value;}
	}

	/// <summary>
	/// Each AssistanceInfo arrives as a separate field 3 nested message and is appended to this
	/// pre-built list.
	/// </summary>
	private readonly List<AssistanceInfo> _assists = new List<AssistanceInfo>();
	[ProtoMember(3, Name=@"assists", DataFormat = DataFormat.Default)]
  public List<AssistanceInfo> assists 
	{
		get {return _assists; }
	}

	private int _soldiersNum = default(int);
	/// <summary>
	/// This field, maxNum and state are optional with default 0, so none of the three is written
	/// when it holds 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldiersNum", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int soldiersNum 
	{
		get {return _soldiersNum; }
		set {_soldiersNum = value;}
	}

	private int _maxNum = default(int);
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxNum", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int maxNum 
	{
		get {return _maxNum; }
		set {_maxNum = value;}
	}

	private int _state = default(int);
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int state 
	{
		get {return _state; }
		set {_state = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so an instance with no extension data encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"QuerySituationNumReq")]
  public class QuerySituationNumReq : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Both counts are required, so a count of 0 is still written as a key byte followed by 00, and
	/// a decoded message without them keeps 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"QuerySituationNumRes")]
  public class QuerySituationNumRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private int _assembledNum;
	[ProtoMember(2, IsRequired = true, Name=@"assembledNum", DataFormat = DataFormat.TwosComplement)]
  public int assembledNum 
	{
		get {return _assembledNum; }
		set {_assembledNum = value;}
	}

	private int _reinforceNum;
	[ProtoMember(3, IsRequired = true, Name=@"reinforceNum", DataFormat = DataFormat.TwosComplement)]
  public int reinforceNum 
	{
		get {return _reinforceNum; }
		set {_reinforceNum = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so with no extension data its encoded body is empty.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarInfo")]
  public class MissionbarInfo : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Two required ints, mindex at field 1 and mid at field 2. Each list element in
	/// MissionbarInfoRes is one of these, written as its own nested message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarOne")]
  public class MissionbarOne : IExtensible
  {

	private int _mindex;
	[ProtoMember(1, IsRequired = true, Name=@"mindex", DataFormat = DataFormat.TwosComplement)]
  public int mindex 
	{
		get {return _mindex; }
		set {_mindex = value;}
	}

	private int _mid;
	[ProtoMember(2, IsRequired = true, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
  public int mid 
	{
		get {return _mid; }
		set {_mid = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Carries a required result, three optional int values that are skipped when 0, a repeated
	/// MissionbarOne list and an optional cost.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarInfoRes")]
  public class MissionbarInfoRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private int _reftime = default(int);
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reftime", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int reftime 
	{
		get {return _reftime; }
		set {_reftime = value;}
	}

	private int _completenum = default(int);
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"completenum", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int completenum 
	{
		get {return _completenum; }
		set {_completenum = value;}
	}

	private int _completetime = default(int);
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"completetime", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int completetime 
	{
		get {return _completetime; }
		set {_completetime = value;}
	}

	private readonly List<MissionbarOne> _missionbarOne = new List<MissionbarOne>();
	/// <summary>
	/// Entries are appended in the order they appear on the wire, and an empty list writes nothing.
	/// </summary>
	[ProtoMember(5, Name=@"missionbarOne", DataFormat = DataFormat.Default)]
  public List<MissionbarOne> missionbarOne 
	{
		get {return _missionbarOne; }
	}

	private ResourceData _cost = null;
	/// <summary>
	/// Null by default and optional, so a response without field 6 leaves cost null.
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public ResourceData cost 
	{
		get {return _cost; }
		set {_cost = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so with no extension data it encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarUp")]
  public class MissionbarUp : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// All five fields are required: a result followed by four length-delimited byte fields
	/// numbered 2 to 5, each written with its own key and length prefix.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GatherDissolvePush")]
  public class GatherDissolvePush : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private byte[] _name;
	[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
  public byte[] name 
	{
		get {return _name; }
		set {_name = value;}
	}

	private byte[] _aname;
	[ProtoMember(3, IsRequired = true, Name=@"aname", DataFormat = DataFormat.Default)]
  public byte[] aname 
	{
		get {return _aname; }
		set {_aname = value;}
	}

	private byte[] _gather;
	[ProtoMember(4, IsRequired = true, Name=@"gather", DataFormat = DataFormat.Default)]
  public byte[] gather 
	{
		get {return _gather; }
		set {_gather = value;}
	}

	private byte[] _part;
	[ProtoMember(5, IsRequired = true, Name=@"part", DataFormat = DataFormat.Default)]
  public byte[] part 
	{
		get {return _part; }
		set {_part = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Required battle_id, type, start, end and battle_result fields, with start and end written as
	/// nested Position messages under fields 3 and 4. It also has a repeated soldier list at field
	/// 5 and two optional trailing fields.
	/// </summary>
	[Serializable, ProtoContract(Name=@"BroadBattle")]
  public class BroadBattle : IExtensible
  {

	private byte[] _battle_id;
	[ProtoMember(1, IsRequired = true, Name=@"battle_id", DataFormat = DataFormat.Default)]
  public byte[] battle_id 
	{
		get {return _battle_id; }
		set {_battle_id = value;}
	}

	private int _type;
	[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
  public int type 
	{
		get {return _type; }
		set {_type = value;}
	}

	private Position _start;
	[ProtoMember(3, IsRequired = true, Name=@"start", DataFormat = DataFormat.Default)]
  public Position start 
	{
		get {return _start; }
		set {_start = value;}
	}

	private Position _end;
	[ProtoMember(4, IsRequired = true, Name=@"end", DataFormat = DataFormat.Default)]
  public Position end 
	{
		get {return _end; }
		set {_end = value;}
	}

	private readonly List<BattleSoldier> _soldier = new List<BattleSoldier>();
	[ProtoMember(5, Name=@"soldier", DataFormat = DataFormat.Default)]
  public List<BattleSoldier> soldier 
	{
		get {return _soldier; }
	}

	private bool _battle_result;
	/// <summary>
	/// A required bool is written as a varint 0 or 1, so false still costs two bytes (30 00) under
	/// field 6.
	/// </summary>
	[ProtoMember(6, IsRequired = true, Name=@"battle_result", DataFormat = DataFormat.Default)]
  public bool battle_result 
	{
		get {return _battle_result; }
		set {_battle_result = value;}
	}

	private bool _isShadow = default(bool);
	/// <summary>
	/// Optional with default false, so only true is written. A missing field 7 reads back as false.
	/// </summary>
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isShadow", DataFormat = DataFormat.Default)]
  [DefaultValue(default(bool))]
  public bool isShadow 
	{
		get {return _isShadow; }
		set {_isShadow = value;}
	}

	private int _monsterid = default(int);
	/// <summary>
	/// Optional with default 0, so a monsterid of 0 is never written and an absent field reads as
	/// 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"monsterid", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int monsterid 
	{
		get {return _monsterid; }
		set {_monsterid = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so its encoded body is empty unless extension data was kept.
	/// </summary>
	[Serializable, ProtoContract(Name=@"BuyNpcAttack")]
  public class BuyNpcAttack : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Required result with an optional cost that stays null when field 2 is absent.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarUpRes")]
  public class MissionbarUpRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private ResourceData _cost = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public ResourceData cost 
	{
		get {return _cost; }
		set {_cost = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so with no extension data it encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MissionbarRef")]
  public class MissionbarRef : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Same layout as MissionbarUpRes: required result at 1 and optional cost at 2, which is left
	/// null when not sent.
	/// </summary>
	[Serializable, ProtoContract(Name=@"BuyNpcAttackRes")]
  public class BuyNpcAttackRes : IExtensible
  {

	private Result _result;
	[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
  public Result result 
	{
		get {return _result; }
		set {_result = value;}
	}

	private ResourceData _cost = null;
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = DataFormat.Default)]
  [DefaultValue(null)]
  public ResourceData cost 
	{
		get {return _cost; }
		set {_cost = value;}
	}

	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

	/// <summary>
	/// Declares no fields, so only extension data, if any, is written.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MarchNpcStatus")]
  public class MarchNpcStatus : IExtensible
  {
	private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}

/*
 * Declares the protobuf-net message contracts for the Dragon namespace. Each class maps its
 * properties to numbered protobuf fields through ProtoMember attributes, so the numbers, not the
 * property names, define the wire format. Request and response classes are separate types, and
 * several responses wrap other contracts from here in repeated fields (AllianceAssInfo inside
 * AllianceAssInfoRes, MarchUser inside GoForBattleInfo). Every class implements IExtensible and
 * keeps a private extensionObject, which protobuf-net uses to hold fields that arrive on the wire
 * without a matching member. No class holds logic beyond storing values.
 */
namespace Dragon
{
	/// <summary>
	/// The contract Name sets the message name protobuf-net reports for this type; renaming the C#
	/// class leaves the wire format unchanged as long as the field numbers stay the same.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GeneralPointEndInfo")]
	public class GeneralPointEndInfo : global::ProtoBuf.IExtensible
	{
		public GeneralPointEndInfo() {}
		
		private int _alliancemembers;
		/// <summary>
		/// Field 1 with TwosComplement is a plain varint, so the tag byte is (1 &lt;&lt; 3) | 0 =
		/// 0x08. Small positive counts are compact: 300 encodes as 0xAC 0x02. A negative int is
		/// sign-extended to 64 bits and always takes 10 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="alliancemembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int alliancemembers
		{
			get { return _alliancemembers; }
			set { _alliancemembers = value; }
		}
		private int _signmembers;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="signmembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int signmembers
		{
			get { return _signmembers; }
			set { _signmembers = value; }
		}
		/// <summary>
		/// Repeated bytes field: each element is written as its own length-delimited entry with tag
		/// (3 &lt;&lt; 3) | 2 = 0x1A. The list is readonly and has only a getter, so
		/// deserialization adds items to this instance's list; merging into an object that already
		/// holds names appends to them rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<byte[]> _name = new global::System.Collections.Generic.List<byte[]>();
		[global::ProtoBuf.ProtoMember(3, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<byte[]> name
		{
			get { return _name; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Creates the extension store only when createIfMissing is true and none exists yet. The
		/// ref argument lets the library assign it lazily into extensionObject. Unknown fields read
		/// into it are written back out on the next serialize, so data survives a round trip
		/// through an older contract.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has no members of its own, so a fresh instance serializes to zero bytes. Only unknown fields
	/// kept in the extension store can make its payload non-empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SignReq")]
	public class SignReq : global::ProtoBuf.IExtensible
	{
		public SignReq() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SignRes")]
	public class SignRes : global::ProtoBuf.IExtensible
	{
		public SignRes() {}
		
		private Result _result;
		/// <summary>
		/// Result is serialized with the default format for its type; because the field is marked
		/// required, protobuf-net writes it even when it holds the type's default value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// All three fields are required, so every serialized entry carries uid, maxnum and hasnum,
	/// zeros included. The class imposes no relation between maxnum and hasnum; any check belongs
	/// to the code that fills or reads it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceAssInfo")]
	public class AllianceAssInfo : global::ProtoBuf.IExtensible
	{
		public AllianceAssInfo() {}
		
		private long _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private int _maxnum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxnum
		{
			get { return _maxnum; }
			set { _maxnum = value; }
		}
		private int _hasnum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="hasnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hasnum
		{
			get { return _hasnum; }
			set { _hasnum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries no fields; the message type alone is the request, and its body is empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceAssInfoReq")]
	public class AllianceAssInfoReq : global::ProtoBuf.IExtensible
	{
		public AllianceAssInfoReq() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceAssInfoRes")]
	public class AllianceAssInfoRes : global::ProtoBuf.IExtensible
	{
		public AllianceAssInfoRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Nested messages: each AllianceAssInfo becomes a length-delimited field 2 entry. An empty
		/// list writes nothing, so the receiver sees an empty list rather than null, because the
		/// field is always initialized.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AllianceAssInfo> _ass = new global::System.Collections.Generic.List<AllianceAssInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="ass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AllianceAssInfo> ass
		{
			get { return _ass; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GetMessageReq")]
	public class GetMessageReq : global::ProtoBuf.IExtensible
	{
		public GetMessageReq() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Optional, with a default of 0. protobuf-net skips the field when the value equals the
		/// DefaultValue, so 0 is never sent and the receiver cannot tell an explicit 0 from an
		/// absent field.
		/// </summary>
		private long _messageid = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="messageid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long messageid
		{
			get { return _messageid; }
			set { _messageid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GetMessageRes")]
	public class GetMessageRes : global::ProtoBuf.IExtensible
	{
		public GetMessageRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Field order on the wire follows the field numbers, not the declaration order, so this
		/// list (field 2) is written between result (1) and type (3). Items received are appended
		/// to the existing readonly list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ChatMessage> _list = new global::System.Collections.Generic.List<ChatMessage>();
		[global::ProtoBuf.ProtoMember(2, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ChatMessage> list
		{
			get { return _list; }
		}
		
		/// <summary>
		/// Required, so it is written even when 0, unlike messageid below.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Same rule as the request's messageid: a value of 0 is left off the wire and reads back
		/// as 0.
		/// </summary>
		private long _messageid = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="messageid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long messageid
		{
			get { return _messageid; }
			set { _messageid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SetMessageReadReq")]
	public class SetMessageReadReq : global::ProtoBuf.IExtensible
	{
		public SetMessageReadReq() {}
		
		/// <summary>
		/// All three fields of this request are optional with a default of 0, so a request where
		/// all of them are 0 serializes to an empty body. A field only appears on the wire when its
		/// value is non-zero.
		/// </summary>
		private long _recvuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="recvuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long recvuid
		{
			get { return _recvuid; }
			set { _recvuid = value; }
		}
		
		private long _senduid = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="senduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long senduid
		{
			get { return _senduid; }
			set { _senduid = value; }
		}
		
		private long _messageid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="messageid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long messageid
		{
			get { return _messageid; }
			set { _messageid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SetMessageReadRes")]
	public class SetMessageReadRes : global::ProtoBuf.IExtensible
	{
		public SetMessageReadRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DeleteMessageReq")]
	public class DeleteMessageReq : global::ProtoBuf.IExtensible
	{
		public DeleteMessageReq() {}
		
		/// <summary>
		/// As in SetMessageReadReq, a 0 value is omitted, so the sender must set a non-zero recvuid
		/// or senduid for the field to reach the other side.
		/// </summary>
		private long _recvuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="recvuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long recvuid
		{
			get { return _recvuid; }
			set { _recvuid = value; }
		}
		
		private long _senduid = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="senduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long senduid
		{
			get { return _senduid; }
			set { _senduid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DeleteMessageRes")]
	public class DeleteMessageRes : global::ProtoBuf.IExtensible
	{
		public DeleteMessageRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		/// <summary>
		/// Optional: a zero uid is not written, and the reader receives 0 when it is absent.
		/// </summary>
		private long _uid = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MapUser")]
	public class MapUser : global::ProtoBuf.IExtensible
	{
		public MapUser() {}
		
		/// <summary>
		/// Identifiers and display text travel as raw byte arrays; no character encoding is applied
		/// here, so converting them to strings is left to whoever reads or fills these fields.
		/// </summary>
		private byte[] _mid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] mid
		{
			get { return _mid; }
			set { _mid = value; }
		}
		private long _uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private byte[] _nickname;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		/// <summary>
		/// Position is a nested message written length-delimited under field 4. Like every
		/// reference property here, it starts as null until it is set or deserialized.
		/// </summary>
		private Position _pos;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private byte[] _gid;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		private byte[] _gname;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gname
		{
			get { return _gname; }
			set { _gname = value; }
		}
		private int _tlevel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="tlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tlevel
		{
			get { return _tlevel; }
			set { _tlevel = value; }
		}
		private int _burning;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="burning", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int burning
		{
			get { return _burning; }
			set { _burning = value; }
		}
		private int _floor;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}
		private bool _isFlag;
		/// <summary>
		/// Required bool: written as a varint 0 or 1 every time, so false still costs two bytes
		/// (tag 0x50 plus the value).
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="isFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isFlag
		{
			get { return _isFlag; }
			set { _isFlag = value; }
		}
		private bool _isCanAtt;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="isCanAtt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isCanAtt
		{
			get { return _isCanAtt; }
			set { _isCanAtt = value; }
		}
		/// <summary>
		/// From field 12 on, the fields are optional with default values. A false bool or zero int
		/// is dropped from the output, so older readers that lack these fields only skip whatever
		/// is actually sent.
		/// </summary>
		private bool _embassy = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="embassy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool embassy
		{
			get { return _embassy; }
			set { _embassy = value; }
		}
		private bool _assist = default(bool);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="assist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool assist
		{
			get { return _assist; }
			set { _assist = value; }
		}
		private int _icon = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private bool _isCanSpy = default(bool);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="isCanSpy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isCanSpy
		{
			get { return _isCanSpy; }
			set { _isCanSpy = value; }
		}
		/// <summary>
		/// Field numbers above 15 need a two-byte tag: field 16 as a varint is (16 &lt;&lt; 3) | 0
		/// = 128, encoded 0x80 0x01. This applies to playerlevel and ranking.
		/// </summary>
		private int _playerlevel = default(int);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="playerlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerlevel
		{
			get { return _playerlevel; }
			set { _playerlevel = value; }
		}
		private int _ranking = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MarchUser")]
	public class MarchUser : global::ProtoBuf.IExtensible
	{
		public MarchUser() {}
		
		/// <summary>
		/// Required byte array; with DataFormat.Default it is written length-delimited, a length
		/// varint followed by the raw bytes.
		/// </summary>
		private byte[] _key;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] key
		{
			get { return _key; }
			set { _key = value; }
		}
		private long _uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private byte[] _nickname;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private byte[] _gid;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		private byte[] _gname;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gname
		{
			get { return _gname; }
			set { _gname = value; }
		}
		private byte[] _gfullname;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="gfullname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gfullname
		{
			get { return _gfullname; }
			set { _gfullname = value; }
		}
		/// <summary>
		/// Repeated nested BattleSoldier messages under field 8. The getter-only readonly list
		/// means deserialization appends to it, and callers add items through the getter instead of
		/// assigning a new list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BattleSoldier> _soldier = new global::System.Collections.Generic.List<BattleSoldier>();
		[global::ProtoBuf.ProtoMember(8, Name="soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BattleSoldier> soldier
		{
			get { return _soldier; }
		}
		private int _x;
		/// <summary>
		/// Coordinates are required signed ints in TwosComplement, so negative values cost 10 bytes
		/// each; zigzag encoding is not used here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		/// <summary>
		/// Optional ints from field 11 to 14 default to 0 and are skipped when 0, so a reader sees
		/// 0 both when the sender wrote nothing and when it never knew the field.
		/// </summary>
		private int _isreach = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="isreach", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isreach
		{
			get { return _isreach; }
			set { _isreach = value; }
		}
		private int _monsterid = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="monsterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int monsterid
		{
			get { return _monsterid; }
			set { _monsterid = value; }
		}
		private int _zoneid = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int zoneid
		{
			get { return _zoneid; }
			set { _zoneid = value; }
		}
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GoForBattleInfo")]
	public class GoForBattleInfo : global::ProtoBuf.IExtensible
	{
		public GoForBattleInfo() {}
		
		private byte[] _gfbID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] gfbID
		{
			get { return _gfbID; }
			set { _gfbID = value; }
		}
		/// <summary>
		/// start and end reuse the same Position contract as MapUser.pos, so both ends of the route
		/// share that message's layout.
		/// </summary>
		private Position _start;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="start", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Position start
		{
			get { return _start; }
			set { _start = value; }
		}
		private Position _end;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="end", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Position end
		{
			get { return _end; }
			set { _end = value; }
		}
		private int _last;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get { return _last; }
			set { _last = value; }
		}
		/// <summary>
		/// A single nested MarchUser, required, under field 5; the repeated partner field below
		/// uses the same type, so one contract describes both kinds of participant.
		/// </summary>
		private MarchUser _gather;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="gather", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MarchUser gather
		{
			get { return _gather; }
			set { _gather = value; }
		}
		/// <summary>
		/// Repeated MarchUser entries appended on deserialization. An empty list sends nothing, and
		/// the receiver still gets a non-null, empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MarchUser> _partner = new global::System.Collections.Generic.List<MarchUser>();
		[global::ProtoBuf.ProtoMember(6, Name="partner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MarchUser> partner
		{
			get { return _partner; }
		}
		
		/// <summary>
		/// Required long varint; a negative value would take 10 bytes, the same as a negative int.
		/// </summary>
		private long _defencer;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="defencer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long defencer
		{
			get { return _defencer; }
			set { _defencer = value; }
		}
		private byte[] _defencer_gid;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="defencer_gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] defencer_gid
		{
			get { return _defencer_gid; }
			set { _defencer_gid = value; }
		}
		private int _need;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int need
		{
			get { return _need; }
			set { _need = value; }
		}
		private int _times;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		private int _eventType;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int eventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}
		/// <summary>
		/// DefaultValue of a null byte array: a null battle_id is not written, and a missing field
		/// leaves the property null on read, so readers must check for null before using it.
		/// </summary>
		private byte[] _battle_id = default(byte[]);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="battle_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(byte[]))]
		public byte[] battle_id
		{
			get { return _battle_id; }
			set { _battle_id = value; }
		}
		/// <summary>
		/// Optional bool defaulting to false; only true is sent, as tag 0x68 followed by 0x01.
		/// </summary>
		private bool _hasShadow = default(bool);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="hasShadow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasShadow
		{
			get { return _hasShadow; }
			set { _hasShadow = value; }
		}
		private int _iBlackLand = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="iBlackLand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iBlackLand
		{
			get { return _iBlackLand; }
			set { _iBlackLand = value; }
		}
		private int _iOutBeg = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="iOutBeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iOutBeg
		{
			get { return _iOutBeg; }
			set { _iOutBeg = value; }
		}
		private int _market = default(int);
		/// <summary>
		/// Field numbers 16 and up (market to target_zoneid) each need a two-byte tag, as the
		/// MapUser fields above do.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="market", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int market
		{
			get { return _market; }
			set { _market = value; }
		}
		private int _marketbeg = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="marketbeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int marketbeg
		{
			get { return _marketbeg; }
			set { _marketbeg = value; }
		}
		/// <summary>
		/// Repeated TalentStatus messages under field 18; the two-byte tag is 0x92 0x01, from (18
		/// &lt;&lt; 3) | 2 = 146. Items are appended to the readonly list when read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TalentStatus> _status = new global::System.Collections.Generic.List<TalentStatus>();
		[global::ProtoBuf.ProtoMember(18, Name="status", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TalentStatus> status
		{
			get { return _status; }
		}
		
		private int _startTime = default(int);
		/// <summary>
		/// startTime and endTime are optional ints defaulting to 0; a 0 value is omitted and reads
		/// back as 0, so 0 cannot be sent as a value the reader can tell from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		private int _endTime = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private int _weapon_status = default(int);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="weapon_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int weapon_status
		{
			get { return _weapon_status; }
			set { _weapon_status = value; }
		}
		private int _target_zoneid = default(int);
		/// <summary>
		/// The last field in this contract is 22. A new field needs a number that is not yet used
		/// here, because reusing a number would make old and new readers parse the data
		/// differently.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="target_zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int target_zoneid
		{
			get { return _target_zoneid; }
			set { _target_zoneid = value; }
		}
		/// <summary>
		/// Holds the fields that arrived for numbers this class does not declare, so a newer
		/// sender's extra fields are kept and written back out when this instance is serialized
		/// again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

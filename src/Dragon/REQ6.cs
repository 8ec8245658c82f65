/*
 * Defines the protobuf-net message contracts for alliance chat, player and alliance rankings,
 * praising a player, alliance contribution and its cooldown, heartbeats, a general command result
 * and a monster entry. Each class only holds data. protobuf-net reads the ProtoContract and
 * ProtoMember attributes to map each property to a numbered field tag, and the chosen DataFormat
 * sets how that field is encoded. No class refers to another request or response, so a request is
 * linked to its response only by the code that sends them. Every class implements IExtensible
 * through its own lazily created extensionObject field, so fields that arrive with tags these
 * contracts do not declare can be kept and written back out.
 */
namespace Dragon
{
	/// <summary>
	/// Has no declared members, so an instance encodes to zero bytes unless it holds kept extension
	/// data, and the message type alone carries the request. The Name in ProtoContract labels the
	/// contract for schema output and is not written to the binary stream. The Serializable
	/// attribute also marks the class for .NET runtime serialization, which is separate from the
	/// protobuf encoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceChatMsgReq")]
  public class AllianceChatMsgReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set to true, for example when
    /// reading meets an unknown tag. It then holds those raw fields so a later serialization writes
    /// them back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create instances while reading. Here it is
    /// written out, while most other classes in this file use the implicit one.
    /// </summary>
    public AllianceChatMsgReq() {}
    
    /// <summary>
    /// This is an explicit interface implementation, so it can be reached only through an
    /// IExtensible reference. Passing the field by ref lets Extensible.GetExtensionObject store a
    /// newly created extension in this instance rather than in a local copy.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Pairs a required result with any number of chat entries. This contract does not define which
	/// Result value means success.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceChatMsgRsp")]
  public class AllianceChatMsgRsp : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    /// <summary>
    /// IsRequired makes protobuf-net write tag 1 even when the value equals its type's default, so
    /// the field is present on the wire in every encoded response.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The list is created once and cannot be replaced, because the property has no setter and
    /// protobuf-net adds decoded entries to this instance. Decoding into an object that already has
    /// entries appends to them. An empty list writes nothing, so a reader cannot tell an empty list
    /// from an absent one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dragon.ChatMessage> _chats = new global::System.Collections.Generic.List<Dragon.ChatMessage>();
    /// <summary>
    /// IsPacked is not set, so each ChatMessage is written as its own length-delimited entry under
    /// tag 2, in list order, and it is read back in that same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name="chats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dragon.ChatMessage> chats
    {
      get { return _chats; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Carries no fields, so like the other empty contracts here it states its intent by its type
	/// alone.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UserRank")]
  public class UserRank : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public UserRank() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// One row of a player ranking. All nine members are marked required, so protobuf-net writes
	/// the numeric ones even when they are zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RankUser")]
  public class RankUser : global::ProtoBuf.IExtensible
  {
    private long _uid;
    /// <summary>
    /// TwosComplement means a plain varint. A uid of 300 takes the key byte 0x08 (tag 1 shifted
    /// left three bits, plus wire type 0) followed by two bytes, 0xAC 0x02. Any negative uid takes
    /// the maximum of 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _rank;
    /// <summary>
    /// As an int32 varint, values from 0 to 127 fit in one byte. A negative value is sign-extended
    /// to 64 bits before encoding and costs 10 bytes. The same applies to icon, battle, praise and
    /// last_rank.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _battle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }
    private int _praise;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int praise
    {
      get { return _praise; }
      set { _praise = value; }
    }
    private int _last_rank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="last_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last_rank
    {
      get { return _last_rank; }
      set { _last_rank = value; }
    }
    private byte[] _nickname;
    /// <summary>
    /// Stored as raw bytes rather than as a string, so protobuf-net applies no text decoding and
    /// any code that displays it must choose an encoding itself. The field is length-delimited, so
    /// its key byte is 0x3A (7 shifted left three bits gives 56, plus wire type 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private byte[] _aid;
    /// <summary>
    /// A byte[] in C# compares by reference, so == or Equals on two aid values checks whether they
    /// are the same array, not whether they hold the same bytes. Compare contents with a sequence
    /// comparison instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="aid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private byte[] _aname;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="aname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] aname
    {
      get { return _aname; }
      set { _aname = value; }
    }
    /// <summary>
    /// Each instance has its own extension store, so unknown fields kept while decoding one
    /// RankUser stay with that row inside the users list.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Response for a player ranking: a required result, a list of RankUser rows and three optional
	/// integers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UserRankRes")]
  public class UserRankRes : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Follows the same read-only list pattern as chats. Decoding fills this instance, and decoding
    /// a second message into the same object adds the new rows after the old ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dragon.RankUser> _users = new global::System.Collections.Generic.List<Dragon.RankUser>();
    [global::ProtoBuf.ProtoMember(2, Name="users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dragon.RankUser> users
    {
      get { return _users; }
    }
  
    private int _rank = default(int);
    /// <summary>
    /// Optional with DefaultValue 0. protobuf-net leaves tag 3 out when rank is 0, and a reader
    /// that finds no tag 3 leaves the property at 0. So a rank of 0 cannot be told apart from one
    /// that was never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _last = default(int);
    /// <summary>
    /// Follows the same omission rule. For example, last = 5 is written as the key 0x20 (4 shifted
    /// left three bits) followed by 0x05, while last = 0 adds nothing to the stream.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last
    {
      get { return _last; }
      set { _last = value; }
    }
    private int _prase_num = default(int);
    /// <summary>
    /// Only the tag number 5 goes into the binary stream. Renaming the C# property or the Name
    /// string does not change the wire format, but changing the tag breaks decoding by any peer
    /// that still uses 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="prase_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prase_num
    {
      get { return _prase_num; }
      set { _prase_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// A request with a single required uid. It is written even when 0, unlike the optional uid in
	/// PraiseUserRes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PraiseUser")]
  public class PraiseUser : global::ProtoBuf.IExtensible
  {
    private long _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PraiseUserRes")]
  public class PraiseUserRes : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private long _uid = default(long);
    /// <summary>
    /// Optional here, so a uid of 0 is left out and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private Dragon.ResourceData _add = null;
    /// <summary>
    /// A null reference that matches DefaultValue(null) is not written. After decoding, add stays
    /// null unless tag 3 was present, so code that reads its members has to handle null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private int _last = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last
    {
      get { return _last; }
      set { _last = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Empty contract: it has no fields, so it encodes to zero bytes apart from any kept extension
	/// data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceRank")]
  public class AllianceRank : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AllianceRank() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// One entry of an alliance ranking. Tags 1 to 8 are required and only nickname, tag 9, is
	/// optional.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RankAlliance")]
  public class RankAlliance : global::ProtoBuf.IExtensible
  {
    private byte[] _aid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="aid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private byte[] _aname;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="aname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] aname
    {
      get { return _aname; }
      set { _aname = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _current;
    /// <summary>
    /// current and limit are independent ints. No relation between them is checked here, so any
    /// pair of int values decodes exactly as it was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int current
    {
      get { return _current; }
      set { _current = value; }
    }
    private int _limit;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limit
    {
      get { return _limit; }
      set { _limit = value; }
    }
    private int _honor;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int honor
    {
      get { return _honor; }
      set { _honor = value; }
    }
    private int _rank_last;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="rank_last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_last
    {
      get { return _rank_last; }
      set { _rank_last = value; }
    }
    private int _rank_now;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="rank_now", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_now
    {
      get { return _rank_now; }
      set { _rank_now = value; }
    }
    private byte[] _nickname = null;
    /// <summary>
    /// The only optional member of RankAlliance, so it stays null unless tag 9 arrived. By
    /// contrast, RankUser marks its nickname as required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Uses RankAlliance both for the rows in the list and for the standalone user entry, so both
	/// share one layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceRankRes")]
  public class AllianceRankRes : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The list property is named rank. It follows the same rules as the other lists: no setter,
    /// entries added while decoding, and nothing written when the list is empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dragon.RankAlliance> _rank = new global::System.Collections.Generic.List<Dragon.RankAlliance>();
    [global::ProtoBuf.ProtoMember(2, Name="rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dragon.RankAlliance> rank
    {
      get { return _rank; }
    }
  
    private Dragon.RankAlliance _user = null;
    /// <summary>
    /// Null when tag 3 is absent. If tag 3 is present but its embedded message is empty, decoding
    /// still creates an instance whose members are all zero or null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.RankAlliance user
    {
      get { return _user; }
      set { _user = value; }
    }
    private int _time = default(int);
    /// <summary>
    /// Optional int with a default of 0, so it is omitted when 0. This contract does not define its
    /// unit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Empty request: only its type is sent, and it encodes to zero bytes apart from kept extension
	/// data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContributeInfoReq")]
  public class ContributeInfoReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public ContributeInfoReq() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// One contribution option, with all three ints required. is_open is typed int rather than
	/// bool, so values other than 0 and 1 pass through unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSContributeOpt")]
  public class CSContributeOpt : global::ProtoBuf.IExtensible
  {
    private int _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _is_open;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="is_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_open
    {
      get { return _is_open; }
      set { _is_open = value; }
    }
    private int _opt;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt
    {
      get { return _opt; }
      set { _opt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Unlike every other response class here, it has no result member, and all twelve of its
	/// members are optional or repeated. An empty byte stream therefore decodes to a valid instance
	/// with zeros, false, null and an empty options list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContributeInfoRsp")]
  public class ContributeInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _join_alliance_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="join_alliance_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int join_alliance_time
    {
      get { return _join_alliance_time; }
      set { _join_alliance_time = value; }
    }
    private Dragon.ResourceData _gifts = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData gifts
    {
      get { return _gifts; }
      set { _gifts = value; }
    }
    private int _gitf_times = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="gitf_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gitf_times
    {
      get { return _gitf_times; }
      set { _gitf_times = value; }
    }
    private bool _is_cool_down = default(bool);
    /// <summary>
    /// A bool with DataFormat.Default is a varint 0 or 1. Because false equals the declared default
    /// it is omitted, so only true appears in the stream, as key 0x20 followed by 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="is_cool_down", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_cool_down
    {
      get { return _is_cool_down; }
      set { _is_cool_down = value; }
    }
    private int _cd_last = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="cd_last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cd_last
    {
      get { return _cd_last; }
      set { _cd_last = value; }
    }
    /// <summary>
    /// Repeated CSContributeOpt entries under tag 6. They are added to this list while decoding, in
    /// the order they appear in the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dragon.CSContributeOpt> _options = new global::System.Collections.Generic.List<Dragon.CSContributeOpt>();
    [global::ProtoBuf.ProtoMember(6, Name="options", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dragon.CSContributeOpt> options
    {
      get { return _options; }
    }
  
    private int _cscore = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="cscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cscore
    {
      get { return _cscore; }
      set { _cscore = value; }
    }
    private int _week_score = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="week_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int week_score
    {
      get { return _week_score; }
      set { _week_score = value; }
    }
    private int _alliance_score = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="alliance_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alliance_score
    {
      get { return _alliance_score; }
      set { _alliance_score = value; }
    }
    private int _gift_need = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="gift_need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gift_need
    {
      get { return _gift_need; }
      set { _gift_need = value; }
    }
    private int _cur_cd = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="cur_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_cd
    {
      get { return _cur_cd; }
      set { _cur_cd = value; }
    }
    private int _gitf_level = default(int);
    /// <summary>
    /// Tags from 1 to 15 fit in a one-byte key. Tag 12 as a varint field gives 12 times 8, which is
    /// 96 (0x60), while a tag of 16 or more needs a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="gitf_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gitf_level
    {
      get { return _gitf_level; }
      set { _gitf_level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Carries one required level, so a level of 0 is still written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContributeReq")]
  public class ContributeReq : global::ProtoBuf.IExtensible
  {
    private int _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// cost and add are separate optional references, so after decoding either one, both or neither
	/// may be null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContributeRsp")]
  public class ContributeRsp : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private Dragon.ResourceData _cost = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private Dragon.ResourceData _add = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Empty request: it is identified by its type only.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DrawContributionReq")]
  public class DrawContributionReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public DrawContributionReq() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DrawContributionRsp")]
  public class DrawContributionRsp : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private Dragon.ResourceData _add_resource = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="add_resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData add_resource
    {
      get { return _add_resource; }
      set { _add_resource = value; }
    }
    private int _cost_score = default(int);
    /// <summary>
    /// A cost_score of 0 is omitted and reads back as 0, exactly as if the field had been absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cost_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cost_score
    {
      get { return _cost_score; }
      set { _cost_score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// type is required in this request, so a value of 0 is still written under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RemoveCDReq")]
  public class RemoveCDReq : global::ProtoBuf.IExtensible
  {
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RemoveCDRsp")]
  public class RemoveCDRsp : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private Dragon.ResourceData _cost = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dragon.ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private int _last = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last
    {
      get { return _last; }
      set { _last = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// Optional here, unlike in RemoveCDReq. A response type of 0 is not written, while a request
    /// type of 0 is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Empty message: it encodes to zero bytes unless extension data was kept.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeartBeat")]
  public class HeartBeat : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public HeartBeat() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeartBeatRes")]
  public class HeartBeatRes : global::ProtoBuf.IExtensible
  {
    private Dragon.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private byte[] _timestr = null;
    /// <summary>
    /// Raw bytes that stay null when tag 2 is absent. The contract does not relate this value to
    /// serverTime.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="timestr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] timestr
    {
      get { return _timestr; }
      set { _timestr = value; }
    }
    private int _serverTime = default(int);
    /// <summary>
    /// As a signed int32 it holds values up to 2,147,483,647. A value of 0 is omitted, and a
    /// negative value is written in 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Holds two required ints and optional raw bytes, and has no Dragon.Result member, unlike the
	/// responses above.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CommonResult")]
  public class CommonResult : global::ProtoBuf.IExtensible
  {
    private int _cmdid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cmdid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cmdid
    {
      get { return _cmdid; }
      set { _cmdid = value; }
    }
    private int _no;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="no", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int no
    {
      get { return _no; }
      set { _no = value; }
    }
    private byte[] _msg = null;
    /// <summary>
    /// Null unless tag 3 arrived. Like the other byte fields, it is not decoded as text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Pairs two required ints, which protobuf-net writes even when they are 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMonsterSlave")]
  public class PBMonsterSlave : global::ProtoBuf.IExtensible
  {
    private int _monsterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterId
    {
      get { return _monsterId; }
      set { _monsterId = value; }
    }
    private int _solderNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="solderNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int solderNum
    {
      get { return _solderNum; }
      set { _solderNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Declares the protobuf-net message contracts for alliance features: news entries and their push,
 * answers to join applications, member recommendation and search, help requests and help lists,
 * the shop, and per-tech vote counts. Each class only holds fields. The ProtoMember tag numbers
 * fix the wire layout, and protobuf-net reads and writes the fields through the attributes, so the
 * members here do nothing beyond get and set. Messages nest by reference: AllianceNewsPush carries
 * an AllianceNewsInfo, the help-list messages carry AllianceHelpInfo, the user-list responses
 * carry RecommendUser, and AllianceShopInfoRes carries AllianceShopOne_. Every class keeps an
 * extension object, so fields that this contract does not declare survive a read followed by a
 * rewrite.
 */
namespace Dragon
{
	/// <summary>
	/// One news entry. Only new_type is required; the other seventeen fields are optional and are
	/// left off the wire while they hold their default, so a minimal entry carries just tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceNewsInfo")]
	public class AllianceNewsInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This field has no initializer, so it reads 0 until it is set. Because the field is
		/// required, protobuf-net writes it even when it is 0.
		/// </summary>
		private int _new_type;
		/// <summary>
		/// The optional byte[] fields start as null. A null reference is not written, and when a
		/// message has no tag 2 the field keeps this null after reading. The bytes are stored raw,
		/// and no text encoding is applied in this class.
		/// </summary>
		private byte[] _a_name = null;
		/// <summary>
		/// The initializer and the DefaultValue attribute on the property must agree. protobuf-net
		/// skips a value equal to DefaultValue when writing, and when reading it leaves absent
		/// fields at their initializer. With both at 0, an a_uid of 0 is omitted and still comes
		/// back as 0. If only one of the two were changed, an omitted value would come back
		/// different from what was sent.
		/// </summary>
		private long _a_uid = default(long);
		private byte[] _b_name = null;
		private long _b_uid = default(long);
		/// <summary>
		/// A bool with no DataFormat goes out as a varint 0 or 1. Since false equals the default,
		/// false is never written, and a reader cannot tell false apart from "not sent".
		/// </summary>
		private bool _battle_res = default(bool);
		private int _apply_res = default(int);
		/// <summary>
		/// TwosComplement ints are plain varints. For example, 300 takes two bytes (0xAC 0x02),
		/// while any negative value such as -1 takes ten bytes because it is sign-extended to 64
		/// bits.
		/// </summary>
		private int _time = default(int);
		/// <summary>
		/// The alliance identifier is carried as bytes, not as a number. Comparing two values needs
		/// a content comparison, because == on byte[] only checks whether both refer to the same
		/// array.
		/// </summary>
		private byte[] _allianceid = null;
		private byte[] _apply_msg = null;
		private int _honor = default(int);
		/// <summary>
		/// x and y use separate tags, 12 and 13, and each is dropped when it is 0. A point at (0,
		/// 5) sends only tag 13, and a point at (0, 0) sends neither.
		/// </summary>
		private int _x = default(int);
		private int _y = default(int);
		private byte[] _shortname = null;
		private int _btype = default(int);
		private int _techID = default(int);
		private int _iBuildID = default(int);
		private int _a_icon = default(int);
		/// <summary>
		/// Holds wire fields this contract does not know, for example a tag 19 from a newer sender.
		/// It stays null until GetExtensionObject is called with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The binary form identifies a field only by its number. Renaming the property or the Name
		/// string keeps compatibility, but renumbering a tag breaks every existing reader and
		/// writer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int new_type
		{
			get { return _new_type; }
			set { _new_type = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"a_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] a_name
		{
			get { return _a_name; }
			set { _a_name = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"a_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long a_uid
		{
			get { return _a_uid; }
			set { _a_uid = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"b_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] b_name
		{
			get { return _b_name; }
			set { _b_name = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"b_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long b_uid
		{
			get { return _b_uid; }
			set { _b_uid = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battle_res")]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool battle_res
		{
			get { return _battle_res; }
			set { _battle_res = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"apply_res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int apply_res
		{
			get { return _apply_res; }
			set { _apply_res = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"allianceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] allianceid
		{
			get { return _allianceid; }
			set { _allianceid = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"apply_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] apply_msg
		{
			get { return _apply_msg; }
			set { _apply_msg = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"shortname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] shortname
		{
			get { return _shortname; }
			set { _shortname = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"btype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int btype
		{
			get { return _btype; }
			set { _btype = value; }
		}
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int techID
		{
			get { return _techID; }
			set { _techID = value; }
		}
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iBuildID
		{
			get { return _iBuildID; }
			set { _iBuildID = value; }
		}
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"a_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int a_icon
		{
			get { return _a_icon; }
			set { _a_icon = value; }
		}
		/// <summary>
		/// Explicit IExtensible implementation, repeated in every class here. It passes the field
		/// by ref so the protobuf-net helper can create and store the extension buffer on first
		/// need. With createIfMissing false it returns the current field, which is null when
		/// nothing was stored.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are required, so a request always carries both apply_res and uid, even when they
	/// are false and 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllowAllianceApplyRequest")]
	public class AllowAllianceApplyRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the optional bool battle_res in AllianceNewsInfo, this required bool is written
		/// even when false. It is also a bool while AllianceNewsInfo.apply_res is an int. The two
		/// belong to separate contracts, so the shared name does not link their wire types.
		/// </summary>
		private bool _apply_res;
		private long _uid;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"apply_res")]
		public bool apply_res
		{
			get { return _apply_res; }
			set { _apply_res = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps one news entry, plus an optional member record, in a single message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceNewsPush")]
	public class AllianceNewsPush : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A required nested message, embedded as a length-prefixed sub-message under tag 1. It has
		/// no initializer, so it stays null until a caller assigns it.
		/// </summary>
		private AllianceNewsInfo _one_news;
		/// <summary>
		/// Optional and null by default. A push without a member record omits tag 2 entirely.
		/// </summary>
		private AllianceMemberInfo _new_member = null;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"one_news", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AllianceNewsInfo one_news
		{
			get { return _one_news; }
			set { _one_news = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AllianceMemberInfo new_member
		{
			get { return _new_member; }
			set { _new_member = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// All four fields are required, so every user entry written out carries uid, name bytes, icon
	/// and power, including zeros.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecommendUser")]
	public class RecommendUser : global::ProtoBuf.IExtensible
	{
		private long _uid;
		private byte[] _user_name;
		private int _user_icon;
		private int _user_power;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int user_icon
		{
			get { return _user_icon; }
			set { _user_icon = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int user_power
		{
			get { return _user_power; }
			set { _user_power = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same single repeated RecommendUser field under tag 1 as
	/// AllianceRefreshRecommendUserListResponse. Bytes written from one therefore decode as the
	/// other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceUserListResponse")]
	public class AllianceUserListResponse : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list is created inline and exposed without a setter. protobuf-net adds decoded items
		/// to this existing list instead of assigning a new one, which is why the initializer is
		/// needed. An empty list writes nothing and reads back as an empty list, not null.
		/// Deserializing twice into the same instance appends: two payloads of 3 users each leave 6
		/// items.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Dragon.RecommendUser> _info = new global::System.Collections.Generic.List<Dragon.RecommendUser>();
		/// <summary>
		/// With no IsRequired flag this is a repeated field. Each element is written as its own
		/// tag-1 sub-message, in list order, and read back in that order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.RecommendUser> info
		{
			get { return _info; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a single required field: the search input as raw bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchUserRequest")]
	public class SearchUserRequest : global::ProtoBuf.IExtensible
	{
		private byte[] _input;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"input", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] input
		{
			get { return _input; }
			set { _input = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wire-identical to AllianceUserListResponse: one repeated RecommendUser under tag 1, using
	/// the same inline, append-on-read list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceRefreshRecommendUserListResponse")]
	public class AllianceRefreshRecommendUserListResponse : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<Dragon.RecommendUser> _info = new global::System.Collections.Generic.List<Dragon.RecommendUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.RecommendUser> info
		{
			get { return _info; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both identifiers are required ints, so a request always names the help entry and its kind,
	/// even when either is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendAllianceHelpRequest")]
	public class SendAllianceHelpRequest : global::ProtoBuf.IExtensible
	{
		private int _help_id;
		private int _help_type;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int help_id
		{
			get { return _help_id; }
			set { _help_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"help_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int help_type
		{
			get { return _help_type; }
			set { _help_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A result plus four help lists. The declaration order in this class does not match the tag
	/// order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendAllianceHelpResponse")]
	public class SendAllianceHelpResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// result is tag 1 even though its property is declared after the lists. protobuf-net
		/// writes fields in ascending tag order, so result goes out first no matter where it sits
		/// in the class.
		/// </summary>
		private Result _result;
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The four lists share the element type allianceHelp but use tags 2 to 5. Each decoded
		/// element lands in the list whose tag it arrived under, so the tag alone decides the
		/// category.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Dragon.allianceHelp> _a_build_helps = new global::System.Collections.Generic.List<Dragon.allianceHelp>();
		[global::ProtoBuf.ProtoMember(2, Name=@"a_build_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.allianceHelp> a_build_helps
		{
			get { return _a_build_helps; }
		}

		private readonly global::System.Collections.Generic.List<Dragon.allianceHelp> _a_tech_helps = new global::System.Collections.Generic.List<Dragon.allianceHelp>();
		[global::ProtoBuf.ProtoMember(3, Name=@"a_tech_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.allianceHelp> a_tech_helps
		{
			get { return _a_tech_helps; }
		}

		private readonly global::System.Collections.Generic.List<Dragon.allianceHelp> _a_skill_helps = new global::System.Collections.Generic.List<Dragon.allianceHelp>();
		[global::ProtoBuf.ProtoMember(4, Name=@"a_skill_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.allianceHelp> a_skill_helps
		{
			get { return _a_skill_helps; }
		}

		private readonly global::System.Collections.Generic.List<Dragon.allianceHelp> _a_build_tech_helps = new global::System.Collections.Generic.List<Dragon.allianceHelp>();
		[global::ProtoBuf.ProtoMember(5, Name=@"a_build_tech_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.allianceHelp> a_build_tech_helps
		{
			get { return _a_build_tech_helps; }
		}

		/// <summary>
		/// A required nested message. Like the other message-typed fields here, it has no
		/// initializer and stays null until set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A repeated AllianceHelpInfo under tag 1, using the same append-on-read pattern as the user
	/// lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAllianceHelpListResponse")]
	public class GetAllianceHelpListResponse : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<Dragon.AllianceHelpInfo> _help_info = new global::System.Collections.Generic.List<Dragon.AllianceHelpInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"help_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.AllianceHelpInfo> help_info
		{
			get { return _help_info; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One help entry. Tags 1 to 6 are required and always written; tags 7 to 10 are optional and
	/// dropped while they are 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceHelpInfo")]
	public class AllianceHelpInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The required hid bytes here correspond to the optional hid in HelpAllianceMemberRequest.
		/// Only the type and tag number are shared; the required flag is not.
		/// </summary>
		private byte[] _hid;
		private long _uid;
		private byte[] _name;
		private int _help_id;
		private int _help_type;
		/// <summary>
		/// help_times is required and max_times is optional. No code in this class relates the two
		/// values, so a count above the maximum is accepted as it stands.
		/// </summary>
		private int _help_times;
		private int _help_level = default(int);
		private int _bid = default(int);
		private int _max_times = default(int);
		private int _icon = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] hid
		{
			get { return _hid; }
			set { _hid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int help_id
		{
			get { return _help_id; }
			set { _help_id = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"help_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int help_type
		{
			get { return _help_type; }
			set { _help_type = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"help_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int help_times
		{
			get { return _help_times; }
			set { _help_times = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"help_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int help_level
		{
			get { return _help_level; }
			set { _help_level = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bid
		{
			get { return _bid; }
			set { _bid = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_times
		{
			get { return _max_times; }
			set { _max_times = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs the required result with an optional int that is omitted when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceHelpPlayerResponse")]
	public class AllianceHelpPlayerResponse : global::ProtoBuf.IExtensible
	{
		private Result _result;
		/// <summary>
		/// Because 0 is the default, a response with this value at 0 is byte-for-byte the same as
		/// one that never set it.
		/// </summary>
		private int _rewardContributeValue = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardContributeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardContributeValue
		{
			get { return _rewardContributeValue; }
			set { _rewardContributeValue = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The only field is optional. A request whose hid is null therefore serializes to an empty
	/// body, apart from any stored extension data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HelpAllianceMemberRequest")]
	public class HelpAllianceMemberRequest : global::ProtoBuf.IExtensible
	{
		private byte[] _hid = null;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] hid
		{
			get { return _hid; }
			set { _hid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a required nested help entry with required name bytes. Both start as null and must be
	/// assigned before the message is useful.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceHelpList")]
	public class AllianceHelpList : global::ProtoBuf.IExtensible
	{
		private AllianceHelpInfo _help_info;
		private byte[] _goodman_name;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AllianceHelpInfo help_info
		{
			get { return _help_info; }
			set { _help_info = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"goodman_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] goodman_name
		{
			get { return _goodman_name; }
			set { _goodman_name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The contract name keeps the trailing underscore, so the schema name matches the class name.
	/// Its layout (required id and num at tags 1 and 2) is the same as AllianceShopBuy.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceShopOne_")]
	public class AllianceShopOne_ : global::ProtoBuf.IExtensible
	{
		private int _id;
		private int _num;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields. An instance writes no bytes unless extension data was stored, so only
	/// the message type itself carries meaning.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceShopInfo")]
	public class AllianceShopInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Contains a required cap, a repeated list of shop entries, and an optional int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceShopInfoRes")]
	public class AllianceShopInfoRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// buyMax is tag 1 while the list before it in the class is tag 2. As in
		/// SendAllianceHelpResponse, the tag order decides the wire order, not the order in the
		/// source.
		/// </summary>
		private int _buyMax;
		/// <summary>
		/// Optional, so 0 is never written and reads back as 0 through the initializer.
		/// </summary>
		private int _devote = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<Dragon.AllianceShopOne_> _allianceShopOne = new global::System.Collections.Generic.List<Dragon.AllianceShopOne_>();
		[global::ProtoBuf.ProtoMember(2, Name=@"allianceShopOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Dragon.AllianceShopOne_> allianceShopOne
		{
			get { return _allianceShopOne; }
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyMax
		{
			get { return _buyMax; }
			set { _buyMax = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"devote", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int devote
		{
			get { return _devote; }
			set { _devote = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wire-identical to AllianceShopOne_: required id at tag 1 and required num at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceShopBuy")]
	public class AllianceShopBuy : global::ProtoBuf.IExtensible
	{
		private int _id;
		private int _num;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The required result is followed by two optional fields. cost is dropped at 0, and add is
	/// dropped while it is null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceShopBuyRes")]
	public class AllianceShopBuyRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		private int _cost = default(int);
		/// <summary>
		/// A nested message that defaults to null. A response without it omits tag 3, and readers
		/// see null rather than an empty object.
		/// </summary>
		private ResourceData _add = null;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceData add
		{
			get { return _add; }
			set { _add = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are required, so an entry with a vote count of 0 still writes tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTechInfo")]
	public class OneTechInfo : global::ProtoBuf.IExtensible
	{
		private int _techID;
		private int _voteNum;
		private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techID
		{
			get { return _techID; }
			set { _techID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"voteNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int voteNum
		{
			get { return _voteNum; }
			set { _voteNum = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

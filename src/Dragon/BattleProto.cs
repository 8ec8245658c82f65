#pragma warning disable CS1591, CS0612, CS3021
namespace Dragon
{

    /// <summary>
    /// Three required varint ints; because IsRequired forces a write even when a value is zero, one
    /// soldier always costs at least six bytes inside its parent: a one-byte key plus a one-byte
    /// value for each of the three tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleSoldier")]
    public class BattleSoldier : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor while reading, and
        /// the field initializers run before any decoded value is assigned.
        /// </summary>
        public BattleSoldier() {}
        
        private int _armyType;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so 300 becomes the two bytes AC 02. A
        /// negative value is sign-extended to 64 bits and always takes ten bytes, because ZigZag
        /// encoding is not used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }
        private int _armyID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }
        private int _armyNum;
        /// <summary>
        /// The wire identifies fields by tag number, not by the property or Name, so the peer must
        /// give tag 3 the same meaning. Renumbering or reusing a tag breaks compatibility, while
        /// renaming the C# property does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"armyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int armyNum
        {
            get { return _armyNum; }
            set { _armyNum = value; }
        }
        /// <summary>
        /// Starts null and is created on demand by Extensible.GetExtensionObject. protobuf-net
        /// keeps fields with unrecognised tags here, so serializing the object again writes them
        /// back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation keeps this hook off the public surface. With
        /// createIfMissing false it returns the current store, which may still be null, without
        /// allocating one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Declares no fields, so a fresh instance serializes to zero bytes and any two fresh instances
    /// encode identically; only unknown tags held in the extension object can add content.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBattleMarchListReq")]
    public class UserBattleMarchListReq : global::ProtoBuf.IExtensible
    {
        public UserBattleMarchListReq() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Only the tag-1 result is mandatory; the list at tag 2 may hold any number of entries,
    /// including none.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBattleMarchListRes")]
    public class UserBattleMarchListRes : global::ProtoBuf.IExtensible
    {
        public UserBattleMarchListRes() {}
        
        private Result _result;
        /// <summary>
        /// DataFormat.Default leaves the encoding to protobuf-net's normal rule for the Result
        /// type, and IsRequired makes it appear in every encoded instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. An empty
        /// list writes nothing for tag 2, and bytes without tag 2 read back as an empty list.
        /// protobuf-net adds each decoded item to this existing list, so merging into an instance
        /// that already has entries appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GoForBattleInfo> _info = new global::System.Collections.Generic.List<GoForBattleInfo>();
        /// <summary>
        /// Each element is written as its own length-prefixed tag-2 record, in list order, and is
        /// read back in the same order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GoForBattleInfo> info
        {
            get { return _info; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// No declared fields, so it encodes to zero bytes, the same as UserBattleMarchListReq; only
    /// the C# type tells the two apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleNumInfoReq")]
    public class BattleNumInfoReq : global::ProtoBuf.IExtensible
    {
        public BattleNumInfoReq() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Three required members, so even an all-zero instance writes tags 1 to 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleNumInfoRes")]
    public class BattleNumInfoRes : global::ProtoBuf.IExtensible
    {
        public BattleNumInfoRes() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _cur;
        /// <summary>
        /// Both cur and max are required varints, so a zero is still written. Nothing in this class
        /// ties cur to max or keeps it within any range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur
        {
            get { return _cur; }
            set { _cur = value; }
        }
        private int _max;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Mixes two required scalars with optional and repeated members; only mid and uid are
    /// guaranteed to be present after decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoForBattle")]
    public class GoForBattle : global::ProtoBuf.IExtensible
    {
        public GoForBattle() {}
        
        /// <summary>
        /// The byte array is written length-prefixed exactly as given, with no text decoding, so
        /// any character encoding is left to the code that fills and reads it.
        /// </summary>
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        /// <summary>
        /// A long in TwosComplement is a varint of one to ten bytes: values 0 to 127 take one byte
        /// and any negative value takes ten.
        /// </summary>
        private long _uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Read-only list like the one in UserBattleMarchListRes: never null, empty when tag 3 is
        /// absent, and appended to when decoding into an existing instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleSoldier> _army = new global::System.Collections.Generic.List<BattleSoldier>();
        [global::ProtoBuf.ProtoMember(3, Name=@"army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleSoldier> army
        {
            get { return _army; }
        }
      
        /// <summary>
        /// DefaultValue matches the field initializer, so protobuf-net skips writing a zero type,
        /// and a reader that finds no tag 4 keeps the initializer's zero. An explicit zero and an
        /// absent field therefore look the same to the receiver.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Follows the same rule as type: a zero time never reaches the wire and comes back as
        /// zero.
        /// </summary>
        private int _time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// A second repeated member, kept apart from army by its own tag 6; the two lists can be
        /// empty or filled independently.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FinanceInfo> _info = new global::System.Collections.Generic.List<FinanceInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FinanceInfo> info
        {
            get { return _info; }
        }
      
        /// <summary>
        /// When pos equals its type's default, nothing is written for tag 7 and a reader leaves pos
        /// at that default. Any nested value is written as one length-prefixed record.
        /// </summary>
        private Position _pos = default;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.Position))]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Only result is mandatory. When the sender leaves info or cost at their defaults, those tags
    /// are omitted and the reader's fields stay at their type defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoForBattleRes")]
    public class GoForBattleRes : global::ProtoBuf.IExtensible
    {
        public GoForBattleRes() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
      
        /// <summary>
        /// Tag 2 holds info here, while AccMarchRes and CallBackMarchRes put cost at tag 2 and info
        /// at tag 3, so bytes from one layout cannot be decoded with the other.
        /// </summary>
        private GoForBattleInfo _info = default;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.GoForBattleInfo))]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
      
        private ResourceData _cost = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.ResourceData))]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// The first five members are required and always written. The last five are optional and
    /// disappear from the wire whenever they hold their default values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarPlayer")]
    public class WarPlayer : global::ProtoBuf.IExtensible
    {
        public WarPlayer() {}
        
        private long _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Raw bytes with no text decoding, written length-prefixed; a 10-byte value costs 12 bytes
        /// with its key and length.
        /// </summary>
        private byte[] _nickname;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        /// <summary>
        /// Required, so pos is always written as a length-prefixed record under tag 3, unlike the
        /// optional pos in GoForBattle.
        /// </summary>
        private Position _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Another opaque byte array, required like nickname, so a value is sent in every
        /// WarPlayer.
        /// </summary>
        private byte[] _gid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
      
        /// <summary>
        /// A null gcname writes nothing for tag 6, and an encoding without tag 6 leaves the
        /// property null after reading.
        /// </summary>
        private byte[] _gcname = default;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gcname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] gcname
        {
            get { return _gcname; }
            set { _gcname = value; }
        }
        /// <summary>
        /// maxhp and curhp are optional longs that default to zero, so a zero is omitted and reads
        /// back as zero. Nothing here keeps curhp at or below maxhp.
        /// </summary>
        private long _maxhp = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long maxhp
        {
            get { return _maxhp; }
            set { _maxhp = value; }
        }
        private long _curhp = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"curhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long curhp
        {
            get { return _curhp; }
            set { _curhp = value; }
        }
        /// <summary>
        /// Optional int that defaults to zero, so a zero zoneid is never written and an absent one
        /// reads back as zero.
        /// </summary>
        private int _zoneid = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        /// <summary>
        /// The Name attribute only sets the schema name; the binary encoding uses tag 10 alone, so
        /// renaming the property leaves the wire format unchanged.
        /// </summary>
        private int _door_zoneid = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"door_zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int door_zoneid
        {
            get { return _door_zoneid; }
            set { _door_zoneid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// All four members are required, so embedding a WarBuild anywhere writes all four tags inside
    /// it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarBuild")]
    public class WarBuild : global::ProtoBuf.IExtensible
    {
        public WarBuild() {}
        
        /// <summary>
        /// A nested required message, written as a length-prefixed record under tag 1.
        /// </summary>
        private AllianceBuildList _allianceBuildList;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceBuildList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllianceBuildList allianceBuildList
        {
            get { return _allianceBuildList; }
            set { _allianceBuildList = value; }
        }
        private byte[] _allianceName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private byte[] _allianceID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"allianceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] allianceID
        {
            get { return _allianceID; }
            set { _allianceID = value; }
        }
        /// <summary>
        /// Held as an int rather than a bool, so any 32-bit value survives the round trip, not just
        /// zero and one.
        /// </summary>
        private int _iIsHave;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Tags 1 to 4 match WarPlayer in number, type and required flag, so a WarMonster's bytes
    /// decode as a WarPlayer whose optional fields all stay at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarMonster")]
    public class WarMonster : global::ProtoBuf.IExtensible
    {
        public WarMonster() {}
        
        private long _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private byte[] _nickname;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private Position _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Two player lists, two required counters and a set of optional members, any of which may be
    /// absent on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarSituationInfo")]
    public class WarSituationInfo : global::ProtoBuf.IExtensible
    {
        public WarSituationInfo() {}
        
        private byte[] _gfbID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        /// <summary>
        /// attacker and defencer are separate read-only lists under tags 2 and 3. Each reads back
        /// empty rather than null when the sender has no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WarPlayer> _attacker = new global::System.Collections.Generic.List<WarPlayer>();
        [global::ProtoBuf.ProtoMember(2, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarPlayer> attacker
        {
            get { return _attacker; }
        }
      
        private readonly global::System.Collections.Generic.List<WarPlayer> _defencer = new global::System.Collections.Generic.List<WarPlayer>();
        [global::ProtoBuf.ProtoMember(3, Name=@"defencer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarPlayer> defencer
        {
            get { return _defencer; }
        }
      
        /// <summary>
        /// last and all are required, so they are written even at zero. Nothing here checks any
        /// relation between them.
        /// </summary>
        private int _last;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
        private int _all;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int all
        {
            get { return _all; }
            set { _all = value; }
        }
        private int _eventType = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }
        /// <summary>
        /// A bool is a one-byte varint. false equals the default and is skipped, so only true
        /// reaches the wire, as key byte 0x38 followed by 0x01, because (7 &lt;&lt; 3) | 0 = 56.
        /// </summary>
        private bool _canAssist = default(bool);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"canAssist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool canAssist
        {
            get { return _canAssist; }
            set { _canAssist = value; }
        }
      
        /// <summary>
        /// When set, the nested WarBuild is written as one length-prefixed record under tag 8, and
        /// its own required fields are written inside it.
        /// </summary>
        private WarBuild _warBuild = default;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"warBuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.WarBuild))]
        public WarBuild warBuild
        {
            get { return _warBuild; }
            set { _warBuild = value; }
        }
        private int _gatherlastnum = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gatherlastnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gatherlastnum
        {
            get { return _gatherlastnum; }
            set { _gatherlastnum = value; }
        }
      
        /// <summary>
        /// An optional nested record; left at its default, tag 10 is omitted and the reader sees
        /// the type default.
        /// </summary>
        private MapMonster _dragon = default;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dragon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.MapMonster))]
        public MapMonster dragon
        {
            get { return _dragon; }
            set { _dragon = value; }
        }
      
        /// <summary>
        /// Optional nested WarMonster under tag 11; its four required fields are written only when
        /// this member is present.
        /// </summary>
        private WarMonster _atkmonster = default;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"atkmonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.WarMonster))]
        public WarMonster atkmonster
        {
            get { return _atkmonster; }
            set { _atkmonster = value; }
        }
        /// <summary>
        /// Tag 12 still has a one-byte key, because keys stay one byte for tags 1 to 15: (12
        /// &lt;&lt; 3) | 0 = 96.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Every scalar here is required, so each encoded instance carries all twelve tags other than
    /// tag 2, plus one record for each attacker.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildSituationInfo")]
    public class BuildSituationInfo : global::ProtoBuf.IExtensible
    {
        public BuildSituationInfo() {}
        
        private byte[] _gfbID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        /// <summary>
        /// The same read-only list pattern as WarSituationInfo.attacker, with elements of the same
        /// WarPlayer type.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WarPlayer> _attacker = new global::System.Collections.Generic.List<WarPlayer>();
        [global::ProtoBuf.ProtoMember(2, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarPlayer> attacker
        {
            get { return _attacker; }
        }
      
        /// <summary>
        /// sAllianceName and sBuildKey are required byte arrays, written length-prefixed in every
        /// instance.
        /// </summary>
        private byte[] _sAllianceName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sAllianceName
        {
            get { return _sAllianceName; }
            set { _sAllianceName = value; }
        }
        private int _iBuildID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private byte[] _sBuildKey;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        /// <summary>
        /// iX and iY are required TwosComplement varints; a negative value takes ten bytes each.
        /// </summary>
        private int _iX;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private int _iBuildStatus;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildStatus
        {
            get { return _iBuildStatus; }
            set { _iBuildStatus = value; }
        }
        private int _iIsHave;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private int _iHpNow;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iHpNow
        {
            get { return _iHpNow; }
            set { _iHpNow = value; }
        }
        /// <summary>
        /// iBeginTime and iEndTime are 32-bit ints. Nothing here checks their order or range.
        /// </summary>
        private int _iBeginTime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"iBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }
        private int _iEndTime;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }
        /// <summary>
        /// Like iIsHave, this is an int rather than a bool, so it carries the full 32-bit range.
        /// </summary>
        private int _iIsRange;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"iIsRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIsRange
        {
            get { return _iIsRange; }
            set { _iIsRange = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Groups two independent lists under tags 2 and 3. An instance may carry entries in either
    /// list, in both or in neither, and each list reads back empty rather than null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarSituationPush")]
    public class WarSituationPush : global::ProtoBuf.IExtensible
    {
        public WarSituationPush() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private readonly global::System.Collections.Generic.List<WarSituationInfo> _sit = new global::System.Collections.Generic.List<WarSituationInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"sit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarSituationInfo> sit
        {
            get { return _sit; }
        }
      
        private readonly global::System.Collections.Generic.List<BuildSituationInfo> _buildSituationInfo = new global::System.Collections.Generic.List<BuildSituationInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"buildSituationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuildSituationInfo> buildSituationInfo
        {
            get { return _buildSituationInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// The only content is gfbID under tag 1, written as key byte 0x0A ((1 &lt;&lt; 3) | 2), a
    /// length varint and the raw bytes, so a 16-byte id encodes to 18 bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccMarch")]
    public class AccMarch : global::ProtoBuf.IExtensible
    {
        public AccMarch() {}
        
        private byte[] _gfbID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Has the same members as GoForBattleRes apart from its tag order: cost here is tag 2 and info
    /// is tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccMarchRes")]
    public class AccMarchRes : global::ProtoBuf.IExtensible
    {
        public AccMarchRes() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
      
        private ResourceData _cost = default;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.ResourceData))]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
      
        /// <summary>
        /// An optional nested record; an absent tag 3 leaves info at its type default.
        /// </summary>
        private GoForBattleInfo _info = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.GoForBattleInfo))]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Same layout as AccMarch and AccCallBackMarch, a single required gfbID at tag 1, so bytes
    /// from any of the three decode into the others; only the C# type tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CallBackMarch")]
    public class CallBackMarch : global::ProtoBuf.IExtensible
    {
        public CallBackMarch() {}
        
        private byte[] _gfbID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Extends the AccMarchRes layout with an optional gfbID at tag 4. If an AccMarchRes reads
    /// these bytes, tag 4 lands in its extension object instead of being lost.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CallBackMarchRes")]
    public class CallBackMarchRes : global::ProtoBuf.IExtensible
    {
        public CallBackMarchRes() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
      
        private ResourceData _cost = default;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.ResourceData))]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
      
        private GoForBattleInfo _info = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Dragon.GoForBattleInfo))]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
      
        /// <summary>
        /// A null gfbID is not written, and it stays null when tag 4 is absent, even though the
        /// required gfbID of CallBackMarch has the same name.
        /// </summary>
        private byte[] _gfbID = default;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Encodes exactly like AccMarch and CallBackMarch, one length-prefixed gfbID at tag 1, and the
    /// extension object holds any other tags it receives.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccCallBackMarch")]
    public class AccCallBackMarch : global::ProtoBuf.IExtensible
    {
        public AccCallBackMarch() {}
        
        private byte[] _gfbID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021

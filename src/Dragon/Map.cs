/*
 * Declares plain data contracts that protobuf-net maps to and from protocol-buffer messages, one
 * class per message name given in each ProtoContract attribute. Every class pairs a private
 * backing field with a public property whose ProtoMember attribute fixes the wire tag, the
 * encoding and whether the value is written even when it holds its default. The only behaviour is
 * the extension hook each class implements, which keeps unknown tags. Nothing is shared between
 * classes. Callers create an instance with the parameterless constructor, set properties and hand
 * it to the serializer, and deserialization fills the same properties back in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable CS1591, CS0612, CS3021
namespace Dragon
{
    /// <summary>
    /// Map entry that carries a position, a list of Soldier messages and a mix of required and
    /// optional counters. Tags 1 to 14 are required and 15 to 23 optional, so a default instance
    /// still writes fourteen fields, zeros included.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapResource")]
    public class MapResource : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net by default creates instances through this parameterless constructor before
        /// it reads fields into them, so removing it or adding only constructors with parameters
        /// would break deserialization.
        /// </summary>
        public MapResource() { }
        private byte[] _mid;
        /// <summary>
        /// DataFormat.Default on a byte[] writes a length-delimited field, with the byte count as a
        /// varint before the raw bytes. The bytes are passed through as they are, with no text
        /// decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _x;
        /// <summary>
        /// TwosComplement writes a plain varint. For example, x = 300 becomes the key byte 0x10 ((2
        /// &lt;&lt; 3) | 0) followed by 0xAC 0x02. A negative value is sign-extended to 64 bits and
        /// always costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// A long in TwosComplement uses the same varint rule as the int fields. Values up to 127
        /// fit in one byte after the key, and any negative value takes ten.
        /// </summary>
        private long _uid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private byte[] _gid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        /// <summary>
        /// The list is created with the object and the property has no setter, so it is never null
        /// and can't be swapped out. protobuf-net reads each repeated tag-6 element and adds it to
        /// this same list. Reading into an instance that already holds soldiers therefore appends
        /// rather than replaces. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Dragon.Soldier> _soldier = new global::System.Collections.Generic.List<Dragon.Soldier>();
        /// <summary>
        /// Each Soldier element goes out as its own length-delimited tag-6 entry. The tag repeats
        /// once per element, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Dragon.Soldier> soldier
        {
            get { return _soldier; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// FixedSize on a float always takes four bytes after the key. For example, tag 9 gives key
        /// 0x4D ((9 &lt;&lt; 3) | 5), and 1.5f is then written as 0x00 0x00 0xC0 0x3F
        /// (little-endian).
        /// </summary>
        private float _collectSpeed;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"collectSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float collectSpeed
        {
            get { return _collectSpeed; }
            set { _collectSpeed = value; }
        }
        private int _endTime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _castleLevel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"castleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castleLevel
        {
            get { return _castleLevel; }
            set { _castleLevel = value; }
        }
        private int _current;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }
        private int _cfid;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"cfid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cfid
        {
            get { return _cfid; }
            set { _cfid = value; }
        }
        private long _ruid;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"ruid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ruid
        {
            get { return _ruid; }
            set { _ruid = value; }
        }
        private int _has_collect_time;
        /// <summary>
        /// Optional members with a DefaultValue are skipped on write while they equal that default.
        /// If has_collect_time is 0 the field is left out, and a message without tag 15 reads back
        /// as 0, so "absent" and "zero" can't be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"has_collect_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int has_collect_time
        {
            get { return _has_collect_time; }
            set { _has_collect_time = value; }
        }
        private byte[] _nickname;
        /// <summary>
        /// From tag 16 onward the field key needs two bytes. Here the key is (16 &lt;&lt; 3) | 2 =
        /// 130, written as 0x82 0x01. A null array is not written, and a missing tag leaves the
        /// property null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private byte[] _alliance_abbr;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"alliance_abbr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] alliance_abbr
        {
            get { return _alliance_abbr; }
            set { _alliance_abbr = value; }
        }
        private int _add_rate;
        /// <summary>
        /// As with the other optional ints, a value of 0 is never sent, so a receiver sees an unset
        /// add_rate and a zero add_rate the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"add_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_rate
        {
            get { return _add_rate; }
            set { _add_rate = value; }
        }
        private int _has_collected;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"has_collected", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int has_collected
        {
            get { return _has_collected; }
            set { _has_collected = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private bool _isProtect;
        /// <summary>
        /// A bool is a one-byte varint (0 or 1) after its key. For tag 21 the key is (21 &lt;&lt;
        /// 3) | 0 = 168, written as 0xA8 0x01. Because the default is false, only true values ever
        /// reach the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"isProtect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isProtect
        {
            get { return _isProtect; }
            set { _isProtect = value; }
        }
        private bool _isAntiSpy;
        /// <summary>
        /// Same encoding as isProtect under tag 22. A false value is left out, so an older sender
        /// that does not know this tag is read as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"isAntiSpy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool isAntiSpy
        {
            get { return _isAntiSpy; }
            set { _isAntiSpy = value; }
        }
        private int _mine_type;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"mine_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mine_type
        {
            get { return _mine_type; }
            set { _mine_type = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags match no member here, so that re-serializing
        /// the object writes them back unchanged. It stays null until the serializer first needs
        /// it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. With createIfMissing set to false it can return null when no
        /// unknown fields were read, and with true it creates the storage on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Monster entry on the map. Five required fields identify it and place it, and two optional
    /// long fields follow. Messages from a sender that omits tags 6 and 7 leave both at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapMonster")]
    public class MapMonster : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed by protobuf-net to build the object before reading fields into it.
        /// </summary>
        public MapMonster() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private long _muid;
        /// <summary>
        /// This long uses a varint, so small positive ids cost few bytes and negative ids take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"muid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long muid
        {
            get { return _muid; }
            set { _muid = value; }
        }
        private int _x;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _monster_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monster_id
        {
            get { return _monster_id; }
            set { _monster_id = value; }
        }
        private long _originalhp;
        /// <summary>
        /// Optional and skipped when 0, so a value of exactly 0 is indistinguishable from one that
        /// was never sent. Any nonzero long, positive or negative, is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"originalhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long originalhp
        {
            get { return _originalhp; }
            set { _originalhp = value; }
        }
        private long _battlehp;
        /// <summary>
        /// Follows the same optional rule as originalhp under tag 7. The two values are stored
        /// independently, and nothing here keeps one related to the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battlehp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battlehp
        {
            get { return _battlehp; }
            set { _battlehp = value; }
        }
        /// <summary>
        /// Keeps tags this contract does not declare, so unknown monster fields survive a read and
        /// write cycle.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Alliance building entry with fifteen required fields (tags 1 to 15) and two optional ones
    /// (16 and 17). Every required int and byte[] is written on each serialization even when it is
    /// 0, except null arrays, which protobuf-net leaves out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapAllianceBuildList")]
    public class MapAllianceBuildList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor used by protobuf-net when it creates an instance to read into.
        /// </summary>
        public MapAllianceBuildList() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private byte[] _sBuildKey;
        /// <summary>
        /// A length-delimited byte array, passed through without text conversion. Any string
        /// meaning has to be applied by the caller's own decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private int _iBuildID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private int _iBuildStatus;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildStatus
        {
            get { return _iBuildStatus; }
            set { _iBuildStatus = value; }
        }
        private int _iIsHave;
        /// <summary>
        /// An int in varint form. Required status means a 0 still goes on the wire as key 0x38 ((7
        /// &lt;&lt; 3) | 0) followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private int _iIsRange;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"iIsRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIsRange
        {
            get { return _iIsRange; }
            set { _iIsRange = value; }
        }
        private int _iHpNow;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iHpNow
        {
            get { return _iHpNow; }
            set { _iHpNow = value; }
        }
        private int _iBeginTime;
        /// <summary>
        /// The begin and end values under tags 10 and 11 are separate varint ints. Nothing in this
        /// class checks their order or range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"iBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }
        private int _iEndTime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }
        private byte[] _sAllianceID;
        /// <summary>
        /// Tags 12 to 14 are three required byte arrays written one after another, each carrying
        /// its own length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"sAllianceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sAllianceID
        {
            get { return _sAllianceID; }
            set { _sAllianceID = value; }
        }
        private byte[] _sAllianceName;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"sAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sAllianceName
        {
            get { return _sAllianceName; }
            set { _sAllianceName = value; }
        }
        private byte[] _sAllianceShortName;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"sAllianceShortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sAllianceShortName
        {
            get { return _sAllianceShortName; }
            set { _sAllianceShortName = value; }
        }
        private int _iBuildIndex;
        /// <summary>
        /// Tag 15 is the last tag with a one-byte key ((15 &lt;&lt; 3) | 0 = 120), so this field's
        /// key costs one byte while tags 16 and 17 below cost two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"iBuildIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildIndex
        {
            get { return _iBuildIndex; }
            set { _iBuildIndex = value; }
        }
        private int _iAllianceIcon;
        /// <summary>
        /// Optional and skipped when 0, so a zero icon and a missing icon both read as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"iAllianceIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iAllianceIcon
        {
            get { return _iAllianceIcon; }
            set { _iAllianceIcon = value; }
        }
        private bool _bUpLevelIsNeedCost;
        /// <summary>
        /// Sent only when true, as key 0x88 0x01 ((17 &lt;&lt; 3) | 0 = 136) followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"bUpLevelIsNeedCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool bUpLevelIsNeedCost
        {
            get { return _bUpLevelIsNeedCost; }
            set { _bUpLevelIsNeedCost = value; }
        }
        /// <summary>
        /// Stores tags this contract does not declare, so they are written back on the next
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Small map entry with four required varint and byte[] fields. It has no optional members, so
    /// its encoded size depends only on the byte array length and the size of each int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapDecorateList")]
    public class MapDecorateList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Lets protobuf-net create the object before filling it from the wire.
        /// </summary>
        public MapDecorateList() { }

        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private int _decorateID;
        /// <summary>
        /// The int is written even when 0 because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"decorateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int decorateID
        {
            get { return _decorateID; }
            set { _decorateID = value; }
        }
        /// <summary>
        /// Keeps unknown tags so a newer sender's extra fields are not lost when the object is
        /// written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Query built from three nested Position messages under tags 1 to 3. Each one is written
    /// length-delimited, so the whole nested Position encoding sits inside this message's bytes
    /// with a length before it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryMapInfo")]
    public class QueryMapInfo : global::ProtoBuf.IExtensible
    {
        public QueryMapInfo() { }
        /// <summary>
        /// Position is a separate contract. The serializer writes its own fields inside this tag's
        /// length-delimited block.
        /// </summary>
        private Position _start;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position start
        {
            get { return _start; }
            set { _start = value; }
        }
        private Position _end;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position end
        {
            get { return _end; }
            set { _end = value; }
        }
        private Position _center;
        /// <summary>
        /// The third Position sits under tag 3. The class does not relate it to start and end.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"center", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position center
        {
            get { return _center; }
            set { _center = value; }
        }
        /// <summary>
        /// Unknown-tag storage, filled and reused by the same extension mechanism as in the other
        /// contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries only mid, iX and iY under tags 1 to 3, all required. Its wire shape is identical to
    /// MapCenterCityInfo and MapCenterTowerInfo, and since contract names are not on the wire, the
    /// bytes of any of the three parse as any other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapDragonNestInfo")]
    public class MapDragonNestInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this constructor when creating instances to read into.
        /// </summary>
        public MapDragonNestInfo() { }

        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        /// <summary>
        /// Keeps any unknown tags read into this object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same three required fields and tags as MapDragonNestInfo. Only the contract name differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapCenterCityInfo")]
    public class MapCenterCityInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Constructor protobuf-net calls before reading the fields.
        /// </summary>
        public MapCenterCityInfo() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        /// <summary>
        /// Unknown-tag storage, created on first use.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same wire layout as MapCenterCityInfo. The two classes can't be told apart from their
    /// encoded bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapCenterTowerInfo")]
    public class MapCenterTowerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed for protobuf-net to create the object during reads.
        /// </summary>
        public MapCenterTowerInfo() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        /// <summary>
        /// Holds fields from the wire that this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Entry mixing required and optional members out of tag order. siegeType (tag 10) and atk_info
    /// (tag 12) are required, while tags 5 to 9 and 11 are optional. Tag numbers, not declaration
    /// order, decide what a reader matches, so moving members around does not change the format,
    /// but renumbering does.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapSiegeWeaponInfo")]
    public class MapSiegeWeaponInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor used by protobuf-net when it reads into a new object.
        /// </summary>
        public MapSiegeWeaponInfo() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private int _state;
        /// <summary>
        /// Required int, always written, including when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Position _attackTarge;
        /// <summary>
        /// Optional nested Position with a null default. A null value is left off the wire, and a
        /// message without tag 5 leaves the property null, so callers must check before reading its
        /// fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"attackTarge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.Position))]
        public Dragon.Position attackTarge
        {
            get { return _attackTarge; }
            set { _attackTarge = value; }
        }
        private int _packageEndTime;
        /// <summary>
        /// Tags 6 to 9 are optional ints, each skipped when 0. A sender that never sets them
        /// produces no bytes for them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"packageEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int packageEndTime
        {
            get { return _packageEndTime; }
            set { _packageEndTime = value; }
        }
        private int _packageTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"packageTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int packageTime
        {
            get { return _packageTime; }
            set { _packageTime = value; }
        }
        private int _unPackageEndTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"unPackageEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unPackageEndTime
        {
            get { return _unPackageEndTime; }
            set { _unPackageEndTime = value; }
        }
        private int _unPackageTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"unPackageTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unPackageTime
        {
            get { return _unPackageTime; }
            set { _unPackageTime = value; }
        }
        private int _siegeType;
        /// <summary>
        /// Required even though it comes after optional fields, so it is written on every
        /// serialization, zero included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"siegeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int siegeType
        {
            get { return _siegeType; }
            set { _siegeType = value; }
        }
        private int _startAttackTime;
        /// <summary>
        /// Optional and skipped when 0, following the same rule as the other optional ints in this
        /// class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"startAttackTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int startAttackTime
        {
            get { return _startAttackTime; }
            set { _startAttackTime = value; }
        }
        private WarPlayer _atk_info;
        /// <summary>
        /// Required nested WarPlayer, written length-delimited under tag 12 with its own fields
        /// inside the block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"atk_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WarPlayer atk_info
        {
            get { return _atk_info; }
            set { _atk_info = value; }
        }
        /// <summary>
        /// Keeps undeclared tags so they are written back when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Entry with eight required fields (tags 1 to 8) and two optional byte arrays (9 and 10). It
    /// holds two coordinate pairs, x and y under tags 2 and 3 and userx and usery under tags 7 and
    /// 8. The class keeps no link between the pairs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapCrossDoorInfo")]
    public class MapCrossDoorInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this constructor to create the object it reads into.
        /// </summary>
        public MapCrossDoorInfo() { }
        private byte[] _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _serverid;
        /// <summary>
        /// Required int, always written as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverid
        {
            get { return _serverid; }
            set { _serverid = value; }
        }
        private long _userid;
        /// <summary>
        /// Required long, where a negative value costs ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long userid
        {
            get { return _userid; }
            set { _userid = value; }
        }
        private byte[] _name;
        /// <summary>
        /// Required byte array, passed through as raw bytes with a length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _userx;
        /// <summary>
        /// Tags 7 and 8 form a second x/y pair, encoded the same way as tags 2 and 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"userx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int userx
        {
            get { return _userx; }
            set { _userx = value; }
        }
        private int _usery;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"usery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int usery
        {
            get { return _usery; }
            set { _usery = value; }
        }
        private byte[] _all_id;
        /// <summary>
        /// Tags 9 and 10 are optional byte arrays left off the wire while null, so a missing tag
        /// leaves the property null rather than an empty array.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"all_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] all_id
        {
            get { return _all_id; }
            set { _all_id = value; }
        }
        private byte[] _all_name;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"all_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] all_name
        {
            get { return _all_name; }
            set { _all_name = value; }
        }
        /// <summary>
        /// Unknown-tag storage, with the same lazy creation as the other contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021

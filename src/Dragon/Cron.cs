/*
 * Declares protobuf-net message contracts. They are plain data holders whose properties are bound
 * to wire field numbers by ProtoMember attributes, with no logic beyond getters and setters. A
 * serializer reads and writes each class by tag number, so the field numbers, not the property
 * names or declaration order, fix the binary format shared with the other end. Classes with no
 * ProtoMember encode to an empty body. Classes named Res, and most named Ack, put a Result in
 * field 1. Every class implements IExtensible so that fields this contract does not know survive a
 * read and re-write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;

namespace Dragon
{
    [Serializable, ProtoContract(Name = @"UserRechargeGiftInfoRes")]
    public partial class UserRechargeGiftInfoRes : IExtensible
    {
        /// <summary>
        /// Required field 1 has no initializer, so it stays null until a setter or the deserializer
        /// assigns it. IsRequired makes the serializer write it even when it holds a default.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Repeated field 2 is backed by a read-only list created with the instance. The
        /// deserializer appends decoded GiftMapInfo entries to this same list, and callers fill it
        /// with Add rather than replacing it. An empty list puts nothing on the wire, so an empty
        /// list and an absent field read back the same.
        /// </summary>
        private readonly List<GiftMapInfo> _list = new List<GiftMapInfo>();
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<GiftMapInfo> list
        {
            get { return _list; }
        }

        private int _show;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Small non-negative values take one or
        /// two bytes, while any negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"show", DataFormat = DataFormat.TwosComplement)]
        public int show
        {
            get { return _show; }
            set { _show = value; }
        }

        /// <summary>
        /// Holds fields read from the wire that match no ProtoMember here. It stays null until
        /// Extensible.GetExtensionObject is called with createIfMissing true. The serializer writes
        /// its contents back out, so unknown tags survive a round trip.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"UserShowGiftReq")]
    public partial class UserShowGiftReq : IExtensible
    {
        /// <summary>
        /// With no ProtoMember fields, an instance encodes as an empty message. Its only state is
        /// this per-instance unknown-field store.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"UserShowGiftRes")]
    public partial class UserShowGiftRes : IExtensible
    {
        /// <summary>
        /// Required, like result in the other Res classes, and null until assigned or read.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Field 2 here is tag 3 in UserRechargeGiftInfoRes. Tag numbers are per message, so
        /// copying show between the two must go by property, not by tag.
        /// </summary>
        private int _show;
        [ProtoMember(2, IsRequired = true, Name = @"show", DataFormat = DataFormat.TwosComplement)]
        public int show
        {
            get { return _show; }
            set { _show = value; }
        }

        /// <summary>
        /// Required int, written even when it is 0. The class applies no unit or range check to it.
        /// </summary>
        private int _time;
        [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Optional field 4 with DefaultValue false. A false value is skipped on write, and a
        /// missing tag leaves the initializer's false, so a receiver cannot tell an explicit false
        /// from an absent field.
        /// </summary>
        private bool _hasReq = default(bool);
        [ProtoMember(4, IsRequired = false, Name = @"hasReq", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasReq
        {
            get { return _hasReq; }
            set { _hasReq = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"GmAddResource")]
    public partial class GmAddResource : IExtensible
    {
        /// <summary>
        /// Required result in tag 1, the same layout as the Res classes.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Required nested message. It is null until assigned, and it is always given a tag on
        /// write.
        /// </summary>
        private ResourceData _source;
        [ProtoMember(2, IsRequired = true, Name = @"source", DataFormat = DataFormat.Default)]
        public ResourceData source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Optional and null by default. When null, nothing is written for tag 3, and after reading
        /// a message without tag 3 it stays null, so readers must null-check it before use.
        /// </summary>
        private ResourceData _cost = null;
        [ProtoMember(3, IsRequired = false, Name = @"cost", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        /// <summary>
        /// Optional int with DefaultValue 0. A value of 0 is omitted from the encoding and an
        /// absent tag decodes to 0. For example, level = 0 costs no bytes, while level = 5 costs
        /// two: one key byte (4 shifted left 3 gives 32) and one varint byte.
        /// </summary>
        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Same rule as level: exp = 0 and a missing tag 5 are indistinguishable after reading.
        /// </summary>
        private int _exp = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    #region 军团仓库（查看仓库）
    [Serializable, ProtoContract(Name = @"AskAllianceDepotReq")]
    public partial class AskAllianceDepotReq : IExtensible
    {
        /// <summary>
        /// Empty message: only the unknown-field store below travels with it.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"AllianceDepotOnceInfo")]
    public partial class AllianceDepotOnceInfo : IExtensible
    {
        /// <summary>
        /// The long is varint-encoded: small positive values are short, and any negative value
        /// takes the full ten bytes.
        /// </summary>
        private long _uid;
        [ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Carried as raw bytes, not a string. The serializer does no text decoding, so the caller
        /// must convert it using the encoding the sender used.
        /// </summary>
        private byte[] _nickname;
        [ProtoMember(2, IsRequired = true, Name = @"nickname", DataFormat = DataFormat.Default)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        /// <summary>
        /// Required nested message with no initializer, so it is null on a fresh instance until set
        /// or read.
        /// </summary>
        private Position _pos;
        [ProtoMember(3, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _icon;
        [ProtoMember(4, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Repeated field fixed at construction. Merging a second payload into an existing instance
        /// appends to the entries already present instead of replacing them.
        /// </summary>
        private readonly List<FinanceInfo> _info = new List<FinanceInfo>();
        [ProtoMember(5, Name = @"info", DataFormat = DataFormat.Default)]
        public List<FinanceInfo> info
        {
            get { return _info; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"AskAllianceDepotRes")]
    public partial class AskAllianceDepotRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Each element is an AllianceDepotOnceInfo as declared above, written as its own
        /// length-delimited entry under tag 2. The list order on the wire is the order of Add
        /// calls.
        /// </summary>
        private readonly List<AllianceDepotOnceInfo> _list = new List<AllianceDepotOnceInfo>();
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<AllianceDepotOnceInfo> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Required bytes field. The class neither decodes it nor checks its length.
        /// </summary>
        private byte[] _sBuildKey;
        [ProtoMember(3, IsRequired = true, Name = @"sBuildKey", DataFormat = DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion


    #region 军团仓库（我的捐赠）
    [Serializable, ProtoContract(Name = @"AskUserAllianceDepotReq")]
    public partial class AskUserAllianceDepotReq : IExtensible
    {
        /// <summary>
        /// No fields, so this request encodes to zero bytes apart from any preserved unknown tags.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"AskUserAllianceDepotRes")]
    public partial class AskUserAllianceDepotRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// A single AllianceDepotOnceInfo with the same shape as one element of
        /// AskAllianceDepotRes.list, so code that renders either can share that type.
        /// </summary>
        private AllianceDepotOnceInfo _info;
        [ProtoMember(2, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public AllianceDepotOnceInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// Required long in tag 3, varint-encoded like uid.
        /// </summary>
        private long _daily;
        [ProtoMember(3, IsRequired = true, Name = @"daily", DataFormat = DataFormat.TwosComplement)]
        public long daily
        {
            get { return _daily; }
            set { _daily = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion


    #region 军团仓库（捐赠）
    [Serializable, ProtoContract(Name = @"AllianceDepotBackRes")]
    public partial class AllianceDepotBackRes : IExtensible
    {
        /// <summary>
        /// Required result. No initializer, so a new instance starts null here.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Required nested ResourceData, null until assigned.
        /// </summary>
        private ResourceData _info;
        [ProtoMember(2, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public ResourceData info
        {
            get { return _info; }
            set { _info = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion


    #region 军团仓库（获得每日捐赠）
    [Serializable, ProtoContract(Name = @"AllianceDepotDailyRes")]
    public partial class AllianceDepotDailyRes : IExtensible
    {
        /// <summary>
        /// Result in tag 1, as in the other Res classes.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Repeated FinanceInfo entries, the same element type as AllianceDepotOnceInfo.info. An
        /// empty list writes nothing for tag 2.
        /// </summary>
        private readonly List<FinanceInfo> _info = new List<FinanceInfo>();
        [ProtoMember(2, Name = @"info", DataFormat = DataFormat.Default)]
        public List<FinanceInfo> info
        {
            get { return _info; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"TakeAllianceDepotDailyReq")]
    public partial class TakeAllianceDepotDailyReq : IExtensible
    {
        /// <summary>
        /// Empty message, identical on the wire to the other empty requests here; the receiver must
        /// tell them apart by how they are framed, since the body carries no type marker.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"TakeAllianceDepotDailyRes")]
    public partial class TakeAllianceDepotDailyRes : IExtensible
    {
        /// <summary>
        /// Required result in tag 1.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Required ResourceData in tag 2, the same layout as AllianceDepotBackRes.
        /// </summary>
        private ResourceData _info;
        [ProtoMember(2, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public ResourceData info
        {
            get { return _info; }
            set { _info = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion



    [Serializable, ProtoContract(Name = @"AllSlotsBox")]
    public partial class AllSlotsBox : IExtensible
    {
        /// <summary>
        /// All three fields are optional with default 0, so a box whose fields are all 0 encodes to
        /// an empty entry inside its parent's list. The entry still counts as one element when read
        /// back.
        /// </summary>
        private int _iIndex = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"iIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIndex
        {
            get { return _iIndex; }
            set { _iIndex = value; }
        }

        /// <summary>
        /// Tag 2 here; the same-named property is tag 5 in PlayBoxAck.
        /// </summary>
        private int _iChestID = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"iChestID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iChestID
        {
            get { return _iChestID; }
            set { _iChestID = value; }
        }

        /// <summary>
        /// Optional with DefaultValue 0, so 0 is never written.
        /// </summary>
        private int _iShow = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"iShow", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iShow
        {
            get { return _iShow; }
            set { _iShow = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SlotsInfoReq")]
    public partial class SlotsInfoReq : IExtensible
    {
        /// <summary>
        /// Empty request; the reply shape is defined by SlotsInfoAck below.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SlotsInfoAck")]
    public partial class SlotsInfoAck : IExtensible
    {
        /// <summary>
        /// Every scalar in this class is optional with default 0, so a zero value is absent on the
        /// wire and reads back as 0.
        /// </summary>
        private int _iTurnTableNum = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"iTurnTableNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iTurnTableNum
        {
            get { return _iTurnTableNum; }
            set { _iTurnTableNum = value; }
        }

        /// <summary>
        /// Omitted from the encoding when 0.
        /// </summary>
        private int _iTurnTableMul = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"iTurnTableMul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iTurnTableMul
        {
            get { return _iTurnTableMul; }
            set { _iTurnTableMul = value; }
        }

        /// <summary>
        /// Optional int; a negative value would still be written, as a ten-byte varint.
        /// </summary>
        private int _iFreeTime = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"iFreeTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iFreeTime
        {
            get { return _iFreeTime; }
            set { _iFreeTime = value; }
        }

        /// <summary>
        /// Omitted from the encoding when 0.
        /// </summary>
        private int _iFreeNum = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"iFreeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iFreeNum
        {
            get { return _iFreeNum; }
            set { _iFreeNum = value; }
        }

        /// <summary>
        /// Optional tag 5, read as 0 when absent.
        /// </summary>
        private int _iBoxIndex = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"iBoxIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBoxIndex
        {
            get { return _iBoxIndex; }
            set { _iBoxIndex = value; }
        }

        /// <summary>
        /// Declared before iBoxMul but carries tag 7, while iBoxMul carries 6. The wire format
        /// follows the tag numbers, so moving declarations is harmless, but renumbering either tag
        /// breaks compatibility with the peer.
        /// </summary>
        private readonly List<AllSlotsBox> _allSlotsBox = new List<AllSlotsBox>();
        [ProtoMember(7, Name = @"allSlotsBox", DataFormat = DataFormat.Default)]
        public List<AllSlotsBox> allSlotsBox
        {
            get { return _allSlotsBox; }
        }

        /// <summary>
        /// Tag 6, written before allSlotsBox on the wire because the serializer orders by tag.
        /// </summary>
        private int _iBoxMul = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"iBoxMul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBoxMul
        {
            get { return _iBoxMul; }
            set { _iBoxMul = value; }
        }

        /// <summary>
        /// Repeated int without IsPacked, so each value is written as its own key plus varint
        /// rather than in one packed block. For example, the values 1, 2, 3 take six bytes: key 64
        /// then value, three times.
        /// </summary>
        private readonly List<int> _iShowIndex = new List<int>();
        [ProtoMember(8, Name = @"iShowIndex", DataFormat = DataFormat.TwosComplement)]
        public List<int> iShowIndex
        {
            get { return _iShowIndex; }
        }

        /// <summary>
        /// Per-instance store for unknown tags, created lazily.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"PlayTurnTableReq")]
    public partial class PlayTurnTableReq : IExtensible
    {
        /// <summary>
        /// Empty request.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"PlayTurnTableAck")]
    public partial class PlayTurnTableAck : IExtensible
    {
        /// <summary>
        /// Unlike the Res classes, result is optional here. A message without tag 1 leaves it null,
        /// so consumers must check for null before reading it.
        /// </summary>
        private Result _result = null;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Unpacked repeated ints. The list keeps the order in which values arrive, and duplicates
        /// are kept as separate entries.
        /// </summary>
        private readonly List<int> _iPlayResult = new List<int>();
        [ProtoMember(2, Name = @"iPlayResult", DataFormat = DataFormat.TwosComplement)]
        public List<int> iPlayResult
        {
            get { return _iPlayResult; }
        }

        /// <summary>
        /// Optional, 0 when absent.
        /// </summary>
        private int _iType = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"iType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        /// <summary>
        /// Tag 4 here; the same-named property is tag 4 in SlotsInfoAck as well, but the two
        /// messages are separate contracts.
        /// </summary>
        private int _iFreeNum = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"iFreeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iFreeNum
        {
            get { return _iFreeNum; }
            set { _iFreeNum = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"PlayBoxReq")]
    public partial class PlayBoxReq : IExtensible
    {
        /// <summary>
        /// The only request in this file with a payload. A value of 0 is omitted, so sending iShow
        /// = 0 produces an empty message identical to an unset one.
        /// </summary>
        private int _iShow = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"iShow", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iShow
        {
            get { return _iShow; }
            set { _iShow = value; }
        }

        /// <summary>
        /// Unknown-field store, as in the other classes.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"PlayBoxAck")]
    public partial class PlayBoxAck : IExtensible
    {
        /// <summary>
        /// Optional result, null when tag 1 is absent.
        /// </summary>
        private Result _result = null;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Optional, defaults to 0.
        /// </summary>
        private int _iIndex = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"iIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIndex
        {
            get { return _iIndex; }
            set { _iIndex = value; }
        }

        /// <summary>
        /// Omitted when 0.
        /// </summary>
        private int _iBoxIndex = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"iBoxIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBoxIndex
        {
            get { return _iBoxIndex; }
            set { _iBoxIndex = value; }
        }

        /// <summary>
        /// Omitted when 0; no range is checked.
        /// </summary>
        private int _iBoxMul = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"iBoxMul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBoxMul
        {
            get { return _iBoxMul; }
            set { _iBoxMul = value; }
        }

        /// <summary>
        /// Tag 5 here but tag 2 in AllSlotsBox, so values must be copied between the two by
        /// property, not by tag.
        /// </summary>
        private int _iChestID = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"iChestID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iChestID
        {
            get { return _iChestID; }
            set { _iChestID = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"BoxDeleteReq")]
    public partial class BoxDeleteReq : IExtensible
    {
        /// <summary>
        /// Empty request.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"BoxDeleteAck")]
    public partial class BoxDeleteAck : IExtensible
    {
        /// <summary>
        /// The only field is an optional result, so an ack with a null result encodes to an empty
        /// message.
        /// </summary>
        private Result _result = null;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Unknown-field store, created only on demand.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #region 六日活动
    [Serializable, ProtoContract(Name = @"SixDayInfoReq")]
    public partial class SixDayInfoReq : IExtensible
    {
        /// <summary>
        /// Empty request.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"PBSixDayTask")]
    public partial class PBSixDayTask : IExtensible
    {
        /// <summary>
        /// All five fields are required ints, so every task entry is written with all five tags
        /// even when they are 0.
        /// </summary>
        private int _taskid;
        [ProtoMember(1, IsRequired = true, Name = @"taskid", DataFormat = DataFormat.TwosComplement)]
        public int taskid
        {
            get { return _taskid; }
            set { _taskid = value; }
        }

        /// <summary>
        /// Required int. The class does not restrict it to any set of values.
        /// </summary>
        private int _completestatus;
        [ProtoMember(2, IsRequired = true, Name = @"completestatus", DataFormat = DataFormat.TwosComplement)]
        public int completestatus
        {
            get { return _completestatus; }
            set { _completestatus = value; }
        }

        /// <summary>
        /// Required int, written even when 0.
        /// </summary>
        private int _receivestatus;
        [ProtoMember(3, IsRequired = true, Name = @"receivestatus", DataFormat = DataFormat.TwosComplement)]
        public int receivestatus
        {
            get { return _receivestatus; }
            set { _receivestatus = value; }
        }

        /// <summary>
        /// Required int in tag 4.
        /// </summary>
        private int _scorecompletestatus;
        [ProtoMember(4, IsRequired = true, Name = @"scorecompletestatus", DataFormat = DataFormat.TwosComplement)]
        public int scorecompletestatus
        {
            get { return _scorecompletestatus; }
            set { _scorecompletestatus = value; }
        }

        /// <summary>
        /// Required int in tag 5.
        /// </summary>
        private int _scorereceivestatus;
        [ProtoMember(5, IsRequired = true, Name = @"scorereceivestatus", DataFormat = DataFormat.TwosComplement)]
        public int scorereceivestatus
        {
            get { return _scorereceivestatus; }
            set { _scorereceivestatus = value; }
        }

        /// <summary>
        /// Per-instance unknown-field store.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"PBSixDayPlayerRank")]
    public partial class PBSixDayPlayerRank : IExtensible
    {
        /// <summary>
        /// Raw bytes, not a string, like nickname above; decoding is left to the caller.
        /// </summary>
        private byte[] _username;
        [ProtoMember(1, IsRequired = true, Name = @"username", DataFormat = DataFormat.Default)]
        public byte[] username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Required varint int.
        /// </summary>
        private int _icon;
        [ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Required int. A negative score would be written as a ten-byte varint.
        /// </summary>
        private int _score;
        [ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Required int. The class does not check it against score or against other entries.
        /// </summary>
        private int _rank;
        [ProtoMember(4, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Required tag 5, declared after the display fields. Its position in the class does not
        /// affect the encoding.
        /// </summary>
        private long _uid;
        [ProtoMember(5, IsRequired = true, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Unknown-field store; its contents are written back on serialization.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}

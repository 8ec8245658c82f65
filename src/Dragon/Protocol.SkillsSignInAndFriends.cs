/*
 * Declares protobuf-net message contracts for skill upgrading, speed-ups, cancelling, use and
 * completion, daily sign-in lists and rewards, and friend and friend-application records. Each
 * class is a plain bag of properties whose ProtoMember tag numbers, not member names or
 * declaration order, fix the wire layout. Optional members carry a DefaultValue, so a zero or null
 * value is left off the wire and reads back as that same default. Required members are written
 * every time. Every class also keeps an extension object that holds fields it does not declare, so
 * those fields survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillUpgradeAck")]
    public partial class UserSkillUpgradeAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reply for a skill upgrade, carrying a result plus thirteen optional values across tags 2
        /// to 14. protobuf-net builds the instance through this parameterless constructor and then
        /// fills only the fields found in the payload, so any absent field keeps its initializer
        /// value of zero or null.
        /// </summary>
        public UserSkillUpgradeAck() { }

        /// <summary>
        /// Required, so the serializer emits tag 1 even when the value equals its type's default;
        /// this is the only member of the class that is always present.
        /// </summary>
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Because of the DefaultValue of zero, an oper of 0 is not written at all; a receiver
        /// cannot tell "sent as 0" from "not sent", since both read back as 0.
        /// </summary>
        private int _oper = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private int _skillType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillType
        {
            get { return _skillType; }
            set { _skillType = value; }
        }
        /// <summary>
        /// Nested message encoded length-prefixed under tag 4; when null it is skipped, and the
        /// receiver's cost stays null rather than becoming an empty instance.
        /// </summary>
        private ResourceData _cost = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// TwosComplement is a plain varint of the int's bits: small non-negative values take one
        /// or two bytes, but any negative value such as -1 takes ten bytes because it is
        /// sign-extended to 64 bits first.
        /// </summary>
        private int _last_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private ResourceData _add = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private int _skillID = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        /// <summary>
        /// ctl occupies tag 11 here, which pushes begintime, endtime and needtime to tags 12, 13
        /// and 14; UserSkillUpgradeSpeedAck has no ctl and uses 11 to 13 for those three, so the
        /// two replies cannot be decoded with each other's contract.
        /// </summary>
        private int _ctl = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ctl
        {
            get { return _ctl; }
            set { _ctl = value; }
        }
        /// <summary>
        /// begintime, endtime and needtime are independent optional ints; nothing in this class
        /// ties them together, so any relation between them is up to the code that fills them.
        /// </summary>
        private int _begintime = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int begintime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        private int _endtime = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private int _needtime = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int needtime
        {
            get { return _needtime; }
            set { _needtime = value; }
        }
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to reach storage for unrecognised
        /// fields; with createIfMissing false it can return null, and with true it creates the
        /// storage in extensionObject on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Stays null until a field with an undeclared tag is read or an extension is added, so a
        /// message without unknown fields carries no extra storage.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillUpgradeSpeedReq")]
    public partial class UserSkillUpgradeSpeedReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Request to speed up a skill upgrade: one required int and one optional Item.
        /// </summary>
        public UserSkillUpgradeSpeedReq() { }

        /// <summary>
        /// Required, so tag 1 is written even for oper = 0; unlike the optional oper in the
        /// replies, a zero here is still present on the wire.
        /// </summary>
        private int _oper;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        /// <summary>
        /// Optional nested Item under tag 2; when left null nothing is written and the receiver
        /// sees null.
        /// </summary>
        private Item _item = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Item))]
        public Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillUpgradeSpeedAck")]
    public partial class UserSkillUpgradeSpeedAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Speed-up reply whose members and tags match UserSkillUpgradeAck from tag 1 through tag
        /// 10, then diverge because ctl is absent.
        /// </summary>
        public UserSkillUpgradeSpeedAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _oper = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private int _skillType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillType
        {
            get { return _skillType; }
            set { _skillType = value; }
        }
        private ResourceData _cost = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private int _last_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private ResourceData _add = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private int _skillID = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        /// <summary>
        /// Tag 11 here means begintime, but in UserSkillUpgradeAck tag 11 is ctl; a payload of this
        /// type read as the other would put begintime's value into ctl and shift the remaining
        /// timing fields by one tag.
        /// </summary>
        private int _begintime = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int begintime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        private int _endtime = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private int _needtime = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int needtime
        {
            get { return _needtime; }
            set { _needtime = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillCancelUpdateReq")]
    public partial class UserSkillCancelUpdateReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so a fresh instance serializes to zero bytes; the message type alone
        /// carries the request, and only extension data can make the payload non-empty.
        /// </summary>
        public UserSkillCancelUpdateReq() { }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillCancelUpdateAck")]
    public partial class UserSkillCancelUpdateAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reply to a cancel with a required result and an optional ResourceData under tag 2.
        /// </summary>
        public UserSkillCancelUpdateAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Omitted when null; a receiver must allow add to be null even when result is present.
        /// </summary>
        private ResourceData _add = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillUseReq")]
    public partial class UserSkillUseReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Request to use a skill, identified only by a required int.
        /// </summary>
        public UserSkillUseReq() { }

        /// <summary>
        /// Being required, miSkillType is written even when it is 0, so the receiver always finds
        /// tag 1 in this request.
        /// </summary>
        private int _miSkillType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"miSkillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int miSkillType
        {
            get { return _miSkillType; }
            set { _miSkillType = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillUseAck")]
    public partial class UserSkillUseAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reply to a skill use, echoing miSkillType as an optional field, plus an optional
        /// ResourceData and two optional ints.
        /// </summary>
        public UserSkillUseAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _miSkillType = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"miSkillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int miSkillType
        {
            get { return _miSkillType; }
            set { _miSkillType = value; }
        }
        private ResourceData _add = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        /// <summary>
        /// x and y are independent optional ints at tags 4 and 5; a value of 0 is not sent, so a
        /// coordinate-like pair of (0, 5) arrives as a payload holding tag 5 only, and x reads back
        /// as 0.
        /// </summary>
        private int _x = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserSkillCompleteAck")]
    public partial class UserSkillCompleteAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reply for a completed skill. It reuses member names from the upgrade replies but numbers
        /// them differently, for example level at tag 2 here against tag 6 there, so no layout is
        /// shared with those messages.
        /// </summary>
        public UserSkillCompleteAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private ResourceData _add = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private int _skillType = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillType
        {
            get { return _skillType; }
            set { _skillType = value; }
        }
        private int _skillID = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        /// <summary>
        /// Same extension hook as the other contracts; tags outside 1 to 7 read from a payload are
        /// kept here rather than discarded.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SignListReq")]
    public partial class SignListReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sign-in list request with no fields of its own; it encodes to an empty payload.
        /// </summary>
        public SignListReq() { }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SignListRes")]
    public partial class SignListRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sign-in list reply: a required result, two optional ints and a repeated Item list.
        /// </summary>
        public SignListRes() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// signed and count are independent optional ints, and both are absent on the wire when 0.
        /// </summary>
        private int _signed = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"signed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int signed
        {
            get { return _signed; }
            set { _signed = value; }
        }
        private int _count = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Repeated field with no IsPacked setting, so each Item is written as its own
        /// length-prefixed tag 4 entry, in list order. The list is created once and exposed without
        /// a setter. protobuf-net appends decoded items to it, so merging into an existing instance
        /// adds to the items already present. An empty list writes nothing.
        /// </summary>
        private readonly List<Item> _reward = new List<Item>();
        [global::ProtoBuf.ProtoMember(4, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Item> reward
        {
            get { return _reward; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SignRewardReq")]
    public partial class SignRewardReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sign-in reward request with no fields; it serializes to zero bytes.
        /// </summary>
        public SignRewardReq() { }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SignRewardRes")]
    public partial class SignRewardRes : global::ProtoBuf.IExtensible
    {
        public SignRewardRes() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Unlike SignListRes, where tag 4 is a list of Item, here reward is a single ResourceData
        /// under tag 2, so the two replies' reward members are not interchangeable.
        /// </summary>
        private ResourceData _reward = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendInfoList")]
    public partial class FriendInfoList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Despite the name, it holds one friend record of six required fields and no collection.
        /// Any list of these would be built outside this class.
        /// </summary>
        public FriendInfoList() { }

        /// <summary>
        /// long encoded as a varint: an identifier up to 127 takes one byte, larger ones take more,
        /// and a negative value takes ten.
        /// </summary>
        private long _iUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long iUID
        {
            get { return _iUID; }
            set { _iUID = value; }
        }
        /// <summary>
        /// Kept as raw bytes and written length-prefixed; no text encoding is applied in this
        /// class, so the sender and receiver must agree on how the bytes become a string.
        /// </summary>
        private byte[] _sName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        /// <summary>
        /// iIcon, iVipLevel, iPlan and iFrom are all required, so each is written even when 0; a
        /// record therefore always carries tags 1 through 6.
        /// </summary>
        private int _iIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIcon
        {
            get { return _iIcon; }
            set { _iIcon = value; }
        }
        private int _iVipLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"iVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iVipLevel
        {
            get { return _iVipLevel; }
            set { _iVipLevel = value; }
        }
        private int _iPlan;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"iPlan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iPlan
        {
            get { return _iPlan; }
            set { _iPlan = value; }
        }
        private int _iFrom;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"iFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iFrom
        {
            get { return _iFrom; }
            set { _iFrom = value; }
        }
        /// <summary>
        /// Preserves unknown tags; for example, decoding a FriendApplySendList payload with this
        /// contract keeps its tags 7 and 8 here, so re-encoding writes them back out.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendApplySendList")]
    public partial class FriendApplySendList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Uses the same six members at the same tags and formats as FriendInfoList, then adds tags
        /// 7 and 8. A FriendInfoList payload therefore decodes into this class with sMessage null
        /// and iState 0.
        /// </summary>
        public FriendApplySendList() { }

        private long _iUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long iUID
        {
            get { return _iUID; }
            set { _iUID = value; }
        }
        private byte[] _sName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private int _iIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIcon
        {
            get { return _iIcon; }
            set { _iIcon = value; }
        }
        private int _iVipLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"iVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iVipLevel
        {
            get { return _iVipLevel; }
            set { _iVipLevel = value; }
        }
        private int _iPlan;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"iPlan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iPlan
        {
            get { return _iPlan; }
            set { _iPlan = value; }
        }
        private int _iFrom;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"iFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iFrom
        {
            get { return _iFrom; }
            set { _iFrom = value; }
        }
        /// <summary>
        /// Raw bytes under required tag 7, like sName; the class applies no encoding or length
        /// limit.
        /// </summary>
        private byte[] _sMessage;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        /// <summary>
        /// Required int, so a state of 0 is still written; its values are not defined by anything
        /// in this class.
        /// </summary>
        private int _iState;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"iState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
        /// <summary>
        /// Same lazily created storage for unrecognised tags as in the other contracts.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendApplyGetList")]
    public partial class FriendApplyGetList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Identical member list, tags and formats to FriendApplySendList, so a payload of either
        /// type decodes into the other without loss; only the class and contract name differ.
        /// </summary>
        public FriendApplyGetList() { }

        private long _iUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long iUID
        {
            get { return _iUID; }
            set { _iUID = value; }
        }
        private byte[] _sName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private int _iIcon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIcon
        {
            get { return _iIcon; }
            set { _iIcon = value; }
        }
        private int _iVipLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"iVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iVipLevel
        {
            get { return _iVipLevel; }
            set { _iVipLevel = value; }
        }
        private int _iPlan;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"iPlan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iPlan
        {
            get { return _iPlan; }
            set { _iPlan = value; }
        }
        private int _iFrom;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"iFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iFrom
        {
            get { return _iFrom; }
            set { _iFrom = value; }
        }
        private byte[] _sMessage;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        private int _iState;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"iState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
        /// <summary>
        /// Extension hook as elsewhere; any tag beyond 8 read from a payload is held here rather
        /// than dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

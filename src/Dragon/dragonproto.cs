/*
 * Declares protobuf-net message contracts named for item combining, deletion pushes, training and
 * its acceleration, cancelling and collecting, training-complete pushes, formations and army
 * status. Each class only holds values: protobuf-net reads the ProtoMember numbers and formats to
 * encode and decode instances. Each class also keeps a per-instance extension store, so fields
 * with numbers it does not declare survive a decode followed by a re-encode. Every class whose
 * name ends in Res, and CompleteTrainPush, puts a required result at field 1. Optional scalars
 * equal to their declared default are not written, so a receiver reads 0 both for a sent 0 and for
 * an absent field.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace Dragon
{
    /// <summary>
    /// Only result is forced onto the wire. Either of add and cost may be null; a null one is not
    /// written, and after decoding it stays null when its field is absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemCombineRes")]
    public class ItemCombineRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds its default. The
        /// number 1 is its wire identity: renaming the property is harmless, but renumbering breaks
        /// decoding by peers that still use 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ResourceData _add;
        /// <summary>
        /// DefaultValue(null) matches the field's initial null, so an unset add is omitted on
        /// encode and reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private ResourceData _cost;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// Starts null and is filled only on demand. It holds fields whose numbers this class does
        /// not declare, so re-encoding the instance passes them on unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible.
        /// Extensible.GetExtensionObject allocates the store when createIfMissing is true and none
        /// exists yet; otherwise it hands back whatever the field holds.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single optional reference. With data null, the encoded message is empty apart from
    /// any retained unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeletePush")]
    public class DeletePush : global::ProtoBuf.IExtensible
    {
        private ResourceData _data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Request shape with four required ints at fields 1 to 4, which are written even when 0, and
    /// one optional unsigned count at field 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Training")]
    public class Training : global::ProtoBuf.IExtensible
    {
        private int _train_type;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. For example, 1 takes one byte after the
        /// tag, while -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"train_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int train_type
        {
            get { return _train_type; }
            set { _train_type = value; }
        }
        private int _soldier_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"soldier_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soldier_type
        {
            get { return _soldier_type; }
            set { _soldier_type = value; }
        }
        private int _oper;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private int _bid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        /// <summary>
        /// Unsigned here, while TrainingRes declares its train_num as int. Both use varint, so
        /// values from 0 up to int.MaxValue encode identically for either type.
        /// </summary>
        private uint _train_num = default(uint);
        /// <summary>
        /// With DefaultValue(0), a count of 0 is not written. A decoder that finds no field 5 keeps
        /// the initial 0, so zero and absent look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"train_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint train_num
        {
            get { return _train_num; }
            set { _train_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only result is required; the twelve other members are optional and left off the wire when 0
    /// or null. Field numbers belong to each class: oper and bid are 3 and 4 in Training but 8 and
    /// 9 here, so the bytes of one class do not map onto the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrainingRes")]
    public class TrainingRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _train_type = default(int);
        /// <summary>
        /// Optional here although Training requires its train_type. A value of 0 is therefore not
        /// sent, and the reader sees the initial 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"train_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int train_type
        {
            get { return _train_type; }
            set { _train_type = value; }
        }
        private int _soldier_type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldier_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int soldier_type
        {
            get { return _soldier_type; }
            set { _soldier_type = value; }
        }
        private ResourceData _cost;
        /// <summary>
        /// A null cost is not written, and it stays null when field 4 is missing, so readers must
        /// check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private int _last_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private int _train_num = default(int);
        /// <summary>
        /// Signed, unlike the uint in Training. Negative values cost ten bytes as varints, and 0 is
        /// omitted by the default rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"train_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int train_num
        {
            get { return _train_num; }
            set { _train_num = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private int _oper = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private int _bid = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        /// <summary>
        /// The explicit null initialiser equals the field default. Together with
        /// DefaultValue(null), an absent soldier decodes as null.
        /// </summary>
        private Soldier _soldier = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Soldier soldier
        {
            get { return _soldier; }
            set { _soldier = value; }
        }
        private int _begintime = default(int);
        /// <summary>
        /// Fields 11 to 13 follow the same rule as the other optional ints: a 0 is skipped on
        /// encode and restored as 0 on decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int begintime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        private int _endtime = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private int _needtime = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int needtime
        {
            get { return _needtime; }
            set { _needtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The required acc_type at 1 and bid at 3 are always written. The optional item at 2 is
    /// written only when non-null, and the wire order follows field numbers rather than declaration
    /// order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccTraining")]
    public class AccTraining : global::ProtoBuf.IExtensible
    {
        private int _acc_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"acc_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int acc_type
        {
            get { return _acc_type; }
            set { _acc_type = value; }
        }
        private Item _item;
        /// <summary>
        /// When left null, item is not written. A decoded message without field 2 leaves it null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        private int _bid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply shape with result required and eight optional members. Here bid sits at field 6, not
    /// at 3 as in AccTraining, so the numbering must be kept per class when editing either.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccTrainingRes")]
    public class AccTrainingRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _acc_type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"acc_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int acc_type
        {
            get { return _acc_type; }
            set { _acc_type = value; }
        }
        private ResourceData _cost;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private int _last_time = default(int);
        /// <summary>
        /// This optional int, and each one after it here, is omitted when 0 and then reads back as
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private int _bid = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private int _begintime = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int begintime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        private int _endtime = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private int _needtime = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int needtime
        {
            get { return _needtime; }
            set { _needtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A single required bid, so the message is never empty on the wire. For example, bid 0 encodes
    /// as the bytes 0x08 0x00, and bid 300 as 0x08 0xAC 0x02: the tag (1 shifted left 3, wire type
    /// 0), then the varint, with 300 split into 7-bit groups 0x2C (plus the continuation bit) and
    /// 0x02.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelTraining")]
    public class CancelTraining : global::ProtoBuf.IExtensible
    {
        private int _bid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// result is always written. add is written only when non-null, and bid only when non-zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelTrainingRes")]
    public class CancelTrainingRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ResourceData _add;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private int _bid = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same single required int at field 1 as CancelTraining, so both encode to identical bytes for
    /// the same bid; the bytes alone do not tell them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecvSoldier")]
    public class RecvSoldier : global::ProtoBuf.IExtensible
    {
        private int _bid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with a required result and four optional members. A null soldier and zero ints are not
    /// written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecvSoldierRes")]
    public class RecvSoldierRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private Soldier _soldier = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Soldier soldier
        {
            get { return _soldier; }
            set { _soldier = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private int _current = default(int);
        /// <summary>
        /// Optional int at field 4, omitted when 0 like its neighbours.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }
        private int _bid = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Although result at field 1 is required, the four army-related ints and bid are optional and
    /// drop out when 0, so a receiver cannot tell a sent 0 from an absent one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteTrainPush")]
    public class CompleteTrainPush : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _armyType = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }
        private int _armyID = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }
        private int _armyNum = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"armyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int armyNum
        {
            get { return _armyNum; }
            set { _armyNum = value; }
        }
        private int _battle = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private int _bid = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// seq is required and written even when 0. Soldiers travel as a repeated field, one entry per
    /// list element.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetFormation")]
    public class SetFormation : global::ProtoBuf.IExtensible
    {
        private int _seq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so protobuf-net appends decoded elements to this existing list
        /// instead of assigning a new one. Callers fill it with Add and cannot swap it out, and
        /// merging into an existing instance adds to the elements already present. Each element is
        /// written as its own field-2 entry, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Soldier> _soldier = new global::System.Collections.Generic.List<Soldier>();
        [global::ProtoBuf.ProtoMember(2, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Soldier> soldier
        {
            get { return _soldier; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same members as SetFormation with result prepended, so seq moves to 2 and soldier to 3. Byte
    /// layouts differ between the two classes even for equal content.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetFormationRes")]
    public class SetFormationRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _seq = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }
        /// <summary>
        /// Readonly list filled by appending; after decoding, it holds one element per field-3
        /// entry in arrival order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Soldier> _soldier = new global::System.Collections.Generic.List<Soldier>();
        [global::ProtoBuf.ProtoMember(3, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Soldier> soldier
        {
            get { return _soldier; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no members, so a fresh instance encodes to zero bytes. It is non-empty only if
    /// unknown fields were retained from an earlier decode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryFormation")]
    public class QueryFormation : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same numbers and formats as SetFormation (seq required at 1, soldier repeated at 2), so
    /// bytes produced by one decode cleanly as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyFormation")]
    public class ArmyFormation : global::ProtoBuf.IExtensible
    {
        private int _seq;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }
        private readonly global::System.Collections.Generic.List<Soldier> _soldier = new global::System.Collections.Generic.List<Soldier>();
        [global::ProtoBuf.ProtoMember(2, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Soldier> soldier
        {
            get { return _soldier; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Each ArmyFormation in army is written as a separate length-prefixed sub-message at field 2.
    /// An empty list leaves only result on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryFormationRes")]
    public class QueryFormationRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Getter-only like the other lists, so decoding appends to the list created here and never
        /// replaces it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyFormation> _army = new global::System.Collections.Generic.List<ArmyFormation>();
        [global::ProtoBuf.ProtoMember(2, Name=@"army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyFormation> army
        {
            get { return _army; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no declared members, so it encodes to zero bytes unless the extension store holds
    /// retained fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryArmyStatus")]
    public class QueryArmyStatus : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three scalar members are required and written on every encode. Only the soldier list may
    /// be empty, in which case it adds no bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchArmyStatus")]
    public class MarchArmyStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The bytes travel as a length-prefixed field and are not interpreted by this class.
        /// </summary>
        private byte[] _marchid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marchid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] marchid
        {
            get { return _marchid; }
            set { _marchid = value; }
        }
        private int _type;
        /// <summary>
        /// Required int, written even when 0. A negative type takes ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Position _pos;
        /// <summary>
        /// Required reference, nested as a length-prefixed sub-message at field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private readonly global::System.Collections.Generic.List<Soldier> _soldier = new global::System.Collections.Generic.List<Soldier>();
        /// <summary>
        /// Repeated field 4, filled by appending as with the other soldier lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Soldier> soldier
        {
            get { return _soldier; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021

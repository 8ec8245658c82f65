/*
 * Declares protobuf-net message contracts for building, area-unlock, building-exchange and
 * resource-draw exchanges. The field maps are fixed by the ProtoMember tag numbers, not by
 * property names or declaration order. Each type whose name ends in Res, and the push type,
 * carries a required result at tag 1 followed by optional fields that protobuf-net skips when they
 * hold their default. Every type implements IExtensible through a private extensionObject, so
 * unknown tags read from a stream are kept for re-serialization instead of being dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Dragon {

    /// <summary>
    /// The Name given to ProtoContract is the message name protobuf-net uses when generating a
    /// .proto schema; Serializable separately enables .NET runtime serialization of the same type.
    /// </summary>
    [Serializable, ProtoContractAttribute(Name=@"Building")]
    public class Building : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Backing fields start at the type defaults (0 or null), and those are the values a reader
        /// leaves in place for any tag absent from the stream.
        /// </summary>
        private int _option;
        private int _areaID;
        private int _btype;
        private int _cost;
        private Dragon.Item _item;
        private int _farmer;
        
        /// <summary>
        /// IsRequired makes protobuf-net write option even when it is 0, so the stream always
        /// contains key byte 0x08 ((1 &lt;&lt; 3) | varint wire type 0) followed by the value.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int option
        {
            get { return _option; }
            set { _option = value; }
        }
        /// <summary>
        /// TwosComplement stores the int as a plain varint: 300 encodes as 0xAC 0x02, but any
        /// negative value such as -1 sign-extends to 64 bits and takes 10 bytes.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired = true, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [ProtoMemberAttribute(3, IsRequired = true, Name=@"btype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int btype
        {
            get { return _btype; }
            set { _btype = value; }
        }
        [ProtoMemberAttribute(4, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// A null item is not written at all; a non-null one is written as a length-prefixed nested
        /// message under key 0x2A ((5 &lt;&lt; 3) | 2).
        /// </summary>
        [ProtoMemberAttribute(5, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.Item))]
        public Dragon.Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        /// <summary>
        /// Because DefaultValue is 0, a farmer of 0 is omitted and a reader leaves _farmer at 0, so
        /// a missing value and an explicit 0 cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"farmer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int farmer
        {
            get { return _farmer; }
            set { _farmer = value; }
        }
        /// <summary>
        /// Starts null and is filled only through GetExtensionObject; it holds the raw data of any
        /// tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands the field by reference to Extensible.GetExtensionObject, which creates and stores
        /// an extension only when createIfMissing is true and otherwise returns whatever is already
        /// stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only result is required here; every other member is written only when it differs from its
    /// default, so a bare result message is just tag 1 plus its value.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuildingRes")]
    public class BuildingRes : global::ProtoBuf.IExtensible
    {
        private Dragon.Result _result;
        private int _option;
        private Dragon.ResourceData _add;
        private Dragon.ResourceData _cost;
        private Dragon.UpdateBuilding _free;
        private Dragon.Item _item;
        private int _areaID;
        private int _bid;
        private int _battle;
        private int _exp;
        private int _level;
        private Dragon.ResourceInfo _resource;
        private bool _cri;
        /// <summary>
        /// Required, so result is written even when it holds its default value.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Same int encoding as in Building; option 0 is skipped here because this member is
        /// optional, unlike Building.option.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int option
        {
            get { return _option; }
            set { _option = value; }
        }
        /// <summary>
        /// add has tag 3 and cost has tag 4 here, while UnlockAreaRes uses the reverse, so values
        /// must be copied between these types by property and never by tag number.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        [ProtoMemberAttribute(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// A null free is not written; when it is present, protobuf-net serializes it as a nested
        /// message under tag 5.
        /// </summary>
        [ProtoMemberAttribute(5, IsRequired = false, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.UpdateBuilding))]
        public Dragon.UpdateBuilding free
        {
            get { return _free; }
            set { _free = value; }
        }
        [ProtoMemberAttribute(6, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.Item))]
        public Dragon.Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        [ProtoMemberAttribute(7, IsRequired = false, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [ProtoMemberAttribute(8, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        /// <summary>
        /// battle, exp and level are independent optional varints; each zero value is omitted, so a
        /// reader sees 0 for any of them the sender left unset.
        /// </summary>
        [ProtoMemberAttribute(9, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        [ProtoMemberAttribute(10, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [ProtoMemberAttribute(11, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// A nested ResourceInfo is written under tag 12 only when non-null.
        /// </summary>
        [ProtoMemberAttribute(12, IsRequired = false, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceInfo))]
        public Dragon.ResourceInfo resource
        {
            get { return _resource; }
            set { _resource = value; }
        }
        /// <summary>
        /// A bool is written as varint 0 or 1 under key 0x68 ((13 &lt;&lt; 3) | 0); false matches
        /// the DefaultValue and is omitted.
        /// </summary>
        [ProtoMemberAttribute(13, IsRequired = false, Name=@"cri", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool cri
        {
            get { return _cri; }
            set { _cri = value; }
        }
        
        /// <summary>
        /// Its place among the properties has no effect on encoding; only the tag numbers on the
        /// attributes decide the wire layout.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private MadicalTent _madicalTent;
        /// <summary>
        /// Tag 14 still fits in a one-byte key, 0x72 ((14 &lt;&lt; 3) | 2); tags from 16 upward
        /// need a two-byte key.
        /// </summary>
        [ProtoMemberAttribute(14, IsRequired = false, Name=@"madicalTent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.MadicalTent))]
        public Dragon.MadicalTent madicalTent
        {
            get { return _madicalTent; }
            set { _madicalTent = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are optional, so an instance with areaID 0 and useMoney 0 serializes to zero
    /// bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UnlockArea")]
    public class UnlockArea : global::ProtoBuf.IExtensible
    {
        private int _areaID;
        private int _useMoney;
        [ProtoMemberAttribute(1, IsRequired = false, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        /// <summary>
        /// Tag 2 and varint encoding; a value of 0 is not written.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"useMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int useMoney
        {
            get { return _useMoney; }
            set { _useMoney = value; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags are scoped to each message, so useMoney is tag 5 here but tag 2 in UnlockArea, and each
    /// message decodes it only by its own tag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"UnlockAreaRes")]
    public class UnlockAreaRes : global::ProtoBuf.IExtensible
    {
        private Dragon.Result _result;
        private int _areaID;
        private Dragon.ResourceData _cost;
        private Dragon.ResourceData _add;
        private int _useMoney;
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        /// <summary>
        /// cost is tag 3 and add is tag 4 here, the reverse of BuildingRes.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        [ProtoMemberAttribute(4, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        [ProtoMemberAttribute(5, IsRequired = false, Name=@"useMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int useMoney
        {
            get { return _useMoney; }
            set { _useMoney = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries result as tag 1 like the Res types, plus optional building and resource fields under
    /// their own tags.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CopmleteBuildPush")]
    public class CopmleteBuildPush : global::ProtoBuf.IExtensible
    {
        private Dragon.Result _result;
        private int _oper;
        private int _btype;
        private int _areaID;
        private int _bid;
        private Dragon.ResourceData _add;
        /// <summary>
        /// current is a second ResourceData, with tag 7, beside add, and each is written only when
        /// non-null.
        /// </summary>
        private Dragon.ResourceData _current;
        private int _exp;
        private int _level;
        private Dragon.ResourceInfo _resource;
        private int _battle_balue;
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        [ProtoMemberAttribute(3, IsRequired = false, Name=@"btype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int btype
        {
            get { return _btype; }
            set { _btype = value; }
        }
        [ProtoMemberAttribute(4, IsRequired = false, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [ProtoMemberAttribute(5, IsRequired = false, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        [ProtoMemberAttribute(6, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        [ProtoMemberAttribute(7, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData current
        {
            get { return _current; }
            set { _current = value; }
        }
        [ProtoMemberAttribute(8, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [ProtoMemberAttribute(9, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMemberAttribute(10, IsRequired = false, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceInfo))]
        public Dragon.ResourceInfo resource
        {
            get { return _resource; }
            set { _resource = value; }
        }
        /// <summary>
        /// A single int under tag 11; 0 is omitted.
        /// </summary>
        [ProtoMemberAttribute(11, IsRequired = false, Name=@"battle_balue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle_balue
        {
            get { return _battle_balue; }
            set { _battle_balue = value; }
        }
        
        /// <summary>
        /// Holds raw unknown-tag data for this message, as in the other types.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All three members are required, so even an all-zero instance is written as three keys (0x08,
    /// 0x10, 0x18) each followed by a 0x00 byte, which is 6 bytes in all.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuildExchange")]
    public class BuildExchange : global::ProtoBuf.IExtensible
    {
        private int _srcID;
        private int _tarID;
        private int _oper;
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"srcID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int srcID
        {
            get { return _srcID; }
            set { _srcID = value; }
        }
        [ProtoMemberAttribute(2, IsRequired = true, Name=@"tarID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tarID
        {
            get { return _tarID; }
            set { _tarID = value; }
        }
        [ProtoMemberAttribute(3, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes a required result, optional scalars and three repeated fields.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BuildExchangeRes")]
    public class BuildExchangeRes : global::ProtoBuf.IExtensible
    {
        private Dragon.Result _result;
        private Dragon.ResourceData _cost;
        private int _srcID;
        private int _tarID;
        /// <summary>
        /// These lists are readonly and created up front, so the getters never return null, and
        /// protobuf-net fills them by adding entries instead of replacing the list; reading into an
        /// instance that already holds entries appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Dragon.allianceHelp> _a_build_helps = new global::System.Collections.Generic.List<Dragon.allianceHelp>();
        private readonly global::System.Collections.Generic.List<Dragon.UpdateBuilding> _freelist = new global::System.Collections.Generic.List<Dragon.UpdateBuilding>();
        private readonly global::System.Collections.Generic.List<Dragon.CommonMapIntInt> _relevantType = new global::System.Collections.Generic.List<Dragon.CommonMapIntInt>();
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        [ProtoMemberAttribute(3, IsRequired = false, Name=@"srcID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int srcID
        {
            get { return _srcID; }
            set { _srcID = value; }
        }
        [ProtoMemberAttribute(4, IsRequired = false, Name=@"tarID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tarID
        {
            get { return _tarID; }
            set { _tarID = value; }
        }
        /// <summary>
        /// A repeated field: each element is written as its own length-prefixed entry under key
        /// 0x2A, so three helps mean three tag-5 records; an empty list writes nothing.
        /// </summary>
        [ProtoMemberAttribute(5, Name=@"a_build_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Dragon.allianceHelp> a_build_helps
        {
            get { return _a_build_helps; }
        }
        
        /// <summary>
        /// Repeated under tag 6; entries keep their list order on the wire.
        /// </summary>
        [ProtoMemberAttribute(6, Name=@"freelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Dragon.UpdateBuilding> freelist
        {
            get { return _freelist; }
        }

        /// <summary>
        /// Repeated under tag 7, following the same append-on-read rule as the other two lists.
        /// </summary>
        [ProtoMemberAttribute(7, Name=@"relevantType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Dragon.CommonMapIntInt> relevantType
        {
            get { return _relevantType; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single required int, so even areaID 0 is written as the two bytes 0x08 0x00.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DrawResource")]
    public class DrawResource : global::ProtoBuf.IExtensible
    {
        private int _areaID;
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The unqualified Result, ResourceData, ResourceInfo and DataFormat names resolve through the
    /// enclosing Dragon namespace and the using ProtoBuf directive, and they are the same types the
    /// other classes name in full.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DrawResourceRes")]
    public class DrawResourceRes : global::ProtoBuf.IExtensible
    {
        private Result _result;
        private ResourceData _add;
        private ResourceInfo _info;
        private int _donte;
        private bool _cri;
        [ProtoMemberAttribute(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMemberAttribute(2, IsRequired = false, Name=@"add", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceData))]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        /// <summary>
        /// info is written under tag 3 only when non-null.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ResourceInfo))]
        public ResourceInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// An optional varint under tag 4; 0 is omitted.
        /// </summary>
        [ProtoMemberAttribute(4, IsRequired = false, Name=@"donte", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int donte
        {
            get { return _donte; }
            set { _donte = value; }
        }
        /// <summary>
        /// Same bool handling as BuildingRes.cri, but under tag 5 with key 0x28, and false is
        /// omitted.
        /// </summary>
        [ProtoMemberAttribute(5, IsRequired = false, Name=@"cri", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool cri
        {
            get { return _cri; }
            set { _cri = value; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

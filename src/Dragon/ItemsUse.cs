/*
 * Declares protobuf-net contracts for using an item, for the outcome of that use, and for
 * combining items. ItemsUse requires an item and can carry an npc_id, and ItemsUseRes pairs a
 * required result with optional resource, time and coordinate fields and a repeated list of
 * ResourceData. As in the other contracts, the tag numbers, not the property names, fix the wire
 * layout, and each type keeps unknown tags in a private extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace Dragon
{

    [Serializable, ProtoContract(Name = @"ItemsUse")]
    public class ItemsUse : global::ProtoBuf.IExtensible
    {
        
        private Dragon.Item _item;
        private int _npc_id;
        /// <summary>
        /// Required tag 1 for a nested message, written with key 0x0A ((1 &lt;&lt; 3) | 2) and a
        /// length prefix.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        /// <summary>
        /// Optional, so npc_id 0 is not written, and a reader cannot tell it apart from an absent
        /// value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"ItemsUseRes")]
    public class ItemsUseRes : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// All scalars default to 0 and the list starts empty, so a freshly read instance shows 0
        /// or empty for every field the sender left out.
        /// </summary>
        private Dragon.Result _result;
        private Dragon.ResourceData _cost;
        private Dragon.ResourceData _add;
        private int _attTime;
        private int _spyTime;
        private int _x;
        private int _y;
        private int _vipTime;
        private int _vipExp;
        private int _endtime;
        /// <summary>
        /// Readonly and created up front, so sweeping_reward is never null and deserialization adds
        /// entries to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Dragon.ResourceData> _sweeping_reward = new global::System.Collections.Generic.List<Dragon.ResourceData>();
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"attTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attTime
        {
            get { return _attTime; }
            set { _attTime = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"spyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int spyTime
        {
            get { return _spyTime; }
            set { _spyTime = value; }
        }
        /// <summary>
        /// x and y are separate optional varints, so a coordinate with one zero axis is sent with
        /// only the non-zero one.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        [ProtoMember(7, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        [ProtoMember(8, IsRequired = false, Name = @"vipTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipTime
        {
            get { return _vipTime; }
            set { _vipTime = value; }
        }
        [ProtoMember(9, IsRequired = false, Name = @"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipExp
        {
            get { return _vipExp; }
            set { _vipExp = value; }
        }
        [ProtoMember(10, IsRequired = false, Name = @"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// Repeated under key 0x5A ((11 &lt;&lt; 3) | 2), with one length-prefixed ResourceData per
        /// entry; an empty list adds no bytes.
        /// </summary>
        [ProtoMember(11, Name = @"sweeping_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Dragon.ResourceData> sweeping_reward
        {
            get { return _sweeping_reward; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both ints are required, so cid and num are always written, even as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ItemCombine")]
    public class ItemCombine : global::ProtoBuf.IExtensible
    {


        private int _cid;
        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Declares protobuf-net contracts for an accelerate-resource call and its result. AccResource
 * requires areaID and acc_type and can carry an Item; AccResourceRes returns a required result and
 * echoes those two ints as optional fields beside cost and info.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Dragon
{
    [Serializable, ProtoContract(Name = @"AccResource")]
    public class AccResource : global::ProtoBuf.IExtensible
    {
        
        private int _areaID;
        private int _acc_type;
        private Dragon.Item _item;
        /// <summary>
        /// Required, so areaID is always written, even as 0 (0x08 0x00).
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"acc_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int acc_type
        {
            get { return _acc_type; }
            set { _acc_type = value; }
        }
        /// <summary>
        /// A null item is not written; a non-null one is a nested message under key 0x1A ((3
        /// &lt;&lt; 3) | 2).
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.Item))]
        public Dragon.Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"AccResourceRes")]
    public class AccResourceRes : global::ProtoBuf.IExtensible
    {


        private Dragon.Result _result;
        private int _areaID;
        private int _acc_type;
        private Dragon.ResourceData _cost;
        private Dragon.ResourceInfo _info;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Dragon.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Unlike in AccResource, areaID and acc_type are optional here, so zero values are omitted
        /// on this side.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"areaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"acc_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int acc_type
        {
            get { return _acc_type; }
            set { _acc_type = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceData))]
        public Dragon.ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// A nested ResourceInfo under tag 5, written only when non-null.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Dragon.ResourceInfo))]
        public Dragon.ResourceInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

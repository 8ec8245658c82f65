/*
 * Defines the speed-up request for a forge and its reply. The request sends an oper and optionally
 * an Item. The reply returns a result and may add oper, lasttime, cost and add. Unlike the forge
 * reply, every reply member after result is optional here, so zeros and nulls are left off the
 * wire and come back as 0 or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentSpeedReq")]
    public class ForgeEquipmentSpeedReq : global::ProtoBuf.IExtensible
    {
        
        private int _oper;
        private Item _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        /// <summary>
        /// A null item is omitted, since null matches its declared default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentSpeedRes")]
    public class ForgeEquipmentSpeedRes : global::ProtoBuf.IExtensible
    {
        
        private Result _result;
        private int _oper;
        private int _lasttime;
        private ResourceData _cost;
        private ResourceData _add;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Optional with a default of 0: a reply whose oper is 0 sends no tag 2, and the reader
        /// sees the field's initial 0. A missing oper and an oper of 0 therefore look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        /// <summary>
        /// The same rule as oper applies: a lasttime of 0 is dropped on write, so a reader cannot
        /// tell 0 from a reply that never set it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lasttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int lasttime
        {
            get { return _lasttime; }
            set { _lasttime = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// cost and add are independent nested messages, so either, both or neither may be present
        /// in a reply.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}

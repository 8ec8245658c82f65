/*
 * Defines the material combine request, which carries only a required id, and its reply with a
 * result plus optional add and cost values. Both classes map to protobuf messages through their
 * attributes and keep unknown fields in an extension object for round-tripping.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaterialComBineReq")]
    public class MaterialComBineReq : global::ProtoBuf.IExtensible
    {
        
        private int _id;
        /// <summary>
        /// Always written because it is required, so an id of 0 still reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaterialComBineRes")]
    public class MaterialComBineRes : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Field declaration order has no effect on encoding; protobuf-net writes members in
        /// ascending tag order.
        /// </summary>
        private Result _result;
        private ResourceData _add;
        private ResourceData _cost;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Here add takes tag 2 and cost takes tag 3, the reverse of their order in the forge and
        /// speed-up replies. A peer must match these tag numbers, not the order of the members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}

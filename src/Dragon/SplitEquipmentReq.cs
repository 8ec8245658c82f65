/*
 * Defines the equipment split request and its reply. The request sends a list of int ids, and the
 * reply returns a result, a list of ids and an optional add. Both lists are readonly and filled in
 * place, and both classes keep unknown fields in their extension objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SplitEquipmentReq")]
    public class SplitEquipmentReq : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Callers add ids to this list. It starts empty, and an empty list sends no tag-1 fields
        /// at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not packed, so each id goes out as a separate tag-1 varint. Duplicate ids are kept as
        /// sent, since a List does no de-duplication.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> id
        {
            get { return _id; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SplitEquipmentRes")]
    public class SplitEquipmentRes : global::ProtoBuf.IExtensible
    {
        
        private Result _result;
        private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
        private ResourceData _add;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// The reply's ids sit under tag 2, not tag 1 as in the request. Decoding appends to the
        /// existing list, so decoding twice into one object keeps the first batch as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> id
        {
            get { return _id; }
        }
    
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

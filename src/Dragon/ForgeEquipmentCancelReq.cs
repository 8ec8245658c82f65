/*
 * Defines the protobuf-net message pair for cancelling a forge: an empty request, and a reply with
 * a required result and an optional add. Both classes keep unrecognised fields in an extension
 * object, so those fields survive a decode and re-encode.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentCancelReq")]
    public class ForgeEquipmentCancelReq : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject. It stays null until a decode meets an
        /// unknown field or a caller asks with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeEquipmentCancelRes")]
    public class ForgeEquipmentCancelRes : global::ProtoBuf.IExtensible
    {
        
        private Result _result;
        private ResourceData _add;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null when the reply carries no add. Because null equals the declared default,
        /// protobuf-net then writes nothing for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IExtensible reference.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}

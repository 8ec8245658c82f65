/*
 * Defines the material split request and reply, laid out exactly like the combine pair. The
 * request holds only a required id, and the reply has a required result, add under tag 2 and cost
 * under tag 3. Each class keeps unrecognised fields in its extension object, which Extensible
 * creates on first need.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaterialSplitReq")]
    public class MaterialSplitReq : global::ProtoBuf.IExtensible
    {
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Holds fields the contract does not declare, so they are written back out if the message
        /// is re-encoded.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
        
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaterialSplitRes")]
    public class MaterialSplitRes : global::ProtoBuf.IExtensible
    {
        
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
        /// An absent add decodes as null, so readers check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        /// <summary>
        /// The same holds for cost, and a reply can carry add without cost or cost without add.
        /// </summary>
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

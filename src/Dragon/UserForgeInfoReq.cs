/*
 * Defines UserForgeInfoReq, a message with no members that encodes to nothing unless extension
 * fields are attached.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserForgeInfoReq")]
    public class UserForgeInfoReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}

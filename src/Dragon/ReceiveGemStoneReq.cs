/*
 * Defines ReceiveGemStoneReq, a message with no members whose encoded form is empty unless
 * extension fields are attached. Its reply type is ReceiveGemStoneRes.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReceiveGemStoneReq")]
    public class ReceiveGemStoneReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    
}

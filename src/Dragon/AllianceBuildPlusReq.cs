/*
 * Declares a protobuf-net message with no declared fields. When nothing is held in
 * extensionObject, it serializes to zero bytes.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildPlusReq")]
    public class AllianceBuildPlusReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusReq() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

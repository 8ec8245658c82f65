/*
 * Declares a protobuf-net message with no declared fields. A new instance serializes to an empty
 * byte sequence, and any unknown fields read in are kept in extensionObject.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ContributeRankReq")]
    public class ContributeRankReq : global::ProtoBuf.IExtensible
    {
        public ContributeRankReq() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

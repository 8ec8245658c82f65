/*
 * Declares a protobuf-net message with a single required byte-array bkey at tag 1.
 * PBAllianceResourceInfo, which travels inside AllianceResourceInfoRes, carries its own bkey field
 * at tag 1 as well.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceResourceInfoReq")]
    public class AllianceResourceInfoReq : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoReq() { }

        private byte[] _bkey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] bkey
        {
            get { return _bkey; }
            set { _bkey = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

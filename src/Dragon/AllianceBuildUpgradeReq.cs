/*
 * Declares a protobuf-net message with a single required byte-array sBuildKey at tag 1, the same
 * tag that key has in AllianceBuildReBuildReq. It is written length-delimited, so an empty array
 * still produces the key byte and a zero length.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildUpgradeReq")]
    public class AllianceBuildUpgradeReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildUpgradeReq() {}
        
        private byte[] _sBuildKey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

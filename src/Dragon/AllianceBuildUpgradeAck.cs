/*
 * Declares a protobuf-net message with one required Result at tag 1. The explicit IExtensible
 * implementation keeps fields it does not declare, and GetExtensionObject with createIfMissing
 * false returns null until some have been read.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildUpgradeAck")]
    public class AllianceBuildUpgradeAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildUpgradeAck() {}
        
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

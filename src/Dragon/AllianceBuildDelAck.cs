/*
 * Declares a protobuf-net message whose only field is a required Result at tag 1. Any fields it
 * does not declare are kept by protobuf-net in extensionObject, so they survive a read followed by
 * a rewrite.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildDelAck")]
    public class AllianceBuildDelAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildDelAck() { }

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

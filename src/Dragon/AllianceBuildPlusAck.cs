/*
 * Declares a protobuf-net message that pairs a required Result at tag 1 with a required nested
 * AllianceBuildPlusInfo at tag 2. AllianceBuildPlusPush carries the same payload type on its own,
 * and the nested object is written as a length-delimited sub-message.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildPlusAck")]
    public class AllianceBuildPlusAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Null after construction; deserialization fills it in only when tag 2 is present in the
        /// input.
        /// </summary>
        private AllianceBuildPlusInfo _allianceBuildPlusInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"allianceBuildPlusInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllianceBuildPlusInfo allianceBuildPlusInfo
        {
            get { return _allianceBuildPlusInfo; }
            set { _allianceBuildPlusInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

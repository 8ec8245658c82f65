/*
 * Declares a protobuf-net message holding a single required AllianceBuildPlusInfo at tag 1.
 * AllianceBuildPlusAck returns the same type under tag 2 alongside a Result, so the nested object
 * has the same layout in either message.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildPlusPush")]
    public class AllianceBuildPlusPush : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusPush() { }

        private AllianceBuildPlusInfo _allianceBuildPlusInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"allianceBuildPlusInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

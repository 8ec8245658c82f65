/*
 * Declares a protobuf-net message whose only field is the required 32-bit total_num at tag 1.
 * Because the field is required, a total_num of 0 is still written, as the two bytes 0x08 0x00.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceHelpNumPush")]
    public class AllianceHelpNumPush : global::ProtoBuf.IExtensible
    {
        public AllianceHelpNumPush() { }

        private int _total_num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"total_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_num
        {
            get { return _total_num; }
            set { _total_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

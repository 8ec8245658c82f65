/*
 * Declares a protobuf-net message with a required Result at tag 1 and an optional 32-bit score at
 * tag 2.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildReBuildAck")]
    public class AllianceBuildReBuildAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildReBuildAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Optional with DefaultValue(0), so a score of 0 is never written. When tag 2 is absent,
        /// the reader leaves the field at 0, so a sent 0 and an omitted score look the same.
        /// </summary>
        private int _score = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
}

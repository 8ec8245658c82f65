/*
 * Decodes a reply that holds a required result, a repeated list of AllianceBuildList entries and
 * an integer score. It is not partial and qualifies every type with global::, but it binds to
 * protobuf-net in the same way, by field number.
 */
namespace Dragon
{
    /// <summary>
    /// Server reply to AllianceBuildReq: the alliance's buildings (AllianceBuildDatabase.SetData) and
    /// the alliance score left to build with.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildAck")]
    public class AllianceBuildAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this public parameterless constructor to create the instance before
        /// it fills the fields.
        /// </summary>
        public AllianceBuildAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Readonly and getter-only, so decoding adds entries to this list. An empty list means no
        /// entries were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AllianceBuildList> _allianceBuildList = new global::System.Collections.Generic.List<AllianceBuildList>();
        [global::ProtoBuf.ProtoMember(2, Name = @"allianceBuildList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AllianceBuildList> allianceBuildList
        {
            get { return _allianceBuildList; }
        }

        private int _score;
        /// <summary>
        /// The DefaultValue attribute sits on its own line but has the usual effect: a zero score
        /// is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

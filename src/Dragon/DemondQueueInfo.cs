/*
 * Holds a protobuf-net message of a flag and an integer end time; both fields are required, so
 * each is written to the wire even when false or zero.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DemondQueueInfo")]
    public class DemondQueueInfo : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"hasactive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hasactive { get; set; }

        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative end time costs ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime { get; set; }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Declares a protobuf-net message with two required byte-array fields, sBuildKey at tag 1 and
 * sMarchKey at tag 2. The numeric tags, not the property names, identify the fields on the wire,
 * so renumbering them breaks any peer still using the old numbers.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildArmyBackReq")]
    public class AllianceBuildArmyBackReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildArmyBackReq() { }

        private byte[] _sBuildKey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }

        /// <summary>
        /// This is tag 2 here, whereas AllianceBuildArmyBackAck carries sMarchKey at tag 3.
        /// </summary>
        private byte[] _sMarchKey;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sMarchKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sMarchKey
        {
            get { return _sMarchKey; }
            set { _sMarchKey = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

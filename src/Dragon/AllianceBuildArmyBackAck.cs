/*
 * Declares a protobuf-net message carrying a required result at tag 1 and two optional byte-array
 * keys, sBuildKey and sMarchKey, at tags 2 and 3. AllianceBuildArmyBackReq carries the same two
 * keys at tags 1 and 2 instead, so values must be copied between the two types by property, never
 * by tag number.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildArmyBackAck")]
    public class AllianceBuildArmyBackAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildArmyBackAck() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Stays null when tag 2 is absent from the input, and with DefaultValue(null) protobuf-net
        /// also skips writing it while it is null.
        /// </summary>
        private byte[] _sBuildKey;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }

        private byte[] _sMarchKey;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sMarchKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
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

/*
 * Declares a protobuf-net message of four required 32-bit integers, iRangeNow, iRangeAll, iRangeOn
 * and iBuildID, at tags 1 to 4; it is the nested payload of AllianceBuildPlusAck and
 * AllianceBuildPlusPush. Because each field is required, all four are written even when they hold
 * zero.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildPlusInfo")]
    public class AllianceBuildPlusInfo : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusInfo() { }

        private int _iRangeNow;
        /// <summary>
        /// TwosComplement writes the value as a plain varint: 300 takes two bytes after the key,
        /// while any negative value such as -1 is sign-extended and always takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iRangeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeNow
        {
            get { return _iRangeNow; }
            set { _iRangeNow = value; }
        }

        private int _iRangeAll;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iRangeAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeAll
        {
            get { return _iRangeAll; }
            set { _iRangeAll = value; }
        }

        private int _iRangeOn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iRangeOn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeOn
        {
            get { return _iRangeOn; }
            set { _iRangeOn = value; }
        }

        private int _iBuildID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

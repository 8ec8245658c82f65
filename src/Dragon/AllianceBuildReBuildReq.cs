/*
 * Declares a protobuf-net message carrying a required byte-array sBuildKey and two required 32-bit
 * integers, iX and iY, at tags 1 to 3.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildReBuildReq")]
    public class AllianceBuildReBuildReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildReBuildReq() { }
        
        private byte[] _sBuildKey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }

        /// <summary>
        /// Required, so a value of 0 is still written: for iX = 0 the output holds the key byte
        /// 0x10 (tag 2, varint wire type) followed by 0x00. A negative value takes ten bytes under
        /// TwosComplement, because it is not ZigZag-encoded.
        /// </summary>
        private int _iX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }

        private int _iY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

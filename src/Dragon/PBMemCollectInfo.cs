/*
 * Declares a protobuf-net record of five required fields, one per entry of the member list in
 * AllianceResourceInfoRes and AllianceResourceInfoPush. It holds a nested MarchUser marchinfo at
 * tag 1, then the 32-bit integers speed, current, load and speedadd at tags 2 to 5.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMemCollectInfo")]
    public class PBMemCollectInfo : global::ProtoBuf.IExtensible
    {
        public PBMemCollectInfo() { }

        /// <summary>
        /// Written as a length-delimited sub-message whose layout comes from MarchUser's own
        /// contract; it is null after construction.
        /// </summary>
        private MarchUser _marchinfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"marchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarchUser marchinfo
        {
            get { return _marchinfo; }
            set { _marchinfo = value; }
        }

        private int _speed;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private int _current;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }

        private int _load;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int load
        {
            get { return _load; }
            set { _load = value; }
        }

        /// <summary>
        /// Kept apart from speed; nothing here combines the two, so any total is computed by the
        /// code that reads the record.
        /// </summary>
        private int _speedadd;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"speedadd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedadd
        {
            get { return _speedadd; }
            set { _speedadd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

/*
 * Declares a protobuf-net message of five required 32-bit integers, timekey, zoneid, gsid, ios and
 * android, at tags 1 to 5. All five are written on every serialization even when zero, so a
 * freshly constructed instance still produces ten bytes: one key byte and one zero byte per field.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OnlineData")]
    public class OnlineData : global::ProtoBuf.IExtensible
    {
        public OnlineData() { }

        private int _timekey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timekey
        {
            get { return _timekey; }
            set { _timekey = value; }
        }

        private int _zoneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }

        private int _gsid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gsid
        {
            get { return _gsid; }
            set { _gsid = value; }
        }

        /// <summary>
        /// The keys for tags 1 to 5 are the single bytes 0x08, 0x10, 0x18, 0x20 and 0x28, and
        /// values from 0 to 127 fit in one more byte. Reordering the properties in code changes
        /// nothing on the wire as long as the tag numbers stay the same.
        /// </summary>
        private int _ios;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ios", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ios
        {
            get { return _ios; }
            set { _ios = value; }
        }

        private int _android;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"android", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int android
        {
            get { return _android; }
            set { _android = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

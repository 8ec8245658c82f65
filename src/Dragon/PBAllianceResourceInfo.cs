/*
 * Declares a protobuf-net record of nine required fields: the byte arrays bkey and alliancename at
 * tags 1 and 3, and the 32-bit integers bid, limit, last, collectvalue, load, x and y at the
 * remaining tags up to 9. It travels nested inside both AllianceResourceInfoRes and
 * AllianceResourceInfoPush, so changing a tag here changes both messages. Because they are
 * required, the integers are written even when zero.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBAllianceResourceInfo")]
    public class PBAllianceResourceInfo : global::ProtoBuf.IExtensible
    {
        public PBAllianceResourceInfo() { }

        private byte[] _bkey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] bkey
        {
            get { return _bkey; }
            set { _bkey = value; }
        }

        private int _bid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        /// <summary>
        /// Kept as raw bytes rather than a string, so no text decoding happens here; turning it
        /// into text is left to whatever code reads it.
        /// </summary>
        private byte[] _alliancename;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"alliancename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] alliancename
        {
            get { return _alliancename; }
            set { _alliancename = value; }
        }

        private int _limit;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        /// <summary>
        /// No relation between limit, last, collectvalue and load is enforced here; each value is
        /// stored and sent exactly as given.
        /// </summary>
        private int _last;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }

        private int _collectvalue;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"collectvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int collectvalue
        {
            get { return _collectvalue; }
            set { _collectvalue = value; }
        }

        private int _load;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int load
        {
            get { return _load; }
            set { _load = value; }
        }

        /// <summary>
        /// x and y use TwosComplement, so a negative value such as -5 costs ten bytes on the wire,
        /// while any value from 0 to 127 costs one.
        /// </summary>
        private int _x;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

/*
 * Declares a protobuf-net record of eight required fields, one per entry of ContributeRankRes's
 * list. It holds a byte-array name, a 64-bit uid and six 32-bit integers (icon, valueday,
 * valueseason, ranking, postion and battlevalue) at tags 1 to 8. Every field is written on each
 * serialization, zeros included.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBContributeInfo")]
    public class PBContributeInfo : global::ProtoBuf.IExtensible
    {
        public PBContributeInfo() { }

        /// <summary>
        /// Raw bytes with no encoding applied here. Because the field is required, an empty array
        /// is still written as the key followed by a zero length.
        /// </summary>
        private byte[] _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A long under TwosComplement is a varint of up to ten bytes: a uid of 1000000 takes three
        /// bytes after the key, and any negative value always takes ten.
        /// </summary>
        private long _uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private int _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _valueday;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"valueday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueday
        {
            get { return _valueday; }
            set { _valueday = value; }
        }

        private int _valueseason;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"valueseason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueseason
        {
            get { return _valueseason; }
            set { _valueseason = value; }
        }

        /// <summary>
        /// Stored exactly as sent; nothing here checks it against the order of entries in the
        /// containing list.
        /// </summary>
        private int _ranking;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        private int _postion;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"postion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int postion
        {
            get { return _postion; }
            set { _postion = value; }
        }

        private int _battlevalue;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"battlevalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battlevalue
        {
            get { return _battlevalue; }
            set { _battlevalue = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}

/*
 * Holds five integers for one training entry, num, soldier_type, bid, last and all, under tags 1
 * to 5. Each is a varint skipped while zero, so a freshly built object serializes to nothing and a
 * reader cannot tell a sent zero from a missing field. The class does not relate last to all or to
 * num.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TrainStatus, as ArmyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TrainStatus")]
    public partial class TrainStatus : IExtensible
    {
        /// <summary>
        /// Small counts are cheap on the wire because each varint byte carries seven bits. A count
        /// of 100 takes one byte and 1,000 takes two.
        /// </summary>
        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private int _soldier_type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="soldier_type", DataFormat=DataFormat.TwosComplement)]
        public int soldier_type
        {
            get { return this._soldier_type; }
            set { this._soldier_type = value; }
        }

        private int _bid = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="bid", DataFormat=DataFormat.TwosComplement)]
        public int bid
        {
            get { return this._bid; }
            set { this._bid = value; }
        }

        private int _last = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="last", DataFormat=DataFormat.TwosComplement)]
        public int last
        {
            get { return this._last; }
            set { this._last = value; }
        }

        /// <summary>
        /// Stored and sent exactly as given. Nothing stops all from being smaller than last.
        /// </summary>
        private int _all = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="all", DataFormat=DataFormat.TwosComplement)]
        public int all
        {
            get { return this._all; }
            set { this._all = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

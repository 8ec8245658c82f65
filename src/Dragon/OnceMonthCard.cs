/*
 * Holds four optional ints, id, last, max and give, as a protobuf-net message, each omitted when
 * 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message OnceMonthCard, as RechargeDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="OnceMonthCard")]
    public partial class OnceMonthCard : IExtensible
    {
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Nothing in this class ties last to max; both are plain ints, so any bound between them
        /// is kept, if at all, by the code that fills them.
        /// </summary>
        private int _last = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="last", DataFormat=DataFormat.TwosComplement)]
        public int last
        {
            get { return this._last; }
            set { this._last = value; }
        }

        private int _max = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="max", DataFormat=DataFormat.TwosComplement)]
        public int max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        /// <summary>
        /// Optional varint under tag 4 with default 0; as with the other fields, a decoded 0 may
        /// mean either a real zero or a field the sender left out.
        /// </summary>
        private int _give = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="give", DataFormat=DataFormat.TwosComplement)]
        public int give
        {
            get { return this._give; }
            set { this._give = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

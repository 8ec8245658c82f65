/*
 * Seven optional int counters at tags 1 to 7: freetimes, itemtimes, four per-resource counts and
 * critvalue. Each is zero when absent, and zero is never written, so an object with every counter
 * at zero serializes to an empty message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message WishPoorInfo, as WishPoolView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WishPoorInfo")]
    public partial class WishPoorInfo : IExtensible
    {
        private int _freetimes = default(int);
        /// <summary>
        /// Decoding gives 0 both for a sent 0 and for an absent tag.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="freetimes", DataFormat=DataFormat.TwosComplement)]
        public int freetimes
        {
            get { return this._freetimes; }
            set { this._freetimes = value; }
        }

        private int _itemtimes = default(int);
        /// <summary>
        /// Independent of freetimes: nothing in this class ties the counters to one another.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="itemtimes", DataFormat=DataFormat.TwosComplement)]
        public int itemtimes
        {
            get { return this._itemtimes; }
            set { this._itemtimes = value; }
        }

        private int _cointimes = default(int);
        /// <summary>
        /// The four resource counters at tags 3 to 6 follow the same pattern, one per resource.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="cointimes", DataFormat=DataFormat.TwosComplement)]
        public int cointimes
        {
            get { return this._cointimes; }
            set { this._cointimes = value; }
        }

        private int _woodtimes = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="woodtimes", DataFormat=DataFormat.TwosComplement)]
        public int woodtimes
        {
            get { return this._woodtimes; }
            set { this._woodtimes = value; }
        }

        private int _stonetimes = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="stonetimes", DataFormat=DataFormat.TwosComplement)]
        public int stonetimes
        {
            get { return this._stonetimes; }
            set { this._stonetimes = value; }
        }

        private int _steeltimes = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="steeltimes", DataFormat=DataFormat.TwosComplement)]
        public int steeltimes
        {
            get { return this._steeltimes; }
            set { this._steeltimes = value; }
        }

        private int _critvalue = default(int);
        /// <summary>
        /// Varint-encoded like the rest; a negative value would cost ten bytes on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="critvalue", DataFormat=DataFormat.TwosComplement)]
        public int critvalue
        {
            get { return this._critvalue; }
            set { this._critvalue = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Unknown tags, such as fields added after this contract, are stored here and written back
        /// on serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

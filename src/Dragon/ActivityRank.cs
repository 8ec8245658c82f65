/*
 * One ranking row that several replies embed, holding zoneid, ranktime, two byte-array names, a
 * double score, icon, a 64-bit uid and rank. Each field is optional with a default of 0 or null. A
 * row decoded from a short message leaves its missing fields at those defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityRank, as ServerRankView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityRank")]
    public partial class ActivityRank : IExtensible
    {
        /// <summary>
        /// zoneid and ranktime are varint ints that read back as 0 when missing.
        /// </summary>
        private int _zoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
        public int zoneid
        {
            get { return this._zoneid; }
            set { this._zoneid = value; }
        }

        private int _ranktime = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="ranktime", DataFormat=DataFormat.TwosComplement)]
        public int ranktime
        {
            get { return this._ranktime; }
            set { this._ranktime = value; }
        }

        /// <summary>
        /// The name is kept as raw bytes, and nothing in this type converts it to text. Null means
        /// no tag 3 arrived.
        /// </summary>
        private byte[] _lader_name = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="lader_name", DataFormat=DataFormat.Default)]
        public byte[] lader_name
        {
            get { return this._lader_name; }
            set { this._lader_name = value; }
        }

        /// <summary>
        /// name is handled the same way as lader_name, under tag 4.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// FixedSize keeps this double at eight bytes on the wire. A score of 0.0 is not written.
        /// </summary>
        private double _score = default(double);
        [DefaultValue(default(double)), ProtoMember(5, IsRequired=false, Name="score", DataFormat=DataFormat.FixedSize)]
        public double score
        {
            get { return this._score; }
            set { this._score = value; }
        }

        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// uid is a long, so values beyond the int range survive. As a varint, a negative uid takes
        /// ten bytes.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(7, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// rank is a separate field from the row's position in a list, and nothing here keeps the
        /// two in step.
        /// </summary>
        private int _rank = default(int);
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public int rank
        {
            get { return this._rank; }
            set { this._rank = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

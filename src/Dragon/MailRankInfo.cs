/*
 * Holds one ranking row as a protobuf-net message: an int rank, raw name bytes and an int score,
 * all optional. MailRankList nests these rows in a repeated field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MailRankInfo, as SystemInfoDetailsView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MailRankInfo")]
    public partial class MailRankInfo : IExtensible
    {
        private int _rank = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public int rank
        {
            get { return this._rank; }
            set { this._rank = value; }
        }

        /// <summary>
        /// The name stays null when tag 2 is absent, so callers must check for null before decoding
        /// it.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// A score of zero equals the default, so it is omitted on write and reads back as zero.
        /// </summary>
        private int _score = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get { return this._score; }
            set { this._score = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

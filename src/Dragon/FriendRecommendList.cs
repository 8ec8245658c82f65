/*
 * Describes one recommended player as seven optional protobuf-net fields numbered 1 to 7: a long
 * id, a byte name and five ints. Every field has a default, zero or null, that is omitted when
 * written and restored when absent, so a zero on the receiving side may mean either zero or not
 * sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message FriendRecommendList, as OtherPlayerData.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendRecommendList")]
    public partial class FriendRecommendList : IExtensible
    {
        private long _iUID = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="iUID", DataFormat=DataFormat.TwosComplement)]
        public long iUID
        {
            get { return this._iUID; }
            set { this._iUID = value; }
        }

        /// <summary>
        /// The name is kept as undecoded bytes; null is the unset state, and the reader must turn
        /// it into text.
        /// </summary>
        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        /// <summary>
        /// The five int fields from here on share one layout: plain varints with zero as the
        /// unwritten default.
        /// </summary>
        private int _iIcon = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="iIcon", DataFormat=DataFormat.TwosComplement)]
        public int iIcon
        {
            get { return this._iIcon; }
            set { this._iIcon = value; }
        }

        private int _iVipLevel = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="iVipLevel", DataFormat=DataFormat.TwosComplement)]
        public int iVipLevel
        {
            get { return this._iVipLevel; }
            set { this._iVipLevel = value; }
        }

        private int _iPlan = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="iPlan", DataFormat=DataFormat.TwosComplement)]
        public int iPlan
        {
            get { return this._iPlan; }
            set { this._iPlan = value; }
        }

        private int _iFrom = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="iFrom", DataFormat=DataFormat.TwosComplement)]
        public int iFrom
        {
            get { return this._iFrom; }
            set { this._iFrom = value; }
        }

        /// <summary>
        /// Tag 7 is the last field in use; a new field needs a fresh tag number, since a reused
        /// number would be read into the wrong property.
        /// </summary>
        private int _iState = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="iState", DataFormat=DataFormat.TwosComplement)]
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class doesn't declare, so they survive a decode and
        /// re-encode; it stays null until protobuf-net asks with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

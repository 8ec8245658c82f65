/*
 * Pairs a recvuid and a senduid, each a 64-bit varint under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UserChatTwoSidesUid, as InformationView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserChatTwoSidesUid")]
    public partial class UserChatTwoSidesUid : IExtensible
    {
        private long _recvuid = default(long);
        /// <summary>
        /// Both uids default to 0 and 0 is not serialized, so a missing uid reads back as 0 and
        /// cannot be told from an explicit 0.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="recvuid", DataFormat=DataFormat.TwosComplement)]
        public long recvuid
        {
            get { return this._recvuid; }
            set { this._recvuid = value; }
        }

        private long _senduid = default(long);
        /// <summary>
        /// Kept as a separate tag from recvuid, so swapping the two tag numbers would swap sender
        /// and receiver on the peer.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="senduid", DataFormat=DataFormat.TwosComplement)]
        public long senduid
        {
            get { return this._senduid; }
            set { this._senduid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

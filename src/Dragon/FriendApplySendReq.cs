/*
 * Carries a friend request as a protobuf-net contract with three optional fields: a long id, an
 * int and a byte message. A value equal to its declared default is skipped when serialized and
 * comes back as that default when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message FriendApplySendReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendApplySendReq")]
    public partial class FriendApplySendReq : IExtensible
    {
        /// <summary>
        /// Tag 1 is a plain varint, and zero is the default that is left out of the encoded
        /// message.
        /// </summary>
        private long _iUID = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="iUID", DataFormat=DataFormat.TwosComplement)]
        public long iUID
        {
            get { return this._iUID; }
            set { this._iUID = value; }
        }

        private int _iFrom = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iFrom", DataFormat=DataFormat.TwosComplement)]
        public int iFrom
        {
            get { return this._iFrom; }
            set { this._iFrom = value; }
        }

        /// <summary>
        /// The message stays as raw bytes and null means the field is not sent; turning it into
        /// text is up to the caller.
        /// </summary>
        private byte[] _sMessage = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sMessage", DataFormat=DataFormat.Default)]
        public byte[] sMessage
        {
            get { return this._sMessage; }
            set { this._sMessage = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * A single-field request that names one player by a long id; zero, the default, is omitted from
 * the encoded bytes, so a receiver can't tell zero from not set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message FriendDeleteReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendDeleteReq")]
    public partial class FriendDeleteReq : IExtensible
    {
        /// <summary>
        /// Tag 1 is varint encoded, so a negative id costs ten bytes on the wire.
        /// </summary>
        private long _iUID = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="iUID", DataFormat=DataFormat.TwosComplement)]
        public long iUID
        {
            get { return this._iUID; }
            set { this._iUID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Builds an outgoing request in protobuf-net form with five optional fields. The openid,
 * client_version and deviceid values are raw byte arrays, while os and type are int varints.
 * Nothing is required, so any member left at null or zero is simply not written. The sender must
 * fill in whatever the receiving side needs.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MigrateLoginReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MigrateLoginReq")]
    public partial class MigrateLoginReq : IExtensible
    {
        private byte[] _openid = null;
        /// <summary>
        /// The bytes are sent exactly as set, and a null leaves tag 1 out entirely. The same rule
        /// applies to client_version and deviceid.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="openid", DataFormat=DataFormat.Default)]
        public byte[] openid
        {
            get { return this._openid; }
            set { this._openid = value; }
        }

        private int _os = default(int);
        /// <summary>
        /// Both the os and type fields default to zero, so a zero is never put on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="os", DataFormat=DataFormat.TwosComplement)]
        public int os
        {
            get { return this._os; }
            set { this._os = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private byte[] _client_version = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="client_version", DataFormat=DataFormat.Default)]
        public byte[] client_version
        {
            get { return this._client_version; }
            set { this._client_version = value; }
        }

        private byte[] _deviceid = null;
        /// <summary>
        /// The deviceid is written as a length-prefixed byte field; an empty array is still
        /// written, since only null matches the default.
        /// </summary>
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="deviceid", DataFormat=DataFormat.Default)]
        public byte[] deviceid
        {
            get { return this._deviceid; }
            set { this._deviceid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Request carrying a numeric uid and raw nickName bytes; protobuf-net omits uid when it is 0 and
 * nickName when it is null, so unset fields never reach the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message QueryLordInfo, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryLordInfo")]
    public partial class QueryLordInfo : IExtensible
    {
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// The nickname travels as raw bytes, so sender and receiver must agree on the text
        /// encoding; nothing here converts it.
        /// </summary>
        private byte[] _nickName = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickName", DataFormat=DataFormat.Default)]
        public byte[] nickName
        {
            get { return this._nickName; }
            set { this._nickName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

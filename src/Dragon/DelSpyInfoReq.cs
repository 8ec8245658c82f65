/*
 * Sends a single optional byte array, spy_id, as protobuf field 1 of the request.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message DelSpyInfoReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DelSpyInfoReq")]
    public partial class DelSpyInfoReq : IExtensible
    {
        private byte[] _spy_id = null;
        /// <summary>
        /// Null is the declared default, so an unset spy_id adds no bytes; a 16-byte array costs 18
        /// on the wire: one tag byte, one length byte, then the data.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="spy_id", DataFormat=DataFormat.Default)]
        public byte[] spy_id
        {
            get { return this._spy_id; }
            set { this._spy_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

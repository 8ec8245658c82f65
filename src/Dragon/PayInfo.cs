/*
 * A single-field message carrying a required order id as raw bytes through protobuf-net.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="PayInfo")]
    public class PayInfo : IExtensible
    {
        /// <summary>
        /// No encoding is applied; turning the id into text and back is up to the caller.
        /// </summary>
        private byte[] _orderID;
        [ProtoMember(1, IsRequired=true, Name="orderID", DataFormat=DataFormat.Default)]
        public byte[] orderID
        {
            get { return this._orderID; }
            set { this._orderID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}

/*
 * Carries one optional byte array, sSign, at protobuf-net field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ChangeSignReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ChangeSignReq")]
    public partial class ChangeSignReq : IExtensible
    {
        /// <summary>
        /// Stored as raw bytes with no text handling here; null is not written, and an empty array
        /// is sent with length 0.
        /// </summary>
        private byte[] _sSign = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="sSign", DataFormat=DataFormat.Default)]
        public byte[] sSign
        {
            get { return this._sSign; }
            set { this._sSign = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

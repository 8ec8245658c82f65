/*
 * Message carrying one optional byte-array aid; protobuf-net skips it while null, so an instance
 * with no aid serializes to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message RefuseInvite, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="RefuseInvite")]
    public partial class RefuseInvite : IExtensible
    {
        private byte[] _aid = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="aid", DataFormat=DataFormat.Default)]
        public byte[] aid
        {
            get { return this._aid; }
            set { this._aid = value; }
        }

        /// <summary>
        /// Unknown incoming fields are stored in the lazily created extension object and re-emitted
        /// on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

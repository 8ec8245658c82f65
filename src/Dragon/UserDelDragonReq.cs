/*
 * Asks the server to remove a dragon, naming it by a byte key that protobuf-net writes as a
 * length-prefixed field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserDelDragonReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDelDragonReq")]
    public partial class UserDelDragonReq : IExtensible
    {
        /// <summary>
        /// While this is null, tag 1 is left out of the message entirely.
        /// </summary>
        private byte[] _sKey = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="sKey", DataFormat=DataFormat.Default)]
        public byte[] sKey
        {
            get { return this._sKey; }
            set { this._sKey = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

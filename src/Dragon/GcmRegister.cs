/*
 * Sends a device identifier as the single optional bytes field of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message GcmRegister, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="GcmRegister")]
    public partial class GcmRegister : IExtensible
    {
        /// <summary>
        /// Null leaves tag 1 out of the message entirely, so the receiver sees no device id at all.
        /// </summary>
        private byte[] _deviceid = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="deviceid", DataFormat=DataFormat.Default)]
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

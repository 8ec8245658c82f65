/*
 * Names one target by a 64-bit uid under tag 1. A uid of 0 is not written, so the request then
 * goes out empty. Large uids cost more bytes: 2^40 needs 41 bits and so takes six varint bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message TransportInfoReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TransportInfoReq")]
    public partial class TransportInfoReq : IExtensible
    {
        private long _target_uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="target_uid", DataFormat=DataFormat.TwosComplement)]
        public long target_uid
        {
            get { return this._target_uid; }
            set { this._target_uid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Sends one icon number under tag 1. An icon of zero is not written, so the bytes carry nothing
 * and a protobuf-net reader gets zero back. Ids up to 127 fit in a single byte.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UploadIcon, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UploadIcon")]
    public partial class UploadIcon : IExtensible
    {
        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

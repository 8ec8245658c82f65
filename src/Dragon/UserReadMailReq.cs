/*
 * Request body with one byte array, sMailID, sent as length-delimited field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserReadMailReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserReadMailReq")]
    public partial class UserReadMailReq : IExtensible
    {
        /// <summary>
        /// The id travels as raw bytes with no conversion here. A null array is left out, while a
        /// five-byte id encodes as 0x0A 0x05 followed by those five bytes.
        /// </summary>
        private byte[] _sMailID = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="sMailID", DataFormat=DataFormat.Default)]
        public byte[] sMailID
        {
            get { return this._sMailID; }
            set { this._sMailID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

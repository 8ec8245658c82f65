/*
 * Request body with one integer, status, sent as varint field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMarketBookInfoReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMarketBookInfoReq")]
    public partial class UserMarketBookInfoReq : IExtensible
    {
        /// <summary>
        /// A status of 0 is omitted, which leaves the encoded message empty. Status 1 becomes the
        /// two bytes 0x08 0x01, and a negative status takes ten payload bytes.
        /// </summary>
        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

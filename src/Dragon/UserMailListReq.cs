/*
 * Request body with a single integer, messageid, sent as protobuf varint field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMailListReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMailListReq")]
    public partial class UserMailListReq : IExtensible
    {
        private int _messageid = default(int);
        /// <summary>
        /// Because of DefaultValue(0), a messageid of 0 is left off the wire and the message
        /// encodes to zero bytes. A messageid of 1 encodes as the two bytes 0x08 0x01.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="messageid", DataFormat=DataFormat.TwosComplement)]
        public int messageid
        {
            get { return this._messageid; }
            set { this._messageid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * An empty request: with no fields it encodes to zero bytes, and anything it writes comes only
 * from unknown fields held in the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserSendDragonInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserSendDragonInfoReq")]
    public partial class UserSendDragonInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

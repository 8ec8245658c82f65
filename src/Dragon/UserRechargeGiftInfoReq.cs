/*
 * Fieldless request body: a fresh instance serializes to zero bytes, and the extension object
 * holds only unknown fields read from a peer.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserRechargeGiftInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserRechargeGiftInfoReq")]
    public partial class UserRechargeGiftInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

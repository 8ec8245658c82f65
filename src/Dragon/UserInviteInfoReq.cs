/*
 * An empty request body with no fields of its own: a fresh instance encodes to zero bytes, and
 * only unknown fields kept in the extension object could add output.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserInviteInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteInfoReq")]
    public partial class UserInviteInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Requests the invite list; the class declares no fields, so it serializes to an empty body apart
 * from kept unknown fields.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserInviteAllReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteAllReq")]
    public partial class UserInviteAllReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

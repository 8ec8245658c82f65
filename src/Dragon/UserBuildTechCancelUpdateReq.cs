/*
 * Has no fields of its own; it serializes to an empty message, and any unknown tags go into the
 * lazily created extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserBuildTechCancelUpdateReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserBuildTechCancelUpdateReq")]
    public partial class UserBuildTechCancelUpdateReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

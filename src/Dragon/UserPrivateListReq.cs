/*
 * A fieldless request body: nothing of its own is serialized, so a fresh instance encodes to zero
 * bytes and only preserved unknown fields could add output.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserPrivateListReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserPrivateListReq")]
    public partial class UserPrivateListReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

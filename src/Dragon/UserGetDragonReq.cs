/*
 * Sends a dragon request that declares no fields, so its serialized form is empty unless unknown
 * fields were retained.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserGetDragonReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGetDragonReq")]
    public partial class UserGetDragonReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

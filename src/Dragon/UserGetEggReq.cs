/*
 * An egg request with no declared members, so protobuf-net writes zero bytes for a fresh instance;
 * only kept unknown fields could add any.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserGetEggReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGetEggReq")]
    public partial class UserGetEggReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

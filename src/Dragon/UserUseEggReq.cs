/*
 * Carries no fields, so protobuf-net writes nothing for it; unknown tags met while reading are
 * held in the extension object and written back out.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserUseEggReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserUseEggReq")]
    public partial class UserUseEggReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

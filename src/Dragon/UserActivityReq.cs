/*
 * Contains no fields and serializes to an empty body. The extension object keeps any unknown
 * fields received, so they survive being read and written again.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserActivityReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserActivityReq")]
    public partial class UserActivityReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Empty protobuf-net request with no fields: it encodes to zero bytes, and any tags a reader finds
 * are kept in the extension object for writing back.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserUseEggNowReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserUseEggNowReq")]
    public partial class UserUseEggNowReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Requests dragon information without fields of its own, so it encodes to an empty body unless
 * unknown fields were kept from an earlier decode.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserDragonInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDragonInfoReq")]
    public partial class UserDragonInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

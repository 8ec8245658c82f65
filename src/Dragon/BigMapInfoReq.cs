/*
 * Has no fields of its own, so it serializes to zero bytes; only its extension store can add
 * content.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message BigMapInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="BigMapInfoReq")]
    public partial class BigMapInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

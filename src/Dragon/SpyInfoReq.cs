/*
 * Declares no fields, so it serializes to zero bytes unless extension fields were stored; the
 * message type alone carries the request.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SpyInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="SpyInfoReq")]
    public partial class SpyInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Has no fields, so it serializes to no bytes. Any fields a peer adds are kept by the extension
 * object instead of being dropped.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message TimeGiftInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="TimeGiftInfoReq")]
    public partial class TimeGiftInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Fieldless request body: a fresh instance serializes to zero bytes, and only unknown fields
 * captured in the extension object would ever be written.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMonthCardReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMonthCardReq")]
    public partial class UserMonthCardReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Declares no fields, so a fresh instance serializes to zero bytes; only fields kept from a prior
 * decode would add any.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserFarmerWorkReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserFarmerWorkReq")]
    public partial class UserFarmerWorkReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Asks for farmer counts; with no declared members a fresh instance encodes to nothing, and only
 * retained unknown fields would add bytes.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserFarmerNumReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserFarmerNumReq")]
    public partial class UserFarmerNumReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

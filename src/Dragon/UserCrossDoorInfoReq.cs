/*
 * Has no fields of its own; it produces an empty message, and unknown incoming tags are kept in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserCrossDoorInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserCrossDoorInfoReq")]
    public partial class UserCrossDoorInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Has no fields of its own; it serializes to an empty message, keeping unknown tags in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserDarkDoorInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDarkDoorInfoReq")]
    public partial class UserDarkDoorInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

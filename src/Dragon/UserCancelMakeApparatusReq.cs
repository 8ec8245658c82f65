/*
 * Has no fields of its own; with nothing to write it serializes to an empty message, and any
 * unknown tags go to the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserCancelMakeApparatusReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserCancelMakeApparatusReq")]
    public partial class UserCancelMakeApparatusReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Has no fields of its own, so it serializes to an empty message; the extension object keeps any
 * unknown tags that arrive.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserApparatusInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserApparatusInfoReq")]
    public partial class UserApparatusInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

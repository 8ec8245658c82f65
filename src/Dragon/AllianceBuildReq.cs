/*
 * Has no fields of its own, so it serializes to zero bytes; only unknown fields kept in the
 * extension object would be written.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AllianceBuildReq.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceBuildReq")]
    public partial class AllianceBuildReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

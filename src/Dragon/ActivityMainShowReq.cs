/*
 * This request has no fields of its own and serializes to an empty message. Only unknown fields
 * held in the extension object can travel with it.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityMainShowReq.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityMainShowReq")]
    public partial class ActivityMainShowReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Has no fields, so it serializes to zero bytes; unknown fields read into it are held in the
 * extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message DrawCureSoldier.
    /// </summary>
    [Serializable, ProtoContract(Name="DrawCureSoldier")]
    public partial class DrawCureSoldier : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Has no fields of its own, so it serializes to zero bytes; any unknown fields read in are held by
 * the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message FreshInvite.
    /// </summary>
    [Serializable, ProtoContract(Name="FreshInvite")]
    public partial class FreshInvite : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

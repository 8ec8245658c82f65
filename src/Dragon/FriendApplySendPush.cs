/*
 * An empty message: nothing is serialized for it, and any unknown fields decoded into it are kept
 * in the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message FriendApplySendPush.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendApplySendPush")]
    public partial class FriendApplySendPush : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

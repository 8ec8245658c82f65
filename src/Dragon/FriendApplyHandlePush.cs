/*
 * Has no members, so its protobuf payload is empty; any fields decoded into it are kept only in
 * the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Pushed message FriendApplyHandlePush.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendApplyHandlePush")]
    public partial class FriendApplyHandlePush : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

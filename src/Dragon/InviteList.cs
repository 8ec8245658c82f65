/*
 * An empty message with no declared fields; only unknown fields kept in the extension object
 * survive a decode and re-encode.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message InviteList.
    /// </summary>
    [Serializable, ProtoContract(Name="InviteList")]
    public partial class InviteList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

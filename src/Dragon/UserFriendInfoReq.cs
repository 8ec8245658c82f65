/*
 * Asks for the friend lists; with no declared members it encodes as an empty message, apart from
 * any retained unknown fields.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserFriendInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserFriendInfoReq")]
    public partial class UserFriendInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

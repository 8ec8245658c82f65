/*
 * Carries no fields, so it goes out as an empty payload; only the extension store can hold data,
 * and only unknown fields it decoded.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message FriendAllianceReq.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendAllianceReq")]
    public partial class FriendAllianceReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

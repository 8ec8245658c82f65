/*
 * Declares no fields, so an instance serializes to an empty payload unless its extension object
 * holds unknown fields kept from an earlier read.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message RequestInvite.
    /// </summary>
    [Serializable, ProtoContract(Name="RequestInvite")]
    public partial class RequestInvite : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

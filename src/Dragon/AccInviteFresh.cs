/*
 * Empty protobuf message with no fields; its only state is the extension object, which keeps any
 * unknown fields met while reading.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AccInviteFresh.
    /// </summary>
    [Serializable, ProtoContract(Name="AccInviteFresh")]
    public partial class AccInviteFresh : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Empty protobuf message that declares no fields, so it encodes to nothing beyond any unknown
 * fields kept in its extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AccountStatus.
    /// </summary>
    [Serializable, ProtoContract(Name="AccountStatus")]
    public partial class AccountStatus : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

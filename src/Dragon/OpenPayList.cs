/*
 * An empty protobuf-net message with no declared fields, so the only fields it ever writes are
 * those kept in its extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message OpenPayList.
    /// </summary>
    [Serializable, ProtoContract(Name="OpenPayList")]
    public partial class OpenPayList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines a protobuf-net message with no declared fields; a fresh instance serializes to nothing,
 * and any tags it receives are parked in the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ClearTest.
    /// </summary>
    [Serializable, ProtoContract(Name="ClearTest")]
    public partial class ClearTest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * A message with no declared fields. Serialized on its own it produces an empty body, and anything
 * it receives goes to the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="RebuildCity")]
    public class RebuildCity : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}

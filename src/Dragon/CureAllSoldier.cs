/*
 * Defines a protobuf-net message with no fields of its own; it encodes as empty, and any unknown
 * tags it receives are kept in its extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CureAllSoldier.
    /// </summary>
    [Serializable, ProtoContract(Name="CureAllSoldier")]
    public partial class CureAllSoldier : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

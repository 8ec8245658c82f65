/*
 * Defines a protobuf-net message with no fields, so a fresh instance serializes to zero bytes;
 * only unknown fields kept in its extension slot would add content.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message QueryNewbid.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryNewbid")]
    public partial class QueryNewbid : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

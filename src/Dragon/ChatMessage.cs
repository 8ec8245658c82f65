/*
 * Declares no fields; its payload is empty unless the extension store holds unknown fields kept
 * from decoding.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ChatMessage.
    /// </summary>
    [Serializable, ProtoContract(Name="ChatMessage")]
    public partial class ChatMessage : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

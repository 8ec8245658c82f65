/*
 * Carries no fields, so its type alone is the content; the extension object keeps any unknown
 * fields.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message JumpNewbie.
    /// </summary>
    [Serializable, ProtoContract(Name="JumpNewbie")]
    public partial class JumpNewbie : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Declares no fields, so protobuf-net emits an empty payload for it; only unknown fields held by
 * the extension object could add bytes.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SetNewbieEnd.
    /// </summary>
    [Serializable, ProtoContract(Name="SetNewbieEnd")]
    public partial class SetNewbieEnd : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

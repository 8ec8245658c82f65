/*
 * Declares no fields, so decoding one keeps every incoming field in the extension object, and
 * writing it sends those fields back as they came.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message OpenPayListRes.
    /// </summary>
    [Serializable, ProtoContract(Name="OpenPayListRes")]
    public partial class OpenPayListRes : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

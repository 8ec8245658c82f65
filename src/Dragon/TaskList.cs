/*
 * Has no fields, so it serializes to zero bytes. Only the extension object keeps any unknown
 * fields that arrive with it.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TaskList.
    /// </summary>
    [Serializable, ProtoContract(Name="TaskList")]
    public partial class TaskList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

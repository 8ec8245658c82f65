using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityMyTaskRes.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityMyTaskRes")]
    public partial class ActivityMyTaskRes : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

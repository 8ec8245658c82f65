using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityRankRes.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityRankRes")]
    public partial class ActivityRankRes : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ActivityAward.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityAward")]
    public partial class ActivityAward : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

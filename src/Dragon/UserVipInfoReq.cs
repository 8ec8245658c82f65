/*
 * A request with no fields of its own, so its encoded form is empty; unknown tags read into it
 * survive a round trip through the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserVipInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserVipInfoReq")]
    public partial class UserVipInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

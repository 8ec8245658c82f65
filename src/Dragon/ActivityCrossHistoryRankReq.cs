/*
 * Field-less protobuf request: the message alone is the whole request, and it encodes as empty
 * bytes apart from unknown fields kept in its extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityCrossHistoryRankReq.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityCrossHistoryRankReq")]
    public partial class ActivityCrossHistoryRankReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

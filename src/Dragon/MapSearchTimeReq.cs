/*
 * A field-less protobuf-net request that serializes to an empty payload. Any fields it receives
 * are kept in the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MapSearchTimeReq.
    /// </summary>
    [Serializable, ProtoContract(Name="MapSearchTimeReq")]
    public partial class MapSearchTimeReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

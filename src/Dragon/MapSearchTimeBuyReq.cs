/*
 * An empty protobuf-net request with no declared fields, so it serializes to zero bytes. Unknown
 * incoming fields go to the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MapSearchTimeBuyReq.
    /// </summary>
    [Serializable, ProtoContract(Name="MapSearchTimeBuyReq")]
    public partial class MapSearchTimeBuyReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

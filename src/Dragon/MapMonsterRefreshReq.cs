/*
 * An empty protobuf-net request: it declares no fields, so it serializes to zero bytes. Any fields
 * it receives are kept only in the extension store.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MapMonsterRefreshReq.
    /// </summary>
    [Serializable, ProtoContract(Name="MapMonsterRefreshReq")]
    public partial class MapMonsterRefreshReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

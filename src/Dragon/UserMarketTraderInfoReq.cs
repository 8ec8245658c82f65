/*
 * An empty request body with no fields: a fresh instance encodes to zero bytes, and only unknown
 * fields kept in the extension object are ever written.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMarketTraderInfoReq.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMarketTraderInfoReq")]
    public partial class UserMarketTraderInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

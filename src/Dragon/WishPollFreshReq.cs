/*
 * Field-less request: serializing it yields an empty payload, and the extension object keeps any
 * unrecognised tags read from the wire.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message WishPollFreshReq.
    /// </summary>
    [Serializable, ProtoContract(Name="WishPollFreshReq")]
    public partial class WishPollFreshReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

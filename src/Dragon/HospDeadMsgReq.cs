/*
 * A request with no fields of its own: its encoding is empty apart from any unknown fields held in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message HospDeadMsgReq.
    /// </summary>
    [Serializable, ProtoContract(Name="HospDeadMsgReq")]
    public partial class HospDeadMsgReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * A request with no fields; serializing it yields only the unknown fields the extension object
 * holds, normally none.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message HospitalReq.
    /// </summary>
    [Serializable, ProtoContract(Name="HospitalReq")]
    public partial class HospitalReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

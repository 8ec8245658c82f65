/*
 * A protobuf-net message with no fields; its encoded form is empty apart from any unknown fields
 * kept from decoding.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message OutFire.
    /// </summary>
    [Serializable, ProtoContract(Name="OutFire")]
    public partial class OutFire : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

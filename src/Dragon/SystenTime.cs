/*
 * A message with no fields: it serializes to zero bytes unless extension fields were stored, so
 * its type alone makes the request.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SystenTime.
    /// </summary>
    [Serializable, ProtoContract(Name="SystenTime")]
    public partial class SystenTime : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

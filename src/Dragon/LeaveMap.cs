/*
 * A fieldless message; an instance encodes to nothing beyond unknown fields kept in its extension
 * object.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message LeaveMap.
    /// </summary>
    [Serializable, ProtoContract(Name="LeaveMap")]
    public partial class LeaveMap : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

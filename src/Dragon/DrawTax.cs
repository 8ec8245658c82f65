/*
 * Carries no fields, so it encodes to an empty payload; only the extension store holds anything,
 * and only fields it does not know.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message DrawTax.
    /// </summary>
    [Serializable, ProtoContract(Name="DrawTax")]
    public partial class DrawTax : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

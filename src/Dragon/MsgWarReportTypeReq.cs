/*
 * Has no fields of its own, so it encodes to zero bytes unless unknown fields were kept in its
 * extension object from an earlier decode.
 */
using System;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message MsgWarReportTypeReq.
    /// </summary>
    [Serializable, ProtoContract(Name="MsgWarReportTypeReq")]
    public partial class MsgWarReportTypeReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

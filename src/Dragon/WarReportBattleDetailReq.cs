/*
 * Request naming one battle by an opaque byte id at tag 1; a null id is not written, which leaves
 * an empty message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message WarReportBattleDetailReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WarReportBattleDetailReq")]
    public partial class WarReportBattleDetailReq : IExtensible
    {
        /// <summary>
        /// Sent as length-prefixed raw bytes; an empty array still goes out as a zero-length field,
        /// unlike null.
        /// </summary>
        private byte[] _battle_id = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="battle_id", DataFormat=DataFormat.Default)]
        public byte[] battle_id
        {
            get { return this._battle_id; }
            set { this._battle_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

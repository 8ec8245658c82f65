/*
 * Sends one byte-array field, alliance_id, as protobuf field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AllianceMembersListReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceMembersListReq")]
    public partial class AllianceMembersListReq : IExtensible
    {
        private byte[] _alliance_id = null;
        /// <summary>
        /// A null alliance_id omits field 1, and the message then encodes as empty. The id bytes
        /// are sent as given, with no length or content check here.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="alliance_id", DataFormat=DataFormat.Default)]
        public byte[] alliance_id
        {
            get { return this._alliance_id; }
            set { this._alliance_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

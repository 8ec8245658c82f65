/*
 * Holds one optional byte array that goes to the server as protobuf field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message DelHospDeadMsgReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DelHospDeadMsgReq")]
    public partial class DelHospDeadMsgReq : IExtensible
    {
        private byte[] _id = null;
        /// <summary>
        /// A null id matches its DefaultValue, so protobuf-net writes nothing; otherwise the bytes
        /// go out length-delimited after tag byte 0x0A, that is (1 &lt;&lt; 3) | 2.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.Default)]
        public byte[] id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Reads the reply as a required result in field 1 and an optional byte id in field 2. Fields it
 * does not know are kept in the extension store.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message DelHospDeadMsgRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DelHospDeadMsgRes")]
    public partial class DelHospDeadMsgRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds its default, unlike
        /// the optional id below.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private byte[] _id = null;
        /// <summary>
        /// id stays null when field 2 is absent from the reply.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.Default)]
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

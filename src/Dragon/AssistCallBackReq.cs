/*
 * Sends one byte-array key, ekey, as length-delimited protobuf field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AssistCallBackReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AssistCallBackReq")]
    public partial class AssistCallBackReq : IExtensible
    {
        private byte[] _ekey = null;
        /// <summary>
        /// A null ekey is not written, and the request then encodes as empty. The bytes go out
        /// exactly as set, with no validation here.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="ekey", DataFormat=DataFormat.Default)]
        public byte[] ekey
        {
            get { return this._ekey; }
            set { this._ekey = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

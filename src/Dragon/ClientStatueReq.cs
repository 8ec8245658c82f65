/*
 * Defines a protobuf-net request that wraps one nested ClientStatusInfo message under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ClientStatueReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClientStatueReq")]
    public partial class ClientStatueReq : IExtensible
    {
        /// <summary>
        /// Has no initializer, so it starts as null and is not written; a receiver then gets null
        /// here rather than an empty ClientStatusInfo.
        /// </summary>
        private ClientStatusInfo _info;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public ClientStatusInfo info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

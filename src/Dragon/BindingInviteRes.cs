/*
 * Holds a single optional openid field as raw bytes for protobuf-net, read and written through a
 * plain property.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message BindingInviteRes, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BindingInviteRes")]
    public partial class BindingInviteRes : IExtensible
    {
        /// <summary>
        /// Null is the default and is not written; an empty array differs from null and is sent as
        /// a zero-length value.
        /// </summary>
        private byte[] _openid = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="openid", DataFormat=DataFormat.Default)]
        public byte[] openid
        {
            get { return this._openid; }
            set { this._openid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

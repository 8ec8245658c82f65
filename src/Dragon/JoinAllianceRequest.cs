/*
 * Asks to join an alliance with three optional fields: the alliance id as bytes, an application
 * message as bytes and a bool flag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message JoinAllianceRequest, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="JoinAllianceRequest")]
    public partial class JoinAllianceRequest : IExtensible
    {
        /// <summary>
        /// The alliance id is sent as raw bytes, not a number; null leaves it out.
        /// </summary>
        private byte[] _a_id = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="a_id", DataFormat=DataFormat.Default)]
        public byte[] a_id
        {
            get { return this._a_id; }
            set { this._a_id = value; }
        }

        /// <summary>
        /// Null omits the message.
        /// </summary>
        private byte[] _apply_msg = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="apply_msg", DataFormat=DataFormat.Default)]
        public byte[] apply_msg
        {
            get { return this._apply_msg; }
            set { this._apply_msg = value; }
        }

        /// <summary>
        /// False is the default and isn't written, so only a true flag adds tag 3 to the message;
        /// bools go as one-byte varints.
        /// </summary>
        private bool _is_public_apply = default(bool);
        [DefaultValue(default(bool)), ProtoMember(3, IsRequired=false, Name="is_public_apply", DataFormat=DataFormat.Default)]
        public bool is_public_apply
        {
            get { return this._is_public_apply; }
            set { this._is_public_apply = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

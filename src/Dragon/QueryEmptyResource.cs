/*
 * Sends one optional int nid as a protobuf-net message, with unknown fields kept in the extension
 * object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message QueryEmptyResource, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryEmptyResource")]
    public partial class QueryEmptyResource : IExtensible
    {
        private int _nid = default(int);
        /// <summary>
        /// An nid of 0 equals the default and is not written, so the message then encodes to zero
        /// bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="nid", DataFormat=DataFormat.TwosComplement)]
        public int nid
        {
            get { return this._nid; }
            set { this._nid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

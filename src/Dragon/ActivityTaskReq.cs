/*
 * Carries one integer, id, as protobuf field 1; protobuf-net builds the wire form from the
 * attributes, and the extension object keeps fields with unknown tags.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityTaskReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTaskReq")]
    public partial class ActivityTaskReq : IExtensible
    {
        private int _id = default(int);
        /// <summary>
        /// A zero id equals DefaultValue and is left off the wire, so the receiver reads it as
        /// unset and falls back to zero.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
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

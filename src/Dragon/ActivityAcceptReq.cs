/*
 * Single-field protobuf request carrying an id as a varint under field number 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message ActivityAcceptReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityAcceptReq")]
    public partial class ActivityAcceptReq : IExtensible
    {
        private int _id = default(int);
        /// <summary>
        /// An id of 0 equals the default and is not written, so the receiver sees 0 whether it was
        /// sent or not.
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

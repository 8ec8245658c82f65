/*
 * Request carrying one 64-bit uid as a plain varint in field 1; a uid of 0 is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message RemoveAllianceRequest, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="RemoveAllianceRequest")]
    public partial class RemoveAllianceRequest : IExtensible
    {
        /// <summary>
        /// TwosComplement encoding means uid 300 costs two bytes after the tag, while any negative
        /// uid costs ten, since varints sign-extend to 64 bits.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

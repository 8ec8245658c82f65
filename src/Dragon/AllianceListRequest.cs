/*
 * Sends a single page number as protobuf field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message AllianceListRequest, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceListRequest")]
    public partial class AllianceListRequest : IExtensible
    {
        private int _page = default(int);
        /// <summary>
        /// Page zero equals DefaultValue and is not written at all, so the receiver gets an empty
        /// message and reads page as zero from the missing field.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
        public int page
        {
            get { return this._page; }
            set { this._page = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

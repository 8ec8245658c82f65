/*
 * Asks about an army by a gfbID byte array and a 64-bit uid, both optional fields in a
 * protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message QueryArmyInfo, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryArmyInfo")]
    public partial class QueryArmyInfo : IExtensible
    {
        /// <summary>
        /// gfbID stays as raw bytes, so no text encoding is applied here; when it is null, tag 1 is
        /// left out.
        /// </summary>
        private byte[] _gfbID = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="gfbID", DataFormat=DataFormat.Default)]
        public byte[] gfbID
        {
            get { return this._gfbID; }
            set { this._gfbID = value; }
        }

        private long _uid = default(long);
        /// <summary>
        /// A uid of 0 is the default and is not sent.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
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

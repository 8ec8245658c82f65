/*
 * Describes one invited player as a nested record of zone ID, nickname bytes and level. Each is
 * optional and left out when at its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UserInviteInfo, as FBInviteRecordItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteInfo")]
    public partial class UserInviteInfo : IExtensible
    {
        private int _zoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
        public int zoneid
        {
            get { return this._zoneid; }
            set { this._zoneid = value; }
        }

        /// <summary>
        /// Kept as raw bytes rather than a string, so no text decoding happens while deserializing;
        /// turning it into text is up to whoever reads it.
        /// </summary>
        private byte[] _nickname = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname
        {
            get { return this._nickname; }
            set { this._nickname = value; }
        }

        /// <summary>
        /// A level of zero is not written and reads back as zero, so an unset level and level 0
        /// look the same.
        /// </summary>
        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

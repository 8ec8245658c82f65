/*
 * Groups a byte-array ekey, a nested WarPlayer, an integer atime and a repeated list of Soldier
 * messages under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AssistanceInfo.
    /// </summary>
    [Serializable, ProtoContract(Name="AssistanceInfo")]
    public partial class AssistanceInfo : IExtensible
    {
        private byte[] _ekey = null;
        /// <summary>
        /// ekey is null when the field is absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="ekey", DataFormat=DataFormat.Default)]
        public byte[] ekey
        {
            get { return this._ekey; }
            set { this._ekey = value; }
        }

        private WarPlayer _player;
        /// <summary>
        /// player is a length-delimited sub-message. It stays null if the data omits tag 2, so
        /// readers must check it.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="player", DataFormat=DataFormat.Default)]
        public WarPlayer player
        {
            get { return this._player; }
            set { this._player = value; }
        }

        private int _atime = default(int);
        /// <summary>
        /// Zero is the default and is omitted on write.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="atime", DataFormat=DataFormat.TwosComplement)]
        public int atime
        {
            get { return this._atime; }
            set { this._atime = value; }
        }

        private readonly List<Soldier> _soldier = new List<Soldier>();
        /// <summary>
        /// The list is created with the object and filled by appending during decode, so it is
        /// empty rather than null when no soldiers are sent.
        /// </summary>
        [ProtoMember(4, Name="soldier", DataFormat=DataFormat.Default)]
        public List<Soldier> soldier
        {
            get { return this._soldier; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

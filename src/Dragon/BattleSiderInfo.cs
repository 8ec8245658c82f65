/*
 * Identifies one side of a battle for protobuf-net through type, nickname, uid, zoneid and
 * alliancename, which are optional fields 1 to 5. Each property only reads or writes its backing
 * field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BattleSiderInfo, as WarinfoProcessItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BattleSiderInfo")]
    public partial class BattleSiderInfo : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Held as raw bytes with no text decoding in this class; null is skipped on write.
        /// </summary>
        private byte[] _nickname = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname
        {
            get { return this._nickname; }
            set { this._nickname = value; }
        }

        /// <summary>
        /// Zero is the default and is omitted, so a uid of 0 and a missing uid read back the same.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _zoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
        public int zoneid
        {
            get { return this._zoneid; }
            set { this._zoneid = value; }
        }

        /// <summary>
        /// Same handling as nickname: null sends nothing for field 5, while an empty array is
        /// written as a zero-length value and reads back as empty, not null.
        /// </summary>
        private byte[] _alliancename = null;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="alliancename", DataFormat=DataFormat.Default)]
        public byte[] alliancename
        {
            get { return this._alliancename; }
            set { this._alliancename = value; }
        }

        /// <summary>
        /// Keeps fields unknown to this contract so a round trip preserves them; protobuf-net
        /// creates the store only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

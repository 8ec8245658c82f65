/*
 * Carries a player's base record for protobuf-net as eight optional fields numbered 1 to 8, with a
 * nested UserWearEquipment message at 7 and a store for unknown fields. Each property only reads
 * or writes its backing field, so setting a value has no side effects. protobuf-net matches fields
 * by their ProtoMember numbers, so those numbers tie stored or sent data to these properties.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BaseInfo, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BaseInfo")]
    public partial class BaseInfo : IExtensible
    {
        /// <summary>
        /// Raw bytes, with no text conversion in this class; null is the default, so field 1 is
        /// then left out on write.
        /// </summary>
        private byte[] _nickname = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname
        {
            get { return this._nickname; }
            set { this._nickname = value; }
        }

        /// <summary>
        /// Zero equals the declared default, so it is not written and a reader sees 0 either way;
        /// 300 is written as the one-byte tag 0x10 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _exp = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }

        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        private int _mflag = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="mflag", DataFormat=DataFormat.TwosComplement)]
        public int mflag
        {
            get { return this._mflag; }
            set { this._mflag = value; }
        }

        private int _figure = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="figure", DataFormat=DataFormat.TwosComplement)]
        public int figure
        {
            get { return this._figure; }
            set { this._figure = value; }
        }

        /// <summary>
        /// Nested message, null by default and then omitted, so a reader gets null rather than an
        /// empty UserWearEquipment.
        /// </summary>
        private UserWearEquipment _equipmentlist;
        [DefaultValue(null), ProtoMember(7, IsRequired=false, Name="equipmentlist", DataFormat=DataFormat.Default)]
        public UserWearEquipment equipmentlist
        {
            get { return this._equipmentlist; }
            set { this._equipmentlist = value; }
        }

        /// <summary>
        /// 64-bit varint under tag 0x40 (field 8, wire type 0); a negative uid takes the full ten
        /// varint bytes.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(8, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// Keeps fields this contract does not declare, so decoding and then re-encoding preserves
        /// them; the store is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

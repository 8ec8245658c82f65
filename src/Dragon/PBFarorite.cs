/*
 * Describes one saved entry: x and y coordinates, type and subtype, an icon, a uid, a level, a
 * count, a time and two names kept as raw bytes. Every field is optional, so the ints and longs
 * are left off the wire when 0 and the byte arrays when null. Decoding leaves each absent field at
 * its initializer, and any tag not declared here is kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message PBFarorite, as CollectionFolderItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="PBFarorite")]
    public partial class PBFarorite : IExtensible
    {
        /// <summary>
        /// x and y are signed varints; a coordinate of 0 is not sent, and a negative one takes ten
        /// bytes because TwosComplement does not zigzag-encode.
        /// </summary>
        private int _x = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get { return this._x; }
            set { this._x = value; }
        }

        private int _y = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// The uid is a 64-bit long, so it keeps its full range on the wire; 0 is the default and
        /// is skipped.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(5, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// The name is raw bytes under tag 7; the wire uses the tag number, not the property name,
        /// so the member can be renamed but the tag must stay fixed.
        /// </summary>
        private byte[] _playernme = null;
        [DefaultValue(null), ProtoMember(7, IsRequired=false, Name="playernme", DataFormat=DataFormat.Default)]
        public byte[] playernme
        {
            get { return this._playernme; }
            set { this._playernme = value; }
        }

        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private int _subtype = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="subtype", DataFormat=DataFormat.TwosComplement)]
        public int subtype
        {
            get { return this._subtype; }
            set { this._subtype = value; }
        }

        private byte[] _alliancename = null;
        [DefaultValue(null), ProtoMember(10, IsRequired=false, Name="alliancename", DataFormat=DataFormat.Default)]
        public byte[] alliancename
        {
            get { return this._alliancename; }
            set { this._alliancename = value; }
        }

        /// <summary>
        /// time is a long with default 0, so an entry with no time set and one at time 0 encode the
        /// same way.
        /// </summary>
        private long _time = default(long);
        [DefaultValue(default(long)), ProtoMember(11, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public long time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

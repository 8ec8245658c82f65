/*
 * Holds a lord's profile as numeric stats, three byte-array text fields and a nested equipment
 * message. Every member is optional with a default, so protobuf-net writes only the fields that
 * differ from zero or null, and a reader sees absent fields as zero or null. Field numbers, not
 * property names, fix the wire layout, so reordering the properties is harmless but renumbering
 * breaks compatibility.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message QueryLordInfoRes, as OtherThaneDetailView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryLordInfoRes")]
    public partial class QueryLordInfoRes : IExtensible
    {
        private int _state = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get { return this._state; }
            set { this._state = value; }
        }

        /// <summary>
        /// nickname, shortname and allianceid stay null when the sender leaves them out, so callers
        /// must check for null before decoding the bytes into text.
        /// </summary>
        private byte[] _nickname = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname
        {
            get { return this._nickname; }
            set { this._nickname = value; }
        }

        private byte[] _shortname = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="shortname", DataFormat=DataFormat.Default)]
        public byte[] shortname
        {
            get { return this._shortname; }
            set { this._shortname = value; }
        }

        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _figure = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="figure", DataFormat=DataFormat.TwosComplement)]
        public int figure
        {
            get { return this._figure; }
            set { this._figure = value; }
        }

        /// <summary>
        /// The nested equipment message stays null when absent, because protobuf-net only builds it
        /// when field 6 appears in the input.
        /// </summary>
        private UserWearEquipment _equipmentlist;
        [DefaultValue(null), ProtoMember(6, IsRequired=false, Name="equipmentlist", DataFormat=DataFormat.Default)]
        public UserWearEquipment equipmentlist
        {
            get { return this._equipmentlist; }
            set { this._equipmentlist = value; }
        }

        /// <summary>
        /// uid is a 64-bit varint at field 7, so on the wire it follows the profile fields numbered
        /// before it.
        /// </summary>
        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(7, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private byte[] _allianceid = null;
        [DefaultValue(null), ProtoMember(8, IsRequired=false, Name="allianceid", DataFormat=DataFormat.Default)]
        public byte[] allianceid
        {
            get { return this._allianceid; }
            set { this._allianceid = value; }
        }

        private int _exp = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }

        private int _invitestatus = default(int);
        [DefaultValue(default(int)), ProtoMember(10, IsRequired=false, Name="invitestatus", DataFormat=DataFormat.TwosComplement)]
        public int invitestatus
        {
            get { return this._invitestatus; }
            set { this._invitestatus = value; }
        }

        /// <summary>
        /// Unknown fields are kept in this extension slot, created lazily on first need, so
        /// re-serializing the object writes them back unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds eight int members, each a protobuf varint field numbered 1 to 8 in declaration order,
 * decoded by protobuf-net into the private fields behind the properties. Every member is optional
 * and defaults to 0, so a zero value and an absent field read the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message FarmerTeamInfo, as FarmerItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FarmerTeamInfo")]
    public partial class FarmerTeamInfo : IExtensible
    {
        private int _param = default(int);
        /// <summary>
        /// Field numbers, not names, identify members on the wire, so renaming param is harmless
        /// while renumbering it breaks decoding for peers that use 1.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="param", DataFormat=DataFormat.TwosComplement)]
        public int param
        {
            get { return this._param; }
            set { this._param = value; }
        }

        private int _needtime = default(int);
        /// <summary>
        /// needtime, like every member here, is skipped when 0; a value of 3600 takes two varint
        /// bytes, 0x90 0x1C, after tag 0x10.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        private int _areaid = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="areaid", DataFormat=DataFormat.TwosComplement)]
        public int areaid
        {
            get { return this._areaid; }
            set { this._areaid = value; }
        }

        private int _worktype = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="worktype", DataFormat=DataFormat.TwosComplement)]
        public int worktype
        {
            get { return this._worktype; }
            set { this._worktype = value; }
        }

        private int _buildtype = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="buildtype", DataFormat=DataFormat.TwosComplement)]
        public int buildtype
        {
            get { return this._buildtype; }
            set { this._buildtype = value; }
        }

        private int _buildlv = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="buildlv", DataFormat=DataFormat.TwosComplement)]
        public int buildlv
        {
            get { return this._buildlv; }
            set { this._buildlv = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// num and the other members use DataFormat.TwosComplement, the plain varint, so a negative
        /// value is sign-extended to ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        private int _time = default(int);
        /// <summary>
        /// time is field 8, tag byte 0x40; field numbers up to 15 keep the tag to one byte.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// The extension store collects fields numbered other than 1 to 8, so a copy re-serialized
        /// here still carries them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Reply describing a player: a required Result, then identity, profile and statistics as optional
 * fields 2 to 13, and two repeated lists at 14 and 15. Most numbers are longs even where the names
 * start with i, so their sizes follow 64-bit varint rules, and the text fields are raw byte
 * arrays. Absent scalars read back as 0 or null, and the lists are never null, so only result and
 * the byte arrays can be null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message CheckPlayerInfoAck, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CheckPlayerInfoAck")]
    public partial class CheckPlayerInfoAck : IExtensible
    {
        /// <summary>
        /// Required field 1 with no initializer; it is null until assigned or decoded.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Zero is omitted on write; any other value is written as a varint after tag 0x10.
        /// </summary>
        private long _llUID = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="llUID", DataFormat=DataFormat.TwosComplement)]
        public long llUID
        {
            get { return this._llUID; }
            set { this._llUID = value; }
        }

        /// <summary>
        /// Raw bytes with no decoding here; null is skipped, while an empty array is written with
        /// zero length and decodes as empty.
        /// </summary>
        private byte[] _sAllianceName = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sAllianceName", DataFormat=DataFormat.Default)]
        public byte[] sAllianceName
        {
            get { return this._sAllianceName; }
            set { this._sAllianceName = value; }
        }

        private byte[] _snickname = null;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="snickname", DataFormat=DataFormat.Default)]
        public byte[] snickname
        {
            get { return this._snickname; }
            set { this._snickname = value; }
        }

        /// <summary>
        /// Declared long though the name begins with i; a value from 0 to 127 takes one byte after
        /// tag 0x28, and a negative one takes ten.
        /// </summary>
        private long _iCityLvl = default(long);
        [DefaultValue(default(long)), ProtoMember(5, IsRequired=false, Name="iCityLvl", DataFormat=DataFormat.TwosComplement)]
        public long iCityLvl
        {
            get { return this._iCityLvl; }
            set { this._iCityLvl = value; }
        }

        private long _iUserLvl = default(long);
        [DefaultValue(default(long)), ProtoMember(6, IsRequired=false, Name="iUserLvl", DataFormat=DataFormat.TwosComplement)]
        public long iUserLvl
        {
            get { return this._iUserLvl; }
            set { this._iUserLvl = value; }
        }

        private long _iIcon = default(long);
        [DefaultValue(default(long)), ProtoMember(7, IsRequired=false, Name="iIcon", DataFormat=DataFormat.TwosComplement)]
        public long iIcon
        {
            get { return this._iIcon; }
            set { this._iIcon = value; }
        }

        private byte[] _sSign = null;
        [DefaultValue(null), ProtoMember(8, IsRequired=false, Name="sSign", DataFormat=DataFormat.Default)]
        public byte[] sSign
        {
            get { return this._sSign; }
            set { this._sSign = value; }
        }

        /// <summary>
        /// iFightRank and the following fields up to iDeadNum are optional longs under the same
        /// rules: zero is omitted and reads back as 0, so a rank or count of 0 cannot be told apart
        /// from a missing one.
        /// </summary>
        private long _iFightRank = default(long);
        [DefaultValue(default(long)), ProtoMember(9, IsRequired=false, Name="iFightRank", DataFormat=DataFormat.TwosComplement)]
        public long iFightRank
        {
            get { return this._iFightRank; }
            set { this._iFightRank = value; }
        }

        private long _iFightNum = default(long);
        [DefaultValue(default(long)), ProtoMember(10, IsRequired=false, Name="iFightNum", DataFormat=DataFormat.TwosComplement)]
        public long iFightNum
        {
            get { return this._iFightNum; }
            set { this._iFightNum = value; }
        }

        private long _iAllianceJob = default(long);
        [DefaultValue(default(long)), ProtoMember(11, IsRequired=false, Name="iAllianceJob", DataFormat=DataFormat.TwosComplement)]
        public long iAllianceJob
        {
            get { return this._iAllianceJob; }
            set { this._iAllianceJob = value; }
        }

        /// <summary>
        /// A count of 1000 encodes as tag 0x60 followed by the varint bytes 0xE8 0x07.
        /// </summary>
        private long _iKillNum = default(long);
        [DefaultValue(default(long)), ProtoMember(12, IsRequired=false, Name="iKillNum", DataFormat=DataFormat.TwosComplement)]
        public long iKillNum
        {
            get { return this._iKillNum; }
            set { this._iKillNum = value; }
        }

        private long _iDeadNum = default(long);
        [DefaultValue(default(long)), ProtoMember(13, IsRequired=false, Name="iDeadNum", DataFormat=DataFormat.TwosComplement)]
        public long iDeadNum
        {
            get { return this._iDeadNum; }
            set { this._iDeadNum = value; }
        }

        /// <summary>
        /// Repeated field 14, created with the object and without a setter; protobuf-net adds
        /// decoded items to it, so merging into an existing instance appends to what is already
        /// there. Each element begins with tag byte 0x72.
        /// </summary>
        private readonly List<CheckPlayerResourceInfo> _list = new List<CheckPlayerResourceInfo>();
        [ProtoMember(14, Name="list", DataFormat=DataFormat.Default)]
        public List<CheckPlayerResourceInfo> list
        {
            get { return this._list; }
        }

        /// <summary>
        /// Field 15 follows the same rules, with each PlayerArmyProperty under tag 0x7A; field
        /// numbers above 15 would need two-byte tags.
        /// </summary>
        private readonly List<PlayerArmyProperty> _armys = new List<PlayerArmyProperty>();
        [ProtoMember(15, Name="armys", DataFormat=DataFormat.Default)]
        public List<PlayerArmyProperty> armys
        {
            get { return this._armys; }
        }

        /// <summary>
        /// Holds fields this contract does not declare, so decoding and re-encoding a reply keeps
        /// them; the store is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

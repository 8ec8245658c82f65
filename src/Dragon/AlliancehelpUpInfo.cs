/*
 * Holds eight optional integers under protobuf tags 1 to 8: type, cell_id and target_id, four time
 * values (lastTime, startTime, needtime and endtime) and queuestatus. Each is written as a
 * two's-complement varint, and only when it is non-zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AlliancehelpUpInfo, as AllianceDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AlliancehelpUpInfo")]
    public partial class AlliancehelpUpInfo : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// Zero is the default for every field here, so a decoded zero cannot be told apart from a
        /// field that was never sent.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _cell_id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="cell_id", DataFormat=DataFormat.TwosComplement)]
        public int cell_id
        {
            get { return this._cell_id; }
            set { this._cell_id = value; }
        }

        private int _target_id = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="target_id", DataFormat=DataFormat.TwosComplement)]
        public int target_id
        {
            get { return this._target_id; }
            set { this._target_id = value; }
        }

        private int _lastTime = default(int);
        /// <summary>
        /// The time fields are 32-bit ints with no unit given in the code, and this class enforces
        /// no relation between lastTime, startTime, needtime and endtime.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="lastTime", DataFormat=DataFormat.TwosComplement)]
        public int lastTime
        {
            get { return this._lastTime; }
            set { this._lastTime = value; }
        }

        private int _startTime = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="startTime", DataFormat=DataFormat.TwosComplement)]
        public int startTime
        {
            get { return this._startTime; }
            set { this._startTime = value; }
        }

        private int _needtime = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        private int _queuestatus = default(int);
        /// <summary>
        /// queuestatus accepts any integer, including negatives, and a negative value costs ten
        /// bytes on the wire.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="queuestatus", DataFormat=DataFormat.TwosComplement)]
        public int queuestatus
        {
            get { return this._queuestatus; }
            set { this._queuestatus = value; }
        }

        private int _endtime = default(int);
        /// <summary>
        /// endtime is stored as sent and is not derived here from startTime and needtime, so
        /// changing one does not update the others.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

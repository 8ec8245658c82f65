/*
 * Holds a required result, then techID, cost, battle, oper, last_time, begintime, endtime and
 * needtime under tags 2 to 9. Its numbering differs from UserBuildTechUpgradeRes, where endtime is
 * tag 9 and begintime tag 10, while here begintime is 7 and endtime 8, so the two classes cannot
 * share field numbers or a reader. Omitted ints read back as 0 and an omitted cost as null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserBuildTechUpgradeSpeedRes, as TechnologyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserBuildTechUpgradeSpeedRes")]
    public partial class UserBuildTechUpgradeSpeedRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired means tag 1 is always emitted, even at its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _techID = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="techID", DataFormat=DataFormat.TwosComplement)]
        public int techID
        {
            get { return this._techID; }
            set { this._techID = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// Null when no cost came with the reply.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private int _oper = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }

        private int _last_time = default(int);
        /// <summary>
        /// Among the tech messages shown, last_time appears only here; as with the other ints, 0 is
        /// not sent and reads back as 0 when absent.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="last_time", DataFormat=DataFormat.TwosComplement)]
        public int last_time
        {
            get { return this._last_time; }
            set { this._last_time = value; }
        }

        private int _begintime = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get { return this._begintime; }
            set { this._begintime = value; }
        }

        private int _endtime = default(int);
        /// <summary>
        /// endtime and needtime are plain 32-bit varints; a negative value is still valid on the
        /// wire but costs ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private int _needtime = default(int);
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Keeps unknown tags so a re-serialize does not drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

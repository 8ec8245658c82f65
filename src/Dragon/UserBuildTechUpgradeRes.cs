/*
 * Holds a required result, optional cost and add ResourceData, and int fields battle, level, exp,
 * techID, oper, endtime, begintime and needtime under tags 1 to 11. The numbering differs from
 * UserBuildTechCompleteRes, where techID is tag 2 and here it is tag 7, so each class must be kept
 * in step with its own peer definition rather than copied from the other. Every optional field
 * reads back as 0 or null when its tag is absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserBuildTechUpgradeRes, as TechnologyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserBuildTechUpgradeRes")]
    public partial class UserBuildTechUpgradeRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Always serialized because IsRequired is true.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private ResourceData _cost;
        /// <summary>
        /// cost and add are separate sub-messages; either stays null when its own tag is missing,
        /// so each needs its own check.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private ResourceData _add;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private int _level = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        private int _exp = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }

        private int _techID = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="techID", DataFormat=DataFormat.TwosComplement)]
        public int techID
        {
            get { return this._techID; }
            set { this._techID = value; }
        }

        private int _oper = default(int);
        /// <summary>
        /// oper is sent as a varint and reads back as 0 when absent; 0 itself is never written.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="oper", DataFormat=DataFormat.TwosComplement)]
        public int oper
        {
            get { return this._oper; }
            set { this._oper = value; }
        }

        private int _endtime = default(int);
        /// <summary>
        /// endtime, begintime and needtime are 32-bit ints, so their values must fit the Int32
        /// range; a missing one reads as 0.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(9, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private int _begintime = default(int);
        /// <summary>
        /// Declared after endtime but numbered tag 10; protobuf-net matches by tag, so moving the
        /// property changes nothing on the wire while changing the number does.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(10, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get { return this._begintime; }
            set { this._begintime = value; }
        }

        private int _needtime = default(int);
        [DefaultValue(default(int)), ProtoMember(11, IsRequired=false, Name="needtime", DataFormat=DataFormat.TwosComplement)]
        public int needtime
        {
            get { return this._needtime; }
            set { this._needtime = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Stores unknown tags so they are written back out when this object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

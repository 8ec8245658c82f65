/*
 * Bundles what the reply returns for one activity. It holds a required result, the id, two lists
 * of ActivityTarget entries, and ints for endtime, score and status. It also holds a list of
 * ActivityRank entries, an optional alliance_self entry and two double scores. protobuf-net maps
 * each property to its tag, and tags 1 to 11 fix the wire layout, so renumbering breaks decoding
 * against the other side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityInfoRes, as SixdayDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityInfoRes")]
    public partial class ActivityInfoRes : IExtensible
    {
        /// <summary>
        /// Declared without a default, this is always emitted when writing because IsRequired is
        /// set.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A value of 0 is omitted when serializing and reads back as 0 when absent. The same holds
        /// for every int here with DefaultValue 0.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// usertarget and alliancetarget are separate tags (3 and 4) with the same element type.
        /// Entries are appended in wire order, and neither list is ever null.
        /// </summary>
        private readonly List<ActivityTarget> _usertarget = new List<ActivityTarget>();
        [ProtoMember(3, Name="usertarget", DataFormat=DataFormat.Default)]
        public List<ActivityTarget> usertarget
        {
            get { return this._usertarget; }
        }

        private readonly List<ActivityTarget> _alliancetarget = new List<ActivityTarget>();
        [ProtoMember(4, Name="alliancetarget", DataFormat=DataFormat.Default)]
        public List<ActivityTarget> alliancetarget
        {
            get { return this._alliancetarget; }
        }

        /// <summary>
        /// TwosComplement means a plain varint. Non-negative values encode compactly, while a
        /// negative int takes ten bytes on the wire.
        /// </summary>
        private int _endtime = default(int);
        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="endtime", DataFormat=DataFormat.TwosComplement)]
        public int endtime
        {
            get { return this._endtime; }
            set { this._endtime = value; }
        }

        private int _score = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get { return this._score; }
            set { this._score = value; }
        }

        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Tag 8 is filled by appending, and the list is empty rather than null when no ranks
        /// arrive.
        /// </summary>
        private readonly List<ActivityRank> _ranks = new List<ActivityRank>();
        [ProtoMember(8, Name="ranks", DataFormat=DataFormat.Default)]
        public List<ActivityRank> ranks
        {
            get { return this._ranks; }
        }

        /// <summary>
        /// This stays null unless tag 9 is present.
        /// </summary>
        private ActivityRank _alliance_self;
        [DefaultValue(null), ProtoMember(9, IsRequired=false, Name="alliance_self", DataFormat=DataFormat.Default)]
        public ActivityRank alliance_self
        {
            get { return this._alliance_self; }
            set { this._alliance_self = value; }
        }

        /// <summary>
        /// FixedSize writes the double as eight raw bytes. The value 0.0 is the default and is not
        /// sent.
        /// </summary>
        private double _selfscore = default(double);
        [DefaultValue(default(double)), ProtoMember(10, IsRequired=false, Name="selfscore", DataFormat=DataFormat.FixedSize)]
        public double selfscore
        {
            get { return this._selfscore; }
            set { this._selfscore = value; }
        }

        private double _alliscore = default(double);
        [DefaultValue(default(double)), ProtoMember(11, IsRequired=false, Name="alliscore", DataFormat=DataFormat.FixedSize)]
        public double alliscore
        {
            get { return this._alliscore; }
            set { this._alliscore = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

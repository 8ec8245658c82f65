/*
 * Returns an optional result and a list of ActivityRank rows under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityRankRes, as AllianceSundayRankView reads it: the alliances ranked by their Sunday points.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityRankRes")]
    public partial class ActivityRankRes : IExtensible
    {
        /// <summary>
        /// This is optional with a default of null and is not written when null. A reply may
        /// therefore hold ranks without a result.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The list is readonly and never null. Each decoded row is appended, so the order follows
        /// the wire.
        /// </summary>
        private readonly List<ActivityRank> _ranks = new List<ActivityRank>();
        [ProtoMember(2, Name="ranks", DataFormat=DataFormat.Default)]
        public List<ActivityRank> ranks
        {
            get { return this._ranks; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

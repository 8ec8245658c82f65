/*
 * Pairs a required result with a ranked list and the caller's own ActivityRank entry. Each is a
 * tagged protobuf-net member, and the ActivityRank entries are nested messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityCrossRankRes, as ClientReceiver.ActivitiesAndLegions.cs and PVPSelfRankView use it: the lords ranked and the player's own rank.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityCrossRankRes")]
    public partial class ActivityCrossRankRes : IExtensible
    {
        /// <summary>
        /// IsRequired makes protobuf-net write this member without first comparing it to a default.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The list is never null. Deserializing adds entries in the order they arrive, and a reply
        /// with no tag 2 leaves it empty.
        /// </summary>
        private readonly List<ActivityRank> _ranks = new List<ActivityRank>();
        [ProtoMember(2, Name="ranks", DataFormat=DataFormat.Default)]
        public List<ActivityRank> ranks
        {
            get { return this._ranks; }
        }

        /// <summary>
        /// This stays null when the reply carries no tag 3, so readers must check it before use.
        /// </summary>
        private ActivityRank _self = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="self", DataFormat=DataFormat.Default)]
        public ActivityRank self
        {
            get { return this._self; }
            set { this._self = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries a result and a list of ActivityRank entries as a protobuf-net contract. The serializer
 * matches fields by tag number, so tags 1 and 2 must stay fixed for both sides to agree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityCrossHistoryRankRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityCrossHistoryRankRes")]
    public partial class ActivityCrossHistoryRankRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The list is getter-only and readonly, so it is never null. Deserializing appends each
        /// incoming entry in the order it arrives.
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

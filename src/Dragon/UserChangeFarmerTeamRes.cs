/*
 * Carries a required result and a repeated list of FarmerTeamInfo under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserChangeFarmerTeamRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserChangeFarmerTeamRes")]
    public partial class UserChangeFarmerTeamRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// IsRequired keeps tag 1 on the wire even at its default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<FarmerTeamInfo> _list = new List<FarmerTeamInfo>();
        /// <summary>
        /// The list is read-only and created up front, so protobuf-net appends incoming entries to
        /// it; it is empty, never null, when no entries arrive.
        /// </summary>
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<FarmerTeamInfo> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

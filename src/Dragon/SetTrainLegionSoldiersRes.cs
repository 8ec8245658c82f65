/*
 * Brings back the server's outcome for a soldier assignment together with a repeated list of
 * Soldier entries in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message SetTrainLegionSoldiersRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SetTrainLegionSoldiersRes")]
    public partial class SetTrainLegionSoldiersRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Never null. On deserialization protobuf-net appends each received entry to this existing
        /// list, so reading into an already filled object adds to its entries instead of replacing
        /// them.
        /// </summary>
        private readonly List<Soldier> _change = new List<Soldier>();
        [ProtoMember(2, Name="change", DataFormat=DataFormat.Default)]
        public List<Soldier> change
        {
            get { return this._change; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

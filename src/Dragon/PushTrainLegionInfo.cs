/*
 * Sends a required Result with a repeated list of LegionInfo entries as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message PushTrainLegionInfo, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="PushTrainLegionInfo")]
    public partial class PushTrainLegionInfo : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Tag 1 has no DefaultValue and is marked required, so it is always written.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Created empty with the object and read-only; decoding appends each tag-2 entry in wire
        /// order, and an empty list writes no bytes.
        /// </summary>
        private readonly List<LegionInfo> _legionInfo = new List<LegionInfo>();
        [ProtoMember(2, Name="legionInfo", DataFormat=DataFormat.Default)]
        public List<LegionInfo> legionInfo
        {
            get { return this._legionInfo; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Returns a required result and two optional ints, taskID and activityID, as tags 1 to 3 of a
 * protobuf-net contract.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityMainShowRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityMainShowRes")]
    public partial class ActivityMainShowRes : IExtensible
    {
        /// <summary>
        /// Tag 1 is marked required and is written without a default-value check.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A taskID of 0 is never written and reads back as 0, so 0 also stands for "not sent".
        /// </summary>
        private int _taskID = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="taskID", DataFormat=DataFormat.TwosComplement)]
        public int taskID
        {
            get { return this._taskID; }
            set { this._taskID = value; }
        }

        /// <summary>
        /// The same rule as taskID applies: tag 3 is omitted when activityID is 0.
        /// </summary>
        private int _activityID = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="activityID", DataFormat=DataFormat.TwosComplement)]
        public int activityID
        {
            get { return this._activityID; }
            set { this._activityID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

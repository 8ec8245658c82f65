/*
 * Holds a score and four repeated lists of Task and TaskScore entries under tags 1 to 5. Each list
 * is created with the object and has no setter, so protobuf-net fills it by adding items, and
 * callers change it only through list calls such as Add or Clear. An empty list writes nothing, so
 * to a reader an empty list and an absent field look the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message TaskListRes, as TaskDataBase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TaskListRes")]
    public partial class TaskListRes : IExtensible
    {
        private int _task_score = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="task_score", DataFormat=DataFormat.TwosComplement)]
        public int task_score
        {
            get { return this._task_score; }
            set { this._task_score = value; }
        }

        /// <summary>
        /// Deserializing into an instance that already holds items appends to them rather than
        /// replacing them, so a reused object needs clearing first.
        /// </summary>
        private readonly List<Task> _main_task = new List<Task>();
        [ProtoMember(2, Name="main_task", DataFormat=DataFormat.Default)]
        public List<Task> main_task
        {
            get { return this._main_task; }
        }

        private readonly List<Task> _daily = new List<Task>();
        [ProtoMember(3, Name="daily", DataFormat=DataFormat.Default)]
        public List<Task> daily
        {
            get { return this._daily; }
        }

        private readonly List<Task> _achievement = new List<Task>();
        [ProtoMember(4, Name="achievement", DataFormat=DataFormat.Default)]
        public List<Task> achievement
        {
            get { return this._achievement; }
        }

        private readonly List<TaskScore> _daily_score_status = new List<TaskScore>();
        [ProtoMember(5, Name="daily_score_status", DataFormat=DataFormat.Default)]
        public List<TaskScore> daily_score_status
        {
            get { return this._daily_score_status; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

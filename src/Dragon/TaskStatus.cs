/*
 * Holds a score and three Task lists, main_task, daily and achieve, under tags 1 to 4. It has no
 * score-status list, and its fourth field is named achieve. The lists are fixed references that
 * deserialization fills by appending, and the score is skipped on the wire while it is zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TaskStatus, as TaskDataBase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TaskStatus")]
    public partial class TaskStatus : IExtensible
    {
        private int _score = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get { return this._score; }
            set { this._score = value; }
        }

        /// <summary>
        /// Items under repeated tag 2 keep the order they were added in. Each Task goes out as its
        /// own length-prefixed entry.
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

        private readonly List<Task> _achieve = new List<Task>();
        [ProtoMember(4, Name="achieve", DataFormat=DataFormat.Default)]
        public List<Task> achieve
        {
            get { return this._achieve; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds decoded activity task state: six plain integers and two repeated lists of nested messages,
 * each bound to a fixed protobuf field number. protobuf-net fills the members by tag on decode,
 * and any field missing from the data keeps its default, which is zero or an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ActivityTaskRes, as ClientReceiver.ActivitiesAndLegions.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityTaskRes")]
    public partial class ActivityTaskRes : IExtensible
    {
        private int _aSorce = default(int);
        /// <summary>
        /// Field numbers, not property names or Name strings, identify members on the wire, so
        /// renumbering a member breaks decoding of data from the other end. Zero is skipped when
        /// writing because it equals DefaultValue.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="aSorce", DataFormat=DataFormat.TwosComplement)]
        public int aSorce
        {
            get { return this._aSorce; }
            set { this._aSorce = value; }
        }

        private int _buyNum = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="buyNum", DataFormat=DataFormat.TwosComplement)]
        public int buyNum
        {
            get { return this._buyNum; }
            set { this._buyNum = value; }
        }

        private int _num = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }

        /// <summary>
        /// Readonly and getter-only, so protobuf-net adds decoded items to this existing list
        /// instead of replacing it; merging into an instance that already holds items appends to
        /// them.
        /// </summary>
        private readonly List<ActivityTaskList> _id_list = new List<ActivityTaskList>();
        [ProtoMember(4, Name="id_list", DataFormat=DataFormat.Default)]
        public List<ActivityTaskList> id_list
        {
            get { return this._id_list; }
        }

        /// <summary>
        /// Uses the same repeated pattern as id_list. An empty list writes nothing and decodes back
        /// as empty, never null.
        /// </summary>
        private readonly List<ActivityAward> _receiveAward = new List<ActivityAward>();
        [ProtoMember(5, Name="receiveAward", DataFormat=DataFormat.Default)]
        public List<ActivityAward> receiveAward
        {
            get { return this._receiveAward; }
        }

        private int _status = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private int _taskid = default(int);
        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="taskid", DataFormat=DataFormat.TwosComplement)]
        public int taskid
        {
            get { return this._taskid; }
            set { this._taskid = value; }
        }

        private int _openstatus = default(int);
        [DefaultValue(default(int)), ProtoMember(8, IsRequired=false, Name="openstatus", DataFormat=DataFormat.TwosComplement)]
        public int openstatus
        {
            get { return this._openstatus; }
            set { this._openstatus = value; }
        }

        /// <summary>
        /// protobuf-net creates this only when it calls with createIfMissing true. It holds fields
        /// with unknown tags so they are written back when the message is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

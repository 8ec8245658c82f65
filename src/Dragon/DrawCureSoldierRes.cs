/*
 * Reads a reply with a required result, a repeated Soldier list, an optional HospitalStatus and an
 * optional int, all decoded by protobuf-net into the members below.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to DrawCureSoldier (1904): the soldiers the hospital has healed, handed back.
    /// </summary>
    [Serializable, ProtoContract(Name="DrawCureSoldierRes")]
    public partial class DrawCureSoldierRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Readonly and never null: protobuf-net adds each decoded Soldier, one per occurrence of
        /// field 2, to this existing list, so a reply without soldiers leaves it empty rather than
        /// null.
        /// </summary>
        private readonly List<Soldier> _soldiers = new List<Soldier>();
        [ProtoMember(2, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<Soldier> soldiers
        {
            get { return this._soldiers; }
        }

        private HospitalStatus _status;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public HospitalStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private int _battle = default(int);
        /// <summary>
        /// battle is a plain varint; 0 is not written, and a negative value would take ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

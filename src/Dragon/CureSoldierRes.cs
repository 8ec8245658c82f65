/*
 * Defines a protobuf-net reply with a required result, a single Soldier, a nested HospitalStatus,
 * an integer battle value and a ResourceData cost, under tags 1 to 5. It carries one Soldier where
 * the all-soldiers reply carries a list under the same tag number, so the two messages are not
 * interchangeable on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to CureSoldier (1902): the soldiers healed at once, what they cost, the hospital's state and the new battle power.
    /// </summary>
    [Serializable, ProtoContract(Name="CureSoldierRes")]
    public partial class CureSoldierRes : IExtensible
    {
        /// <summary>
        /// Required, so it is written even when it holds its default value.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Optional; when tag 2 is absent it decodes as null, so readers must check for null before
        /// they touch it.
        /// </summary>
        private Soldier _soldier;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="soldier", DataFormat=DataFormat.Default)]
        public Soldier soldier
        {
            get { return this._soldier; }
            set { this._soldier = value; }
        }

        /// <summary>
        /// Null when absent; nothing here fills it in from other fields.
        /// </summary>
        private HospitalStatus _status;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="status", DataFormat=DataFormat.Default)]
        public HospitalStatus status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Omitted when zero, so a zero battle value reads back the same as one that was never
        /// sent.
        /// </summary>
        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }

        /// <summary>
        /// Null unless it is set or decoded; there is no initializer, and DefaultValue(null) keeps
        /// a null cost off the wire.
        /// </summary>
        private ResourceData _cost;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * A reply made of a Result, a ResourceData cost, an int forging value and a repeated PBEquipment
 * list at tags 1 to 4. Its Result is optional, not required, so a missing one leaves it null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to LuckyDrawReq (a blacksmith box opened), as ClientReceiver.Smith.cs reads it: the
    /// diamonds paid, the forging value the box gives and the equipment drawn.
    /// </summary>
    [Serializable, ProtoContract(Name="LuckyDrawRes")]
    public partial class LuckyDrawRes : IExtensible
    {
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Null when the reply has no cost, so a reader checks it before use.
        /// </summary>
        private ResourceData _cost = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost
        {
            get { return this._cost; }
            set { this._cost = value; }
        }

        /// <summary>
        /// Zero is omitted on write, so a draw with no forging value and one that simply left the
        /// field out read the same.
        /// </summary>
        private int _forging = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="forging", DataFormat=DataFormat.TwosComplement)]
        public int forging
        {
            get { return this._forging; }
            set { this._forging = value; }
        }

        /// <summary>
        /// Never null; decoding appends each item, so the list is empty rather than null when no
        /// equipment came back.
        /// </summary>
        private readonly List<PBEquipment> _equipment = new List<PBEquipment>();
        [ProtoMember(4, Name="equipment", DataFormat=DataFormat.Default)]
        public List<PBEquipment> equipment
        {
            get { return this._equipment; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

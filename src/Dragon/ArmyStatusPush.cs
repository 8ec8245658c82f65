/*
 * A wire message carrying a Result, a repeated list of Soldier entries, an optional battle number
 * and an optional BoltStatus. It is read and written through protobuf-net attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    [Serializable, ProtoContract(Name="ArmyStatusPush")]
    public class ArmyStatusPush : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }
    
        /// <summary>
        /// Get-only list created with the object: it is never null, is filled by Add during
        /// deserialization, and stays empty when no soldiers were sent.
        /// </summary>
        private readonly List<Soldier> _soldiers = new List<Soldier>();
        [ProtoMember(2, Name="soldiers", DataFormat=DataFormat.Default)]
        public List<Soldier> soldiers
        {
            get { return this._soldiers; }
        }
    
        /// <summary>
        /// 0 is both the default and the value seen when the field is missing.
        /// </summary>
        private int _battle = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="battle", DataFormat=DataFormat.TwosComplement)]
        public int battle
        {
            get { return this._battle; }
            set { this._battle = value; }
        }
    
        /// <summary>
        /// Stays null unless the sender included field 4.
        /// </summary>
        private BoltStatus _bolt;
        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="bolt", DataFormat=DataFormat.Default)]
        public BoltStatus bolt
        {
            get { return this._bolt; }
            set { this._bolt = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}

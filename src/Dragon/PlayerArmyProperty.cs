/*
 * Holds three floats, atkrate, defrate and hprate, and a job int as a protobuf-net message; every
 * field is optional and skipped at its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message PlayerArmyProperty, as PlayerNumerical.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayerArmyProperty")]
    public partial class PlayerArmyProperty : IExtensible
    {
        /// <summary>
        /// FixedSize writes the float as four raw bytes rather than a varint; 0.0 matches
        /// DefaultValue and is not sent.
        /// </summary>
        private float _atkrate = default(float);
        [DefaultValue(default(float)), ProtoMember(1, IsRequired=false, Name="atkrate", DataFormat=DataFormat.FixedSize)]
        public float atkrate
        {
            get { return this._atkrate; }
            set { this._atkrate = value; }
        }

        /// <summary>
        /// The comparison with the default is exact, so only a true 0.0 is skipped; any tiny
        /// nonzero rate is still written in full.
        /// </summary>
        private float _defrate = default(float);
        [DefaultValue(default(float)), ProtoMember(2, IsRequired=false, Name="defrate", DataFormat=DataFormat.FixedSize)]
        public float defrate
        {
            get { return this._defrate; }
            set { this._defrate = value; }
        }

        private float _hprate = default(float);
        [DefaultValue(default(float)), ProtoMember(3, IsRequired=false, Name="hprate", DataFormat=DataFormat.FixedSize)]
        public float hprate
        {
            get { return this._hprate; }
            set { this._hprate = value; }
        }

        /// <summary>
        /// job is a plain int varint under tag 4, not a float like the three rates before it.
        /// </summary>
        private int _job = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement)]
        public int job
        {
            get { return this._job; }
            set { this._job = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

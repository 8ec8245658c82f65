/*
 * A single-int message used as an element of HospitalDead's list, holding the dead value under tag
 * 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message HospitalDeadSoldier, as HospitalInfoData.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="HospitalDeadSoldier")]
    public partial class HospitalDeadSoldier : IExtensible
    {
        /// <summary>
        /// Zero is the default and is omitted, so an entry with zero dead encodes as an empty
        /// nested message.
        /// </summary>
        private int _dead = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="dead", DataFormat=DataFormat.TwosComplement)]
        public int dead
        {
            get { return this._dead; }
            set { this._dead = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

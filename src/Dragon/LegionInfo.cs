/*
 * Carries a single soldier limit as an optional int at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message LegionInfo, as ArmyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="LegionInfo")]
    public partial class LegionInfo : IExtensible
    {
        /// <summary>
        /// Zero is the default and isn't written, so a limit of zero arrives as an absent field and
        /// reads back as zero.
        /// </summary>
        private int _soldierMaxLimit = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="soldierMaxLimit", DataFormat=DataFormat.TwosComplement)]
        public int soldierMaxLimit
        {
            get { return this._soldierMaxLimit; }
            set { this._soldierMaxLimit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Pairs an army id with an army type as two varint fields, tags 1 and 2. Each is left off the wire
 * while zero, so a reader sees zero for either field when it is missing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message TechInfo, as ArmyDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TechInfo")]
    public partial class TechInfo : IExtensible
    {
        /// <summary>
        /// Ids below 128 take one byte. A negative id takes ten bytes, because TwosComplement
        /// writes an int sign-extended to 64 bits.
        /// </summary>
        private int _armyID = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="armyID", DataFormat=DataFormat.TwosComplement)]
        public int armyID
        {
            get { return this._armyID; }
            set { this._armyID = value; }
        }

        private int _armyType = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="armyType", DataFormat=DataFormat.TwosComplement)]
        public int armyType
        {
            get { return this._armyType; }
            set { this._armyType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

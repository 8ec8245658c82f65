/*
 * Pairs an eqconfigid with a buytimes count as two optional int varints in a protobuf-net message,
 * each left out when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message PBSmithyEquipment, as EquipmentDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="PBSmithyEquipment")]
    public partial class PBSmithyEquipment : IExtensible
    {
        private int _eqconfigid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="eqconfigid", DataFormat=DataFormat.TwosComplement)]
        public int eqconfigid
        {
            get { return this._eqconfigid; }
            set { this._eqconfigid = value; }
        }

        /// <summary>
        /// A count of 0 is not sent and the reader gets 0 from the initializer; nothing here checks
        /// the sign of the count.
        /// </summary>
        private int _buytimes = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="buytimes", DataFormat=DataFormat.TwosComplement)]
        public int buytimes
        {
            get { return this._buytimes; }
            set { this._buytimes = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

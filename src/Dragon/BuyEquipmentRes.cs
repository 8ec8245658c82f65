/*
 * Carries five optional protobuf-net fields: a nested Result, eqconfigid, buytimes, forging and a
 * PBEquipment. Result and equipment start null and are left out while null, so a reader must
 * handle either one missing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to BuyEquipmentReq (weapons bought at the blacksmith), as ClientReceiver.Smith.cs
    /// reads it: the forging value paid, the purchases left of that offer and the equipment as it now is.
    /// </summary>
    [Serializable, ProtoContract(Name="BuyEquipmentRes")]
    public partial class BuyEquipmentRes : IExtensible
    {
        /// <summary>
        /// Optional here, unlike the required result in the other replies, so a reply may arrive
        /// with no Result at all.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _eqconfigid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="eqconfigid", DataFormat=DataFormat.TwosComplement)]
        public int eqconfigid
        {
            get { return this._eqconfigid; }
            set { this._eqconfigid = value; }
        }

        /// <summary>
        /// A count of 0 matches the default and is not sent, so a zero count and a missing one read
        /// back alike.
        /// </summary>
        private int _buytimes = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="buytimes", DataFormat=DataFormat.TwosComplement)]
        public int buytimes
        {
            get { return this._buytimes; }
            set { this._buytimes = value; }
        }

        private int _forging = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="forging", DataFormat=DataFormat.TwosComplement)]
        public int forging
        {
            get { return this._forging; }
            set { this._forging = value; }
        }

        /// <summary>
        /// Nested message; it decodes as null when field 5 is absent.
        /// </summary>
        private PBEquipment _equipment = null;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="equipment", DataFormat=DataFormat.Default)]
        public PBEquipment equipment
        {
            get { return this._equipment; }
            set { this._equipment = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries two optional ints, eqconfigId and type, which protobuf-net sends as fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message BuyEquipmentReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BuyEquipmentReq")]
    public partial class BuyEquipmentReq : IExtensible
    {
        /// <summary>
        /// The reply spells this field eqconfigid; only the field number counts on the wire, so the
        /// differing names do not affect decoding.
        /// </summary>
        private int _eqconfigId = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="eqconfigId", DataFormat=DataFormat.TwosComplement)]
        public int eqconfigId
        {
            get { return this._eqconfigId; }
            set { this._eqconfigId = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

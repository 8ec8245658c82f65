/*
 * Asks to send resources to the uid in tag 1, with four unsigned amounts, coin, wood, stone and
 * steel, in tags 2 to 5. Any amount left at zero is not written, so a request that sets only coin
 * carries just tags 1 and 2 on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message TransportReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TransportReq")]
    public partial class TransportReq : IExtensible
    {
        private long _target_uid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="target_uid", DataFormat=DataFormat.TwosComplement)]
        public long target_uid
        {
            get { return this._target_uid; }
            set { this._target_uid = value; }
        }

        /// <summary>
        /// Being uint, the amount cannot be negative. A value of 3,000,000,000 fits here though it
        /// would overflow an int, and it needs 32 bits, so it encodes as a five-byte varint.
        /// </summary>
        private uint _coin = default(uint);
        [DefaultValue(default(uint)), ProtoMember(2, IsRequired=false, Name="coin", DataFormat=DataFormat.TwosComplement)]
        public uint coin
        {
            get { return this._coin; }
            set { this._coin = value; }
        }

        private uint _wood = default(uint);
        [DefaultValue(default(uint)), ProtoMember(3, IsRequired=false, Name="wood", DataFormat=DataFormat.TwosComplement)]
        public uint wood
        {
            get { return this._wood; }
            set { this._wood = value; }
        }

        private uint _stone = default(uint);
        [DefaultValue(default(uint)), ProtoMember(4, IsRequired=false, Name="stone", DataFormat=DataFormat.TwosComplement)]
        public uint stone
        {
            get { return this._stone; }
            set { this._stone = value; }
        }

        /// <summary>
        /// The same unsigned range and zero-skipping apply to wood, stone and steel. The class does
        /// not check any of them against a total or limit.
        /// </summary>
        private uint _steel = default(uint);
        [DefaultValue(default(uint)), ProtoMember(5, IsRequired=false, Name="steel", DataFormat=DataFormat.TwosComplement)]
        public uint steel
        {
            get { return this._steel; }
            set { this._steel = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

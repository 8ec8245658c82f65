/*
 * Returns the outcome of a transport as a required Result plus four own_ resource totals in tags 2
 * to 5. The totals are long, so values past int's limit of 2,147,483,647 survive. Each one is
 * omitted while zero, so a reader sees 0 both for an empty stock and for a field that was left
 * out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message TransportRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="TransportRes")]
    public partial class TransportRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// A negative total becomes a ten-byte varint, since TwosComplement encodes it as a
        /// sign-extended 64-bit value. A total of 5,000,000,000 needs 33 bits and takes five bytes.
        /// </summary>
        private long _own_coin = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="own_coin", DataFormat=DataFormat.TwosComplement)]
        public long own_coin
        {
            get { return this._own_coin; }
            set { this._own_coin = value; }
        }

        private long _own_wood = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired=false, Name="own_wood", DataFormat=DataFormat.TwosComplement)]
        public long own_wood
        {
            get { return this._own_wood; }
            set { this._own_wood = value; }
        }

        private long _own_stone = default(long);
        [DefaultValue(default(long)), ProtoMember(4, IsRequired=false, Name="own_stone", DataFormat=DataFormat.TwosComplement)]
        public long own_stone
        {
            get { return this._own_stone; }
            set { this._own_stone = value; }
        }

        private long _own_steel = default(long);
        [DefaultValue(default(long)), ProtoMember(5, IsRequired=false, Name="own_steel", DataFormat=DataFormat.TwosComplement)]
        public long own_steel
        {
            get { return this._own_steel; }
            set { this._own_steel = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

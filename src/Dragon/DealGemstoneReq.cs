/*
 * Defines a protobuf-net request with six optional fields under tags 1 to 6: gemstoneid,
 * equipmentid, opttype, weartype and index as 32-bit integers, and newid as a 64-bit integer.
 * Every field defaults to zero and is left off the wire while it is zero, so a request that means
 * "index 0" or "opttype 0" carries no bytes for that field and relies on the receiver treating
 * "missing" as zero. Fields are independent and are not checked against each other here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message DealGemstoneReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="DealGemstoneReq")]
    public partial class DealGemstoneReq : IExtensible
    {
        private int _gemstoneid = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="gemstoneid", DataFormat=DataFormat.TwosComplement)]
        public int gemstoneid
        {
            get { return this._gemstoneid; }
            set { this._gemstoneid = value; }
        }

        /// <summary>
        /// This is a 32-bit id, while newid is 64-bit; copying between the two must respect that
        /// difference in width.
        /// </summary>
        private int _equipmentid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="equipmentid", DataFormat=DataFormat.TwosComplement)]
        public int equipmentid
        {
            get { return this._equipmentid; }
            set { this._equipmentid = value; }
        }

        /// <summary>
        /// Nothing here limits which values are valid; any int is encoded as it stands.
        /// </summary>
        private int _opttype = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="opttype", DataFormat=DataFormat.TwosComplement)]
        public int opttype
        {
            get { return this._opttype; }
            set { this._opttype = value; }
        }

        private int _weartype = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="weartype", DataFormat=DataFormat.TwosComplement)]
        public int weartype
        {
            get { return this._weartype; }
            set { this._weartype = value; }
        }

        /// <summary>
        /// A 64-bit field, so values above int.MaxValue fit here but would overflow if assigned
        /// into the int fields of this message.
        /// </summary>
        private long _newid = default(long);
        [DefaultValue(default(long)), ProtoMember(5, IsRequired=false, Name="newid", DataFormat=DataFormat.TwosComplement)]
        public long newid
        {
            get { return this._newid; }
            set { this._newid = value; }
        }

        /// <summary>
        /// Zero is the default and is not written, so a zero index reaches the receiver only
        /// through the default.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

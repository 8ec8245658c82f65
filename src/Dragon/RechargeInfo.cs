/*
 * Declares a protobuf-net record with one required byte-array productID and eight optional fields.
 * Each optional field carries a DefaultValue attribute that matches its initial value.
 * protobuf-net therefore skips any field still at its default when writing, and leaves it at that
 * default when the field is absent on reading. As a result, a receiver cannot tell a status of 0
 * from an omitted status.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RechargeInfo")]
    public class RechargeInfo : global::ProtoBuf.IExtensible
    {
        public RechargeInfo() {}

        private byte[] _productID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] productID
        {
            get { return _productID; }
            set { _productID = value; }
        }

        private int _status = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _sys_type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sys_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sys_type
        {
            get { return _sys_type; }
            set { _sys_type = value; }
        }

        /// <summary>
        /// Unlike the string fields, this byte array defaults to null, so readers get null rather
        /// than an empty array when tag 4 is missing.
        /// </summary>
        private byte[] _sys_cfgid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sys_cfgid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] sys_cfgid
        {
            get { return _sys_cfgid; }
            set { _sys_cfgid = value; }
        }

        private int _arg = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"arg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arg
        {
            get { return _arg; }
            set { _arg = value; }
        }

        /// <summary>
        /// FixedSize stores the float in four bytes after the key byte 0x35 (tag 6, 32-bit wire
        /// type), whatever its value. A money of 0.0f is skipped entirely because it equals the
        /// default.
        /// </summary>
        private float _money = default(float);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float money
        {
            get { return _money; }
            set { _money = value; }
        }

        private int _money_type = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"money_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int money_type
        {
            get { return _money_type; }
            set { _money_type = value; }
        }

        /// <summary>
        /// Starts as the empty string, so it is not null after construction. An empty moneyCode is
        /// not written at all, and any other value is encoded as UTF-8 with a length prefix.
        /// </summary>
        private string _moneyCode = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"moneyCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string moneyCode
        {
            get { return _moneyCode; }
            set { _moneyCode = value; }
        }

        /// <summary>
        /// Follows the same rule as moneyCode: an empty orderId is omitted when written and comes
        /// back as empty, not null, when read.
        /// </summary>
        private string _orderId = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}

/*
 * Describes a client device to protobuf-net as one message of sixteen optional fields: twelve raw
 * byte arrays and four ints. Every field declares a default, and protobuf-net omits a field whose
 * value equals that default, so a reader sees null or zero for anything the sender left unset.
 * Fields that this contract does not declare are kept in a private extension store and written
 * back out, so a round trip through this class does not drop them.
 */
namespace Dragon
{
    /// <summary>
    /// Serializable lets the type also pass through .NET runtime serialization. The ProtoContract
    /// name only affects schema naming, because the wire carries field numbers rather than names.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HardwareInfo")]
    public class HardwareInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// 客户端版本号
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ClientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] ClientVersion { get; set; }

        /// <summary>
        /// Byte arrays are written as length-delimited fields with no character encoding applied,
        /// so any conversion to or from text happens outside this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"SystemSoftware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] SystemSoftware { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SystemHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] SystemHardware { get; set; }

        /// <summary>
        /// Tags 1 to 15 fit in a single key byte, while LoginChannel at 16 and any later field need
        /// two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"TelecomOper", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] TelecomOper { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Network", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] Network { get; set; }

        /// <summary>
        /// A width of zero equals the declared default and is therefore not written, so on read it
        /// cannot be told apart from a width that was never sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ScreenWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ScreenWidth { get; set; }

        /// <summary>
        /// Field number 7 is this value's wire identity: the property can be renamed without
        /// breaking compatibility, but changing the number breaks exchange with existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ScreenHight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ScreenHight { get; set; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Density", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] Density { get; set; }

        /// <summary>
        /// 注册渠道
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"RegChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int RegChannel { get; set; }

        /// <summary>
        /// 国内uuid
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"UUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] UUID { get; set; }

        /// <summary>
        /// CPU硬件信息
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"CpuHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] CpuHardware { get; set; }

        /// <summary>
        /// 运行内存
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"Memory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Memory { get; set; }

        /// <summary>
        /// GPU渲染器
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"GLRender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] GLRender { get; set; }

        /// <summary>
        /// GPU版本
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"GLVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] GLVersion { get; set; }

        /// <summary>
        /// 设备唯一编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"DeviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] DeviceId { get; set; }

        /// <summary>
        /// 进入游戏渠道
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"LoginChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] LoginChannel { get; set; }
        /// <summary>
        /// The extension store starts null and is created only when protobuf-net asks for it with
        /// createIfMissing set, so a message without undeclared fields allocates nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The explicit interface implementation keeps this hook off the class's public surface;
        /// protobuf-net calls it during reads and writes to reach the extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

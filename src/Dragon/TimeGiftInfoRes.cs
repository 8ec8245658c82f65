using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply to TimeGiftInfoReq: the time-limited gift on offer (GiftConfig id), when its sale starts
    /// and ends (unix seconds), and how many of it are bought of the most allowed.
    /// </summary>
    [Serializable, ProtoContract(Name="TimeGiftInfoRes")]
    public partial class TimeGiftInfoRes : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
        public Result result { get; set; }

        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long id { get; set; }

        [ProtoMember(3, IsRequired = false, Name="startTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int startTime { get; set; }

        [ProtoMember(4, IsRequired = false, Name="endTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int endTime { get; set; }

        [ProtoMember(5, IsRequired = false, Name="curCount", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int curCount { get; set; }

        [ProtoMember(6, IsRequired = false, Name="maxCount", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int maxCount { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Decodes the reply into auto-properties: a required result, an optional ResourceData cost and the
 * ints rtype and num in fields 3 and 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// The answer to FasterBuy (1702): the diamonds paid and how much of the lacking value was bought.
    /// </summary>
    [Serializable, ProtoContract(Name="FasterBuyRes")]
    public partial class FasterBuyRes : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        /// <summary>
        /// cost is null unless field 2 arrives, so read it with a null check.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="cost", DataFormat=DataFormat.Default)]
        public ResourceData cost { get; set; }

        /// <summary>
        /// rtype and num sit at fields 3 and 4 here but at 1 and 3 in FasterBuy, so the two layouts
        /// are not interchangeable.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="rtype", DataFormat=DataFormat.TwosComplement)]
        public int rtype { get; set; }

        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

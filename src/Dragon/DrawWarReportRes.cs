/*
 * Decodes the reply into auto-properties: a required result, the long id in field 2 and a
 * ResourceData in field 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// The answer to DrawWarReport (2526): the report whose reward was claimed and what it gave.
    /// </summary>
    [Serializable, ProtoContract(Name="DrawWarReportRes")]
    public partial class DrawWarReportRes : IExtensible
    {
        /// <summary>
        /// Unlike the other two members, result is written even at its default because IsRequired
        /// is set.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result { get; set; }

        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public long id { get; set; }

        /// <summary>
        /// add stays null when field 3 is absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Reply with an optional status and an optional WishPoorInfo. Unlike most replies here the status
 * is not required, so either one may be null after decoding.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message WishPollFreshRes, the wishing well's state (6008): free and paid wishes made today.
    /// </summary>
    [Serializable, ProtoContract(Name="WishPollFreshRes")]
    public partial class WishPollFreshRes : IExtensible
    {
        private Result _result = null;
        /// <summary>
        /// Optional here: a reply without tag 1 decodes with result null rather than failing.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private WishPoorInfo _info = null;
        /// <summary>
        /// Null when the reply leaves the well's state out.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public WishPoorInfo info
        {
            get { return this._info; }
            set { this._info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

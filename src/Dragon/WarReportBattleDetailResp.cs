/*
 * Reply with a required status at tag 1 and an optional battle detail at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message WarReportBattleDetailResp, as WarinfoProcessView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WarReportBattleDetailResp")]
    public partial class WarReportBattleDetailResp : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Required, so a reply missing tag 1 fails to deserialize.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private WarReportBattleDetail _detail;
        /// <summary>
        /// Null when the reply has no detail, so readers must check it before walking its rounds.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="detail", DataFormat=DataFormat.Default)]
        public WarReportBattleDetail detail
        {
            get { return this._detail; }
            set { this._detail = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Creates the store for unknown tags only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

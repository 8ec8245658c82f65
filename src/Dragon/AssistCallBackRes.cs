/*
 * Decodes a result and a byte-array key, both optional, under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to AssistCallBackReq (CS_ASSIST_CALLBACK): the reinforcement called home (its key), as
    /// EmbassyDatabase.RequestEmbassyInfo takes it when a reinforcement leaves.
    /// </summary>
    [Serializable, ProtoContract(Name="AssistCallBackRes")]
    public partial class AssistCallBackRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// This result is optional with a null default, unlike the required results in the other
        /// replies, so a reply without it decodes with result null.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private byte[] _ekey = null;
        /// <summary>
        /// ekey stays null when absent, so a reader comparing it with a stored key must handle
        /// null.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="ekey", DataFormat=DataFormat.Default)]
        public byte[] ekey
        {
            get { return this._ekey; }
            set { this._ekey = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

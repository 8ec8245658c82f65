/*
 * Search request holding two optional byte arrays, a free input and an allianceid, either of which
 * is left off the wire while null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message SearchAllianceRequest, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SearchAllianceRequest")]
    public partial class SearchAllianceRequest : IExtensible
    {
        /// <summary>
        /// Both fields are raw bytes, so any text must be encoded by the caller before assignment,
        /// and the encoding must match what the receiver expects.
        /// </summary>
        private byte[] _input = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="input", DataFormat=DataFormat.Default)]
        public byte[] input
        {
            get { return this._input; }
            set { this._input = value; }
        }

        private byte[] _allianceid = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="allianceid", DataFormat=DataFormat.Default)]
        public byte[] allianceid
        {
            get { return this._allianceid; }
            set { this._allianceid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

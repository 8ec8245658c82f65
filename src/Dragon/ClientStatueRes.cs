using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message ClientStatueRes, as ClientReceiver.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClientStatueRes")]
    public partial class ClientStatueRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        // One status, the one the request set: the handler passes it to the single-status
        // SetPlayerStates, which also closes AgreementView.
        private ClientStatusInfo _info;
        [ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
        public ClientStatusInfo info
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

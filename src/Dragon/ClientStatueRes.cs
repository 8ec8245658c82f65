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

        private readonly List<ClientStatusInfo> _info = new List<ClientStatusInfo>();
        [ProtoMember(2, Name="info", DataFormat=DataFormat.Default)]
        public List<ClientStatusInfo> info
        {
            get { return this._info; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message QueryNewbidRes (3006), as ClientReceiver.MapServer.cs uses it: the guide step the
    /// server has stored for the player (0 = the guide is done).
    /// </summary>
    [Serializable, ProtoContract(Name="QueryNewbidRes")]
    public partial class QueryNewbidRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private int _nid = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="nid", DataFormat=DataFormat.TwosComplement)]
        public int nid
        {
            get { return this._nid; }
            set { this._nid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

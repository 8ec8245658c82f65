using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message NameResponse (1003), as ClientReceiver.AccountProfile.cs uses it: the outcome of a
    /// NameRequest, with the name and the ready flag it answers (ready 0 = only a check of the name
    /// while it is typed, 1 = the rename itself).
    /// </summary>
    [Serializable, ProtoContract(Name="NameResponse")]
    public partial class NameResponse : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private byte[] _nickname = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname
        {
            get { return this._nickname; }
            set { this._nickname = value; }
        }

        private int _ready = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="ready", DataFormat=DataFormat.TwosComplement)]
        public int ready
        {
            get { return this._ready; }
            set { this._ready = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

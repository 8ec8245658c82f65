using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message AccountStatusRes (2704), as ClientReceiver.AccountProfile.cs uses it: one AccountType per
    /// login type the player's game is bound to or was unbound from.
    /// </summary>
    [Serializable, ProtoContract(Name="AccountStatusRes")]
    public partial class AccountStatusRes : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<AccountType> _infos = new List<AccountType>();
        [ProtoMember(2, Name="infos", DataFormat=DataFormat.Default)]
        public List<AccountType> infos
        {
            get { return this._infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

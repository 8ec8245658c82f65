/*
 * Protobuf reply holding a required result and a repeated list of AccountType entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_Account_Unbind (2703): the result and the account types as they stand after the unbind (as AccountStatusRes).
    /// </summary>
    [Serializable, ProtoContract(Name="AccountUnBindRes")]
    public partial class AccountUnBindRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Marked required, so result is always written, even when it holds its default value.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<AccountType> _infos = new List<AccountType>();
        /// <summary>
        /// Read-only and created with the object, so infos is never null. protobuf-net adds each
        /// decoded entry to this list, and a reply with no entries leaves it empty.
        /// </summary>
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

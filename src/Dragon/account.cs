/*
 * Defines the protobuf-net request and response for an account login. The request marks all three
 * fields required, so account, password and type are written every time. Every response field is
 * optional, so a zero status or type and a null openid are left off the wire and decode back as 0
 * or null.
 */
using System;
using ProtoBuf;

namespace Dragon{
    [ProtoContract(Name = @"AccountLoginRequest")]
    [Serializable]
    public class AccountLoginRequest : IExtensible
    {
        public AccountLoginRequest() {}
        
        private byte[] _account;
        /// <summary>
        /// Raw bytes with no encoding applied here, so sender and receiver must agree on how any
        /// text is turned into bytes. password is handled the same way.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"account", DataFormat = DataFormat.Default)]
        public byte[] account
        {
            get { return _account; }
            set { _account = value; }
        }

        private byte[] _password;
        [ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = DataFormat.Default)]
        public byte[] password
        {
            get { return _password; }
            set { _password = value; }
        }

        private int _type;
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoContract(Name = @"AccountLoginResponse")]
    [Serializable]
    public class AccountLoginResponse : IExtensible
    {
        public AccountLoginResponse() {}
        
        private int _status = default(int);
        /// <summary>
        /// Because 0 is the default and is not sent, a response with status 0 writes nothing for
        /// tag 1. Absent and zero decode identically, so callers cannot use 0 to detect a missing
        /// status.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private byte[] _openid = null;
        [ProtoMember(3, IsRequired = false, Name = @"openid", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] openid
        {
            get { return _openid; }
            set { _openid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

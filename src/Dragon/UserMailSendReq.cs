/*
 * Outgoing request made of an integer SendType, two byte arrays sName and sContent, and a long
 * uid, written as protobuf fields 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserMailSendReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserMailSendReq")]
    public partial class UserMailSendReq : IExtensible
    {
        /// <summary>
        /// A SendType of 0 is omitted on the wire, so it cannot be told apart from an unset
        /// SendType.
        /// </summary>
        private int _SendType = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="SendType", DataFormat=DataFormat.TwosComplement)]
        public int SendType
        {
            get { return this._SendType; }
            set { this._SendType = value; }
        }

        /// <summary>
        /// Byte arrays go out unchanged as length-prefixed bytes. A null array is skipped entirely,
        /// and callers must turn any text into bytes themselves.
        /// </summary>
        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        /// <summary>
        /// sContent follows the same rule as sName. Its length prefix is a varint, so content of up
        /// to 127 bytes costs one prefix byte and 128 bytes costs two.
        /// </summary>
        private byte[] _sContent = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="sContent", DataFormat=DataFormat.Default)]
        public byte[] sContent
        {
            get { return this._sContent; }
            set { this._sContent = value; }
        }

        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(4, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

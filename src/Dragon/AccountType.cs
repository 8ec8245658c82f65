/*
 * Protobuf message of three optional fields: two varint ints and one bytes field. It arrives as a
 * list element, for example in AccountUnBindRes.infos.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AccountType, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AccountType")]
    public partial class AccountType : IExtensible
    {
        private int _bind = default(int);
        /// <summary>
        /// Zero is the default for both bind and type, so a zero value is left out on write and a
        /// missing field reads back as 0.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="bind", DataFormat=DataFormat.TwosComplement)]
        public int bind
        {
            get { return this._bind; }
            set { this._bind = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private byte[] _openid = null;
        /// <summary>
        /// openid comes as raw bytes and stays null when the sender left it out, so code that reads
        /// it must allow for null.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="openid", DataFormat=DataFormat.Default)]
        public byte[] openid
        {
            get { return this._openid; }
            set { this._openid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

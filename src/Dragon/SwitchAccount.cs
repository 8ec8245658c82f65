/*
 * Sends an openid as raw bytes in field 1 and an int type in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SwitchAccount, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SwitchAccount")]
    public partial class SwitchAccount : IExtensible
    {
        private byte[] _openid = null;
        /// <summary>
        /// Null by default, and then left off the wire. The bytes are sent exactly as given, so any
        /// text must be encoded before it is set.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="openid", DataFormat=DataFormat.Default)]
        public byte[] openid
        {
            get { return this._openid; }
            set { this._openid = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// A type of 0 is not written and reads back as 0.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

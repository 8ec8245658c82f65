/*
 * Protobuf message with two optional fields: toaccount as raw bytes and type as a plain varint
 * int.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message AccountBind, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AccountBind")]
    public partial class AccountBind : IExtensible
    {
        private byte[] _toaccount = null;
        /// <summary>
        /// A null toaccount is skipped on write and reads back as null.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="toaccount", DataFormat=DataFormat.Default)]
        public byte[] toaccount
        {
            get { return this._toaccount; }
            set { this._toaccount = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// TwosComplement is a plain varint, so a negative type costs ten bytes. A type of 0 equals
        /// the default and is not written, so the reader cannot tell 0 from absent.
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

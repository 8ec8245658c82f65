/*
 * Defines a protobuf-net request message with two optional fields: a 64-bit id under tag 1 and a
 * byte array under tag 2. Wire tags, not property names, decide compatibility, so renaming a
 * property is harmless but changing a tag number is not.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message CheckPlayerInfoReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CheckPlayerInfoReq")]
    public partial class CheckPlayerInfoReq : IExtensible
    {
        /// <summary>
        /// Zero is the declared default, so a zero id is left off the wire and the receiver cannot
        /// tell it from an absent one.
        /// </summary>
        private long _llUID = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="llUID", DataFormat=DataFormat.TwosComplement)]
        public long llUID
        {
            get { return this._llUID; }
            set { this._llUID = value; }
        }

        private byte[] _sName = null;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="sName", DataFormat=DataFormat.Default)]
        public byte[] sName
        {
            get { return this._sName; }
            set { this._sName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

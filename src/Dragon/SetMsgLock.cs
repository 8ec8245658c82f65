/*
 * Message carrying a single integer msg_lock in field 1; setting it to 0 leaves the field off the
 * wire, since 0 is its declared default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message SetMsgLock, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="SetMsgLock")]
    public partial class SetMsgLock : IExtensible
    {
        private int _msg_lock = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="msg_lock", DataFormat=DataFormat.TwosComplement)]
        public int msg_lock
        {
            get { return this._msg_lock; }
            set { this._msg_lock = value; }
        }

        /// <summary>
        /// Unrecognized fields read into this object are kept in the lazily created extension and
        /// written back on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Sends one icon number as a protobuf-net message, with an extension store for fields it does not
 * declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ModifyIcon, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ModifyIcon")]
    public partial class ModifyIcon : IExtensible
    {
        private int _iconID = default(int);
        /// <summary>
        /// Optional varint under tag 1; an iconID of 0 matches DefaultValue and is left off the
        /// wire, so the reader gets 0 back from the field's initializer.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="iconID", DataFormat=DataFormat.TwosComplement)]
        public int iconID
        {
            get { return this._iconID; }
            set { this._iconID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

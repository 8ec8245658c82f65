/*
 * Carries an int type, raw message bytes, a 64-bit uid and an int childtype, all optional on the
 * wire under tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UserChat, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserChat")]
    public partial class UserChat : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private byte[] _message = null;
        /// <summary>
        /// message is a byte array, not a string, so any text encoding is the caller's business; a
        /// null array is not written and stays null on read.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="message", DataFormat=DataFormat.Default)]
        public byte[] message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        private long _uid = default(long);
        /// <summary>
        /// uid is a long sent as a varint; 0 equals the default and is omitted, so 0 reads the same
        /// as an absent uid.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(3, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _childtype = default(int);
        /// <summary>
        /// childtype likewise reads back as 0 when tag 4 is missing.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="childtype", DataFormat=DataFormat.TwosComplement)]
        public int childtype
        {
            get { return this._childtype; }
            set { this._childtype = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

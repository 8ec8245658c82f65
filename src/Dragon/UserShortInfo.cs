/*
 * A compact record describing one user: an integer icon, a long uid, raw name bytes and an
 * is_exile flag, under tags 1 to 4. It is a plain data holder with no behaviour. Every member is
 * optional and is omitted at 0, false or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message UserShortInfo, as AllianceNumItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserShortInfo")]
    public partial class UserShortInfo : IExtensible
    {
        private int _icon = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// Raw bytes, not a string. Turning them into text is left to the reader, and a null name
        /// stays null after a round trip.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null), ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Only true is ever written, as 0x20 0x01. false is the default and is omitted.
        /// </summary>
        private bool _is_exile = default(bool);
        [DefaultValue(default(bool)), ProtoMember(4, IsRequired=false, Name="is_exile", DataFormat=DataFormat.Default)]
        public bool is_exile
        {
            get { return this._is_exile; }
            set { this._is_exile = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds one invite user entry: name bytes, a double power, an int header and a long uid at tags 1
 * to 4, each skipped on write when it equals its zero or null default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message InviteUser, as UIAllianceInviteItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="InviteUser")]
    public partial class InviteUser : IExtensible
    {
        /// <summary>
        /// The name arrives as undecoded bytes, and null means it was not sent.
        /// </summary>
        private byte[] _name = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// FixedSize encodes the double as eight bytes; zero is its default and isn't written.
        /// </summary>
        private double _power = default(double);
        [DefaultValue(default(double)), ProtoMember(2, IsRequired=false, Name="power", DataFormat=DataFormat.FixedSize)]
        public double power
        {
            get { return this._power; }
            set { this._power = value; }
        }

        private int _header = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="header", DataFormat=DataFormat.TwosComplement)]
        public int header
        {
            get { return this._header; }
            set { this._header = value; }
        }

        /// <summary>
        /// The uid is the only long here; like the others it is skipped when zero, so a zero uid
        /// can't be told from a missing one.
        /// </summary>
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

/*
 * Defines a protobuf-net message that bundles a byte array, a 64-bit uid, an integer type, a
 * repeated list of BattleSoldier entries and an optional Position, under tags 1 to 5. Scalars and
 * references left at zero or null are not sent, and the list is sent as one entry per element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message CrossGoForBattle, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="CrossGoForBattle")]
    public partial class CrossGoForBattle : IExtensible
    {
        /// <summary>
        /// Null by default and skipped while null; an empty array is a different value from null
        /// and is written as a zero-length field.
        /// </summary>
        private byte[] _mid = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="mid", DataFormat=DataFormat.Default)]
        public byte[] mid
        {
            get { return this._mid; }
            set { this._mid = value; }
        }

        private long _uid = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Has no setter, so callers fill the list in place. protobuf-net also adds decoded entries
        /// to this same instance, which means deserializing into an object that already holds
        /// soldiers appends to them instead of replacing them.
        /// </summary>
        private readonly List<BattleSoldier> _army = new List<BattleSoldier>();
        /// <summary>
        /// No DefaultValue is needed: an empty list writes nothing, and a missing tag 4 leaves the
        /// list empty rather than null.
        /// </summary>
        [ProtoMember(4, Name="army", DataFormat=DataFormat.Default)]
        public List<BattleSoldier> army
        {
            get { return this._army; }
        }

        /// <summary>
        /// Has no initializer, so it stays null unless it is set or tag 5 is present.
        /// </summary>
        private Position _pos;
        [DefaultValue(null), ProtoMember(5, IsRequired=false, Name="pos", DataFormat=DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

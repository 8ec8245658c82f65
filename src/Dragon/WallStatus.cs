/*
 * Wall state as six optional protobuf-net fields at tags 1 to 6: five ints and a burning flag.
 * Every field defaults to zero or false and is left off the wire at that value, so an all-default
 * status serializes to nothing and decodes back to the same all-zero object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message WallStatus, as BuildingDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="WallStatus")]
    public partial class WallStatus : IExtensible
    {
        private int _endBurn = default(int);
        /// <summary>
        /// Zero means both not set and a real zero; the message can't tell them apart.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="endBurn", DataFormat=DataFormat.TwosComplement)]
        public int endBurn
        {
            get { return this._endBurn; }
            set { this._endBurn = value; }
        }

        private int _last = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="last", DataFormat=DataFormat.TwosComplement)]
        public int last
        {
            get { return this._last; }
            set { this._last = value; }
        }

        private int _modifyWall = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="modifyWall", DataFormat=DataFormat.TwosComplement)]
        public int modifyWall
        {
            get { return this._modifyWall; }
            set { this._modifyWall = value; }
        }

        private int _wallValue = default(int);
        /// <summary>
        /// Plain int with no range enforced here; the receiver gets whatever the sender set.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="wallValue", DataFormat=DataFormat.TwosComplement)]
        public int wallValue
        {
            get { return this._wallValue; }
            set { this._wallValue = value; }
        }

        private bool _burning = default(bool);
        /// <summary>
        /// Written as a varint 1 when true; false is omitted.
        /// </summary>
        [DefaultValue(default(bool)), ProtoMember(5, IsRequired=false, Name="burning", DataFormat=DataFormat.Default)]
        public bool burning
        {
            get { return this._burning; }
            set { this._burning = value; }
        }

        private int _perDown = default(int);
        /// <summary>
        /// Signed varint, so a negative value costs ten bytes.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(6, IsRequired=false, Name="perDown", DataFormat=DataFormat.TwosComplement)]
        public int perDown
        {
            get { return this._perDown; }
            set { this._perDown = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

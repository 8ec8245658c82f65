/*
 * Describes one army entry in a battle for protobuf-net: an int type and army_id, two doubles
 * last_num and total_num, and the on_the_wall flag. Every property passes straight through to its
 * field, and BattleRoundInfo holds lists of these for each side.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BattleArmiesInfo, as ArmyItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BattleArmiesInfo")]
    public partial class BattleArmiesInfo : IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private int _army_id = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="army_id", DataFormat=DataFormat.TwosComplement)]
        public int army_id
        {
            get { return this._army_id; }
            set { this._army_id = value; }
        }

        /// <summary>
        /// A FixedSize double is always eight bytes after tag 0x19 (field 3, wire type 1), so
        /// fractional values survive; 0.0 matches the default and is skipped.
        /// </summary>
        private double _last_num = default(double);
        [DefaultValue(default(double)), ProtoMember(3, IsRequired=false, Name="last_num", DataFormat=DataFormat.FixedSize)]
        public double last_num
        {
            get { return this._last_num; }
            set { this._last_num = value; }
        }

        /// <summary>
        /// Field 4, encoded the same way as last_num; the class does not check how the two values
        /// relate.
        /// </summary>
        private double _total_num = default(double);
        [DefaultValue(default(double)), ProtoMember(4, IsRequired=false, Name="total_num", DataFormat=DataFormat.FixedSize)]
        public double total_num
        {
            get { return this._total_num; }
            set { this._total_num = value; }
        }

        /// <summary>
        /// false is the default and is omitted, so only true reaches the wire, as varint 1 under
        /// tag 0x28.
        /// </summary>
        private bool _on_the_wall = default(bool);
        [DefaultValue(default(bool)), ProtoMember(5, IsRequired=false, Name="on_the_wall", DataFormat=DataFormat.Default)]
        public bool on_the_wall
        {
            get { return this._on_the_wall; }
            set { this._on_the_wall = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Groups one battle round for protobuf-net: the attacking and defending BattleArmiesInfo lists as
 * repeated fields 1 and 2, plus a varint round_id at 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message BattleRoundInfo, as WarinfoProcessItem.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BattleRoundInfo")]
    public partial class BattleRoundInfo : IExtensible
    {
        /// <summary>
        /// Read-only and created with the object, so it is never null; protobuf-net fills it by
        /// adding items, and merging into an existing instance appends rather than replaces. An
        /// empty list writes nothing.
        /// </summary>
        private readonly List<BattleArmiesInfo> _atk_armies = new List<BattleArmiesInfo>();
        [ProtoMember(1, Name="atk_armies", DataFormat=DataFormat.Default)]
        public List<BattleArmiesInfo> atk_armies
        {
            get { return this._atk_armies; }
        }

        private readonly List<BattleArmiesInfo> _def_armies = new List<BattleArmiesInfo>();
        [ProtoMember(2, Name="def_armies", DataFormat=DataFormat.Default)]
        public List<BattleArmiesInfo> def_armies
        {
            get { return this._def_armies; }
        }

        /// <summary>
        /// A round_id of 0 is not written and reads back as 0.
        /// </summary>
        private int _round_id = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="round_id", DataFormat=DataFormat.TwosComplement)]
        public int round_id
        {
            get { return this._round_id; }
            set { this._round_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Groups six repeated lists, each read-only and created with the object, which protobuf-net
 * appends into while reading. An absent list arrives empty rather than null, and the order of
 * elements on the wire is kept.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message ResourceData, as PlayerDatabase.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="ResourceData")]
    public partial class ResourceData : IExtensible
    {
        private readonly List<PBEquipment> _equipmentlist = new List<PBEquipment>();
        [ProtoMember(1, Name="equipmentlist", DataFormat=DataFormat.Default)]
        public List<PBEquipment> equipmentlist
        {
            get { return this._equipmentlist; }
        }

        private readonly List<Soldier> _armylist = new List<Soldier>();
        [ProtoMember(2, Name="armylist", DataFormat=DataFormat.Default)]
        public List<Soldier> armylist
        {
            get { return this._armylist; }
        }

        /// <summary>
        /// newequiplist holds a different element type from equipmentlist and uses field 3, so the
        /// two lists are decoded independently.
        /// </summary>
        private readonly List<PBNewEquipment> _newequiplist = new List<PBNewEquipment>();
        [ProtoMember(3, Name="newequiplist", DataFormat=DataFormat.Default)]
        public List<PBNewEquipment> newequiplist
        {
            get { return this._newequiplist; }
        }

        /// <summary>
        /// Each element is written as its own length-prefixed field entry, so a list of 50 items
        /// repeats tag 4 fifty times; an empty list writes nothing.
        /// </summary>
        private readonly List<Item> _items = new List<Item>();
        [ProtoMember(4, Name="items", DataFormat=DataFormat.Default)]
        public List<Item> items
        {
            get { return this._items; }
        }

        private readonly List<Material> _materials = new List<Material>();
        [ProtoMember(5, Name="materials", DataFormat=DataFormat.Default)]
        public List<Material> materials
        {
            get { return this._materials; }
        }

        private readonly List<FinanceInfo> _finance = new List<FinanceInfo>();
        [ProtoMember(6, Name="finance", DataFormat=DataFormat.Default)]
        public List<FinanceInfo> finance
        {
            get { return this._finance; }
        }

        /// <summary>
        /// Unknown fields are kept here and survive a read-then-write round trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

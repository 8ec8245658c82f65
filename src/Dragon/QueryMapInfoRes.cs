/*
 * Bundles a map view: a required result, an optional center position and eleven repeated lists of
 * map objects. The lists are created with the object and have no setters, so protobuf-net fills
 * them in place by appending one element per entry read, and callers read or add to them rather
 * than replace them. An absent list therefore shows up as empty, never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message QueryMapInfoRes, as ClientReceiver.MapServer.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryMapInfoRes")]
    public partial class QueryMapInfoRes : IExtensible
    {
        /// <summary>
        /// Marked required, result is written on every serialize, even when it holds its default.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// center stays null when field 2 is missing, so a handler must check it before using its
        /// coordinates.
        /// </summary>
        private Position _center;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="center", DataFormat=DataFormat.Default)]
        public Position center
        {
            get { return this._center; }
            set { this._center = value; }
        }

        /// <summary>
        /// Repeated fields keep wire order: three users sent as three field-3 entries arrive as a
        /// three-item list in the same order.
        /// </summary>
        private readonly List<MapUser> _users = new List<MapUser>();
        [ProtoMember(3, Name="users", DataFormat=DataFormat.Default)]
        public List<MapUser> users
        {
            get { return this._users; }
        }

        /// <summary>
        /// Merging into an object that already holds data appends to these lists rather than
        /// clearing them, so reuse needs a fresh instance or an explicit Clear.
        /// </summary>
        private readonly List<MapResource> _resources = new List<MapResource>();
        [ProtoMember(4, Name="resources", DataFormat=DataFormat.Default)]
        public List<MapResource> resources
        {
            get { return this._resources; }
        }

        private readonly List<MapMonster> _monsters = new List<MapMonster>();
        [ProtoMember(5, Name="monsters", DataFormat=DataFormat.Default)]
        public List<MapMonster> monsters
        {
            get { return this._monsters; }
        }

        private readonly List<MapAllianceBuildList> _buildings = new List<MapAllianceBuildList>();
        [ProtoMember(6, Name="buildings", DataFormat=DataFormat.Default)]
        public List<MapAllianceBuildList> buildings
        {
            get { return this._buildings; }
        }

        private readonly List<MapDecorateList> _obstacles = new List<MapDecorateList>();
        [ProtoMember(7, Name="obstacles", DataFormat=DataFormat.Default)]
        public List<MapDecorateList> obstacles
        {
            get { return this._obstacles; }
        }

        private readonly List<MapDragonNestInfo> _dragonNests = new List<MapDragonNestInfo>();
        [ProtoMember(8, Name="dragonNests", DataFormat=DataFormat.Default)]
        public List<MapDragonNestInfo> dragonNests
        {
            get { return this._dragonNests; }
        }

        private readonly List<MapCenterCityInfo> _centerCity = new List<MapCenterCityInfo>();
        [ProtoMember(9, Name="centerCity", DataFormat=DataFormat.Default)]
        public List<MapCenterCityInfo> centerCity
        {
            get { return this._centerCity; }
        }

        private readonly List<MapCenterTowerInfo> _centerTower = new List<MapCenterTowerInfo>();
        [ProtoMember(10, Name="centerTower", DataFormat=DataFormat.Default)]
        public List<MapCenterTowerInfo> centerTower
        {
            get { return this._centerTower; }
        }

        private readonly List<MapSiegeWeaponInfo> _siegeWeaponInfo = new List<MapSiegeWeaponInfo>();
        [ProtoMember(11, Name="siegeWeaponInfo", DataFormat=DataFormat.Default)]
        public List<MapSiegeWeaponInfo> siegeWeaponInfo
        {
            get { return this._siegeWeaponInfo; }
        }

        private readonly List<MapPickResourceInfo> _pickResourceInfo = new List<MapPickResourceInfo>();
        [ProtoMember(12, Name="pickResourceInfo", DataFormat=DataFormat.Default)]
        public List<MapPickResourceInfo> pickResourceInfo
        {
            get { return this._pickResourceInfo; }
        }

        /// <summary>
        /// Field numbers 1 to 15 take a one-byte tag, so every list here, up to field 13, costs one
        /// tag byte per element.
        /// </summary>
        private readonly List<MapCrossDoorInfo> _crossDoorInfo = new List<MapCrossDoorInfo>();
        [ProtoMember(13, Name="crossDoorInfo", DataFormat=DataFormat.Default)]
        public List<MapCrossDoorInfo> crossDoorInfo
        {
            get { return this._crossDoorInfo; }
        }

        /// <summary>
        /// Fields this contract does not know are parked in the lazily created extension object and
        /// written back when the message is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

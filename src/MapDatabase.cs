/*
 * Client cache of the world map around the view. Every tile object the server sends is stored as a
 * pooled MapData in mapDic under an "x_y" key, while side tables map the tiles of multi-tile
 * footprints back to the anchor key and track alliance territory by tile and by alliance. Batch
 * loads go through SetMapData and then prune to the area around the centre; single pushes go
 * through the Set...(data, type) overloads, which store the entry and announce it with
 * MapSetMapData. RemoveMapData is the path that frees a cached tile, undoing footprint and
 * territory before pooling. The constructor loads field, floor, decorate, obstacle and monster
 * configs and seeds the monster refresh table.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;
using MiniJSON;

public class MapDatabase
{
    private Dictionary<int, MapFieldConfig> mapFieldDic; //地图结构
    private Dictionary<int, MapFieldConfig> mapFieldTypeDic; //地图结构(type,config)
    private Dictionary<string, MapConfig> mapFloorDic; //地图地板
    /// <summary>
    /// Every monster config by id; the level-1 configs other than GreatDragon also seed attMonList.
    /// </summary>
    private Dictionary<int, MonsterConfig> mapMonsterDic;
    private Dictionary<int, MapDecorateConfig> mapDecorateDic; //地图外观
    private Dictionary<int, MapObstacleConfig> mapObstacleDic; //地图不可放置物
    /// <summary>
    /// Monster type to its refresh time, seeded with 0 by InitMonster and filled by SetMonsterTime.
    /// </summary>
    private Dictionary<int, int> MonDictionary;
    public bool isExile = false;

    public static bool isMoveCity = false;
    public static bool isAllianceBuild = false;

    /// <summary>
    /// Every tile object currently cached; the values are pooled and go back through RemoveMapData.
    /// </summary>
    public Dictionary<string, MapData> mapDic; //key-int-int
    /// <summary>
    /// Footprint tile key to the key of the alliance building covering it.
    /// </summary>
    private Dictionary<string, string> allianceDic; //联盟建筑占地
    private Dictionary<string, string> obstacleDic; //地图障碍物
    private Dictionary<string, string> centerCityDic; //联盟中心城
    /// <summary>
    /// Tile key to the tags claiming it, each of the form allianceId_type.
    /// </summary>
    private Dictionary<string, List<string>> gridTerritoryRangeDic; //联盟领地范围
    /// <summary>
    /// Alliance id to a list whose index 0 is a marker set to 1 on change, followed by P2V tile
    /// values.
    /// </summary>
    private Dictionary<string, List<int>> allianceTerritoryRangeDic; //联盟领地范围
    /// <summary>
    /// Tile keys inside the player's own alliance's territory, used by IsBuildAlliance and
    /// IsInTerritoryRange.
    /// </summary>
    private HashSet<string> myTerritoryRangeHS;

    /// <summary>
    /// -1 means no stored view centre; ReqMapData then uses the player's city.
    /// </summary>
    public int mapPosX = -1;
    public int mapPosY = -1;
    /// <summary>
    /// Tile of the current gather operation, -1 when none is set.
    /// </summary>
    private int operateX = -1;
    private int operateY = -1;

    public int jumpOpenX = -1;
    public int jumpOpenY = -1;

    /// <summary>
    /// Scratch positions that ReqsMapData fills for each query.
    /// </summary>
    private Position start = new Position();
    private Position end = new Position();
    private Position center = new Position();
    public int mapCenterPosX;
    public int mapCenterPosY;

    /// <summary>
    /// Key of the selected tile; SetMapAllianceBuild compares against it.
    /// </summary>
    public string mapPosition = string.Empty;

    /// <summary>
    /// Monster type to the id last sent by MarchNpcStatusPush; IsCanAttack walks unlock links from
    /// it.
    /// </summary>
    public Dictionary<eMonsterType, int> attackMonStateDic;

    /// <summary>
    /// Monster type to the config offered for attacking, starting with the level-1 configs.
    /// </summary>
    public Dictionary<int, MonsterConfig> attMonList = new Dictionary<int, MonsterConfig>();
    public int remainAttackNum;
    public int buyAttackCount;

    public UserLookMarketRes businessMan;
    
    /// <summary>
    /// Target tile stored by JumpOtherServerMap.
    /// </summary>
    public int PosX = -1;
    public int PosY = -1;

    public static bool sceneIsChanged;
    /// <summary>
    /// MapData objects currently cached as monsters, kept in step by SetMapMonster and
    /// RemoveMapData.
    /// </summary>
    public List<MapData> MapMonstersList = new List<MapData>();

    public bool IsHasTransterDoor;

    public MapDatabase()
    {
        mapDic = new Dictionary<string, MapData>();
        allianceDic = new Dictionary<string, string>();
        obstacleDic = new Dictionary<string, string>();
        centerCityDic = new Dictionary<string, string>();
        gridTerritoryRangeDic = new Dictionary<string, List<string>>();
        allianceTerritoryRangeDic = new Dictionary<string, List<int>>();
        myTerritoryRangeHS = new HashSet<string>();
        attackMonStateDic = new Dictionary<eMonsterType, int>();
        MonDictionary = new Dictionary<int, int>();

        InitMapField();
        InitMapFloor();
        InitMapDecorate();
        mapMonsterDic = ConfigManager.Instance.GetConfigs<MonsterConfig>();
        // Keyed by type, so a second level-1 config of the same type would throw on Add.
        foreach (MonsterConfig mon in mapMonsterDic.Values)
        {
            if (mon.level == 1 && mon.type != (int)eMonsterType.GreatDragon)
            {
                attMonList.Add(mon.type, mon);
            }
        }
        mapObstacleDic = ConfigManager.Instance.GetConfigs<MapObstacleConfig>();


        // Seeds MonDictionary from NpcRefreshOrder, so SetMonsterTime only writes types listed
        // there.
        InitMonster();
    }

    //获取当前地图最大值
    public static int MaxPosX
    {
        get
        {
            // Largest x: 599 for map version 1, and 299 for version 2 or any other version.
            if (DatabaseManager.MapVersion == 1)
            {
                return 599;
            }
            else if (DatabaseManager.MapVersion == 2)
            {
                return 299;
            }
            else
            {
                return 299;
            }
        }
    }

    public static int MaxPosY
    {
        get
        {
            // While viewing another server with ChatView open, y may reach 599 whatever the map
            // version.
            if (DatabaseManager.WorldMapDatabase.isCrossServer && UIManager.Instance.IsShowView("ChatView"))
            {
                return 599;
            }
            if (DatabaseManager.MapVersion == 1)
            {
                return 599;
            }
            else if (DatabaseManager.MapVersion == 2)
            {
                return 299;
            }
            else
            {
                return 299;
            }
        }
    }

    public void SetMapData(SMapPos centerPos,
        List<MapUser> users, //玩家城堡信息
        List<MapResource> resources, //资源信息
        List<MapMonster> monsters, //怪物信息
        List<MapAllianceBuildList> buildings,//联盟建筑信息
        List<MapDecorateList> obstacles, //外观装饰物信息
        List<MapDragonNestInfo> dragonNests, //龙巢信息
        List<MapCenterCityInfo> centerCity, //中心城
        List<MapCenterTowerInfo> centerTower,//中心城塔
        List<MapSiegeWeaponInfo> siegeWeaponInfo, //攻城器械
        List<MapPickResourceInfo> pickResourceInfo, //采集中的资源，（被击飞的地上的资源）
        List<MapCrossDoorInfo>crossDoorInfo //传送门信息
    )
    {
        // The lists are applied in this order with the setters that send no message, so no
        // MapSetMapData goes out per tile; when two lists name the same tile, the later one reuses
        // the entry and sets its type.
        int i, len = users.Count;
        for (i = 0; i < len; i++)
        {
            SetMapUser(users[i]);
        }

        len = resources.Count;
        for (i = 0; i < len; i++)
        {
            SetMapRes(resources[i]);
        }

        len = monsters.Count;
        for (i = 0; i < len; i++)
        {
            SetMapMonster(monsters[i]);
        }

        len = buildings.Count;
        for (i = 0; i < len; i++)
        {
            SetMapAllianceBuild(buildings[i]);
        }

        len = obstacles.Count;
        for (i = 0; i < len; i++)
        {
            SetMapObstacle(obstacles[i]);
        }

        len = dragonNests.Count;
        for (i = 0; i < len; i++)
        {
            SetMapDragonNest(dragonNests[i]);
        }

        len = centerCity.Count;
        for (i = 0; i < len; i++)
        {
            SetCenterCity(centerCity[i]);
        }

        len = centerTower.Count;
        for (i = 0; i < len; i++)
        {
            SetCenterCityTower(centerTower[i]);
        }

        len = siegeWeaponInfo.Count;
        for (i = 0; i < len; i++)
        {
            SetSiegeWeaponInfo(siegeWeaponInfo[i]);
        }

        len = pickResourceInfo.Count;
        for (i = 0; i < len; i++)
        {
            SetPickResourceInfo(pickResourceInfo[i]);
        }

        len = crossDoorInfo.Count;
        for (i = 0; i < len; i++)
        {
            SetMapCrossDoor(crossDoorInfo[i]);
        }
        // Pruning runs after all lists are applied, so entries just set inside the box survive and
        // stale ones outside it are returned to the pool.
        RemoveOutGridData(centerPos);
    }


    /// <summary>
    /// Drops every cached entry outside a 6-tile box around centerPos, so only the area just
    /// received from the server stays in mapDic. Example: center (100,100) keeps x and y in 94..106
    /// after Correct() clamps the box to the map.
    /// </summary>
    private void RemoveOutGridData(SMapPos centerPos)
    {
        SMapPos startPos = centerPos - 6;
        startPos.Correct();
        SMapPos endPos = centerPos + 6;
        endPos.Correct();
        // Iterates a copy of the values because RemoveMapData removes from mapDic, and removing
        // during enumeration of the dictionary itself would throw.
        List<MapData> tempList = new List<MapData>(mapDic.Values);
        for (int i = 0; i < tempList.Count; i++)
        {
            // The box is inclusive: a tile exactly on the clamped edge is kept.
            if (tempList[i].posX < startPos.x ||
                tempList[i].posX > endPos.x ||
                tempList[i].posY < startPos.y ||
                tempList[i].posY > endPos.y)
            {
                RemoveMapData(tempList[i].posX, tempList[i].posY);
            }
        }
    }

    /// <summary>
    /// Publishes the tile change to listeners before removing it. On removal the MapData is still
    /// in mapDic when the message is sent, and only afterwards goes back to the pool.
    /// </summary>
    private void SetMapGrid(int posX, int posY, bool isAdd)
    {
        // Looked up without isAll, so only an entry anchored on this tile is sent; that is null
        // when nothing is cached there, and null is sent as it is.
        MapData mapData = GetMapData(posX, posY);
        Message.instance.Send((int)MessageID.MapSetMapData, mapData, isAdd);
        if (isAdd == false)
        {
            RemoveMapData(posX, posY);
        }
    }

    #region 玩家城堡动态数据处理
    /// <summary>
    /// type 1 or 2 adds or updates the tile and any other value removes it; the same convention is
    /// used by the other Set...(data, type) overloads below.
    /// </summary>
    public void SetMapUser(MapUser data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapUser(data);
            SetMapGrid(data.pos.x, data.pos.y, true);
        }
        else
        {
            SetMapGrid(data.pos.x, data.pos.y, false);
        }
    }

    public string SetMapUser(MapUser data)
    {
        // Every table here uses this key format; for example, tile (12,34) becomes "12_34".
        string key = data.pos.x + "_" + data.pos.y;
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            // An existing entry is reused in place, so a tile that held another kind keeps its
            // other sub-objects while its type changes.
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(data.mid);
        mapData.type = eMapType.User;
        mapData.posX = data.pos.x;
        mapData.posY = data.pos.y;
        // The sub-object is created once for each pooled MapData and refilled on every update.
        MapUserData mapUser = mapData.mapUser;
        if (mapUser == null)
        {
            mapUser = new MapUserData();
            mapData.mapUser = mapUser;
        }
        mapUser.SetData(data);
        return key;
    }
    #endregion
    #region 资源动态数据处理
    public void SetMapRes(MapResource data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapRes(data);
            SetMapGrid(data.x, data.y, true);
        }
        else
        {
            SetMapGrid(data.x, data.y, false);
        }
    }

    /// <summary>
    /// A cfid of 0 means no resource config; the key is returned without creating or changing any
    /// entry.
    /// </summary>
    public string SetMapRes(MapResource data)
    {
        string key = data.x + "_" + data.y;
        if (data.cfid == 0)
        {
            return key;
        }
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(data.mid);
        // A mine of the PickResource kind is stored as a PickResource tile, which IsOccupyPos
        // treats as free.
        if (data.mine_type == (byte)eResType.PickResource)
        {
            mapData.type = eMapType.PickResource;
        }
        else
        {
            mapData.type = eMapType.Resource;
        }
        mapData.posX = data.x;
        mapData.posY = data.y;
        MapResData mapRes = mapData.mapRes;
        if (mapRes == null)
        {
            mapRes = new MapResData();
            mapData.mapRes = mapRes;
        }
        // The field config comes from cfid and is null for an unknown id.
        mapRes.SetData(data, GetMapFieldConfig(data.cfid));
        return key;
    }
    #endregion
    #region 怪物动态数据处理
    /// <summary>
    /// Monsters use type 1 or 3 to add; any other type is ignored here, and removal goes through
    /// RemoveMapMonster instead.
    /// </summary>
    public void AddMapMonster(MapMonster data, int type)
    {
        if (type == 1 || type == 3)
        {
            SetMapMonster(data);
            SetMapGrid(data.x, data.y, true);
        }
    }

    /// <summary>
    /// Removes before sending, unlike SetMapGrid. The MapData sent has already been returned to the
    /// pool by RemoveMapData, so listeners must read it at once.
    /// </summary>
    public void RemoveMapMonster(int posX, int posY)
    {
        string key = posX + "_" + posY;
        MapData mapData;
        if (mapDic.TryGetValue(key, out mapData))
        {
            RemoveMapData(key);
            Message.instance.Send((int)MessageID.MapSetMapData, mapData, false);
        }
    }

    public string SetMapMonster(MapMonster data)
    {
        string key = data.x + "_" + data.y;
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(data.mid);
        mapData.type = eMapType.Monster;
        mapData.posX = data.x;
        mapData.posY = data.y;
        MapMonsterData mapMonster = mapData.mapMonster;
        if (mapMonster == null)
        {
            mapMonster = new MapMonsterData();
            mapData.mapMonster = mapMonster;
        }
        // The config is looked up by monster_id and is null for an unknown id.
        mapMonster.ResetData(data, GetMonsterConfig(data.monster_id));
        // MapMonstersList holds pooled MapData references; an entry is added once and is dropped
        // by RemoveMapData when the tile is freed.
        if (!MapMonstersList.Contains(mapData))
        {
            MapMonstersList.Add(mapData);
        }
        return key;
    }

    /// <summary>
    /// RemoveAllMonster walks MapMonstersList backwards because freeing a tile drops it from the
    /// list; only entries still held in mapDic as monsters are removed.
    /// </summary>
    public void RemoveAllMonster()
    {
        if (MapMonstersList == null)
        {
            return;
        }
        for (int i = MapMonstersList.Count - 1; i >= 0; i--)
        {
            MapData monster = MapMonstersList[i];
            MapData current;
            // The tile must still hold this very object as a monster, because a pooled MapData may
            // since have been reused for another tile.
            if (mapDic.TryGetValue(monster.posX + "_" + monster.posY, out current) && current == monster && monster.type == eMapType.Monster)
            {
                RemoveMapMonster(monster.posX, monster.posY);
            }
        }
        MapMonstersList.Clear();
    }
    #endregion
    #region 联盟建筑数据处理
    public string SetMapAllianceBuild(MapAllianceBuildList data)
    {
        string key = data.iX + "_" + data.iY;
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(data.mid);
        mapData.type = eMapType.Alliance;
        mapData.posX = data.iX;
        mapData.posY = data.iY;
        MapAllianceData mapAlliance = mapData.mapAlliance;
        if (mapAlliance == null)
        {
            mapAlliance = new MapAllianceData();
            mapData.mapAlliance = mapAlliance;
        }
        // If this building is the tile currently selected through mapPosition, the selection view
        // is refreshed with the same MapData.
        if (mapPosition.CompareTo(key) == 0)
        {
            DatabaseManager.AllianceBuildDatabase.SetSelectBuildInfo(mapData);
        }
        // mapAlliance is filled after the selection call above, on the same object.
        mapAlliance.SetData(data);
        // Occupied tiles are recorded in allianceDic pointing back to the building's own key, so
        // GetMapData(isAll) can find the building from any tile it covers.
        SetOccupyPos(mapData, ref key);
        // iIsRange 1 applies the wider territory ring; otherwise only the building's own footprint
        // is claimed.
        if (data.iIsRange == 1)
        {
            // The type and alliance id used here come from mapAlliance, just filled by SetData.
            SetTerritoryRange(data.iX, data.iY, mapAlliance.type, mapAlliance.allianceId);
        }
        else
        {
            SetOccupyTerritoryRange(data.iX, data.iY, mapAlliance.type, mapAlliance.allianceId);
        }
        return key;
    }

    public void SetMapAllianceBuild(MapAllianceBuildList data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapAllianceBuild(data);
            // The add path stores and then announces; the remove path announces and then frees,
            // through SetMapGrid.
            SetMapGrid(data.iX, data.iY, true);
        }
        else
        {
            SetMapGrid(data.iX, data.iY, false);
        }
        // Sent after both add and remove so debuff data on the grid is rebuilt in either case.
        Message.instance.Send((int)MessageID.MapGridAdd_DebuffData);
    }

    /// <summary>
    /// Flags and Towers occupy one tile; all other alliance buildings occupy the hex neighbourhood
    /// given by even1/radix1, chosen by column parity because odd and even columns are offset in
    /// the hex layout.
    /// </summary>
    private void SetOccupyPos(MapData mapData, ref string pkey)
    {
        string key;
        List<string> posList = mapData.mapAlliance.posList;
        // The list is cleared first so moving or re-sending a building does not keep tiles from
        // its previous shape.
        posList.Clear();
        if (mapData.mapAlliance.type != eAlliBuildType.Flag &&
            mapData.mapAlliance.type != eAlliBuildType.Tower)
        {
            int posX, posY;
            int[] dire = mapData.posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;
            int count = dire.Length;
            // The offset tables are flat x,y pairs, so the loop steps by 2.
            for (int i = 0; i < count; i += 2)
            {
                posX = mapData.posX + dire[i];
                posY = mapData.posY + dire[i + 1];
                key = posX + "_" + posY;

                // The indexer is used, not Add, so a tile already mapped to another building now
                // points to this one.
                allianceDic[key] = pkey;
                posList.Add(key);
            }
        }
        else
        {
            key = mapData.posX + "_" + mapData.posY;
            allianceDic[key] = pkey;
            posList.Add(key);
        }
    }

    /// <summary>
    /// A center city always occupies the multi-tile footprint; each covered tile maps back to the
    /// city's key in centerCityDic.
    /// </summary>
    public void SetCenterCityPos(MapData mapData, ref string key)
    {
        string k;
        List<string> posList = mapData.mapCenterCity.posList;
        posList.Clear();
        int posX, posY;
        int[] dire = mapData.posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;
        int count = dire.Length;
        for (int i = 0; i < count; i += 2)
        {
            posX = mapData.posX + dire[i];
            posY = mapData.posY + dire[i + 1];
            k = posX + "_" + posY;

            // As with alliance buildings, the latest city to cover a tile takes it in
            // centerCityDic.
            centerCityDic[k] = key;
            posList.Add(k);
        }
    }

    /// <summary>
    /// Only the allianceDic entries recorded in posList are removed; the building's territory is
    /// removed separately by RemoveTerritoryRange.
    /// </summary>
    private void RemoveOccupyPos(MapData mapData)
    {
        if (mapData.mapAlliance != null)
        {
            List<string> posList = mapData.mapAlliance.posList;
            // posList is left as it is; SetOccupyPos clears it when the object is reused.
            for (int i = posList.Count, j = 0; j < i; j++)
            {
                allianceDic.Remove(posList[j]);
            }
        }
    }
    #endregion
    #region 联盟领地范围
    /// <summary>
    /// Both properties return the live dictionaries, so callers see every later change.
    /// </summary>
    public Dictionary<string, List<string>> GridTerritoryRange
    {
        get
        {
            return gridTerritoryRangeDic;
        }
    }

    public Dictionary<string, List<int>> AllianceTerritoryRange
    {
        get
        {
            return allianceTerritoryRangeDic;
        }
    }

    //设置领地范围
    public void SetTerritoryRange(int posX, int posY, eAlliBuildType type, string allianceId)
    {
        // Only AllianceBase and Flag have a ring; any other type returns with nothing changed.
        if (type == eAlliBuildType.AllianceBase || type == eAlliBuildType.Flag)
        {
            // The list for each alliance starts with a placeholder at index 0, which is set to 1
            // whenever the list changes; tile values follow from index 1 onward.
            List<int> aTerritoryRangeList;
            if (!allianceTerritoryRangeDic.TryGetValue(allianceId, out aTerritoryRangeList))
            {
                aTerritoryRangeList = new List<int>();
                aTerritoryRangeList.Add(1);
                allianceTerritoryRangeDic.Add(allianceId, aTerritoryRangeList);
            }

            int[] dire;
            int posUX, posVY;
            string key;
            List<string> gridKeys;
            int v;
            // Compared against the plain alliance id, before the id is tagged below.
            bool isMyAlliance = DatabaseManager.PlayerDatabase.Player.allianceId.Equals(allianceId);
            // Grid entries are tagged by alliance and building type, for example alliance "A" with
            // a Flag becomes "A_" plus the numeric type, so a base and a flag of the same alliance
            // are tracked separately on one tile.
            allianceId = allianceId + "_" + (short)type;
            if (type == eAlliBuildType.AllianceBase)
            {
                // Bases use even3/radix3 and flags even2/radix2, picked by column parity like the
                // footprints.
                dire = posX % 2 == 0 ? HexUtils.even3 : HexUtils.radix3;
            }
            else
            {
                dire = posX % 2 == 0 ? HexUtils.even2 : HexUtils.radix2;
            }
            int len = dire.Length;
            for (int i = 0; i < len; i += 2)
            {
                posUX = (posX + dire[i]);
                posVY = (posY + dire[i + 1]);

                // Tiles off the map or inside the black land are never claimed.
                if (IsMapArea(posUX, posVY) == false || IsBlackLand(posUX, posVY))
                {
                    continue;
                }

                // P2V turns the tile into the single int stored in the alliance list.
                v = HexUtils.P2V(posUX, posVY);
                // A value is added once per alliance, and index 0 is set to 1 whenever one is
                // added.
                if (aTerritoryRangeList.IndexOf(v) == -1)
                {
                    aTerritoryRangeList[0] = 1;
                    aTerritoryRangeList.Add(v);
                }

                key = posUX + "_" + posVY;

                if (!gridTerritoryRangeDic.TryGetValue(key, out gridKeys))
                {
                    gridKeys = new List<string>();
                    gridTerritoryRangeDic.Add(key, gridKeys);
                }

                // A tag appears once per tile even when several buildings of the same alliance and
                // type cover it, which is why RemoveMapData claims the remaining flags again.
                if (gridKeys.IndexOf(allianceId) == -1)
                {
                    gridKeys.Add(allianceId);
                }
                if (isMyAlliance)
                {
                    myTerritoryRangeHS.Add(key);
                }
            }
        }
    }

    /// <summary>
    /// Claims only the building's footprint, not the wider ring. Each claimed tile is announced,
    /// and a monster standing on one is removed from the map.
    /// </summary>
    public void SetOccupyTerritoryRange(int posX, int posY, eAlliBuildType type, string allianceId)
    {
        string key;
        List<string> gridKeys;
        bool isMyAlliance = DatabaseManager.PlayerDatabase.Player.allianceId.Equals(allianceId);
        allianceId = allianceId + "_" + (short)type;
        // AllianceBase is in this list too, so a base without the ring still claims its footprint.
        if (type == eAlliBuildType.AllianceBase ||
           type == eAlliBuildType.SuperGoldOre ||
           type == eAlliBuildType.SuperIronOre ||
           type == eAlliBuildType.SuperQuarry ||
           type == eAlliBuildType.SuperSawmill ||
           type == eAlliBuildType.Warehouse ||
           type == eAlliBuildType.CofC)
        {
            int[] dire = (posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1);
            int len = dire.Length;
            int posUX, posVY;
            for (int i = 0; i < len; i += 2)
            {
                posUX = posX + dire[i];
                posVY = posY + dire[i + 1];

                if (IsMapArea(posUX, posVY) == false || IsBlackLand(posUX, posVY))
                {
                    continue;
                }

                key = posUX + "_" + posVY;
                if (!gridTerritoryRangeDic.TryGetValue(key, out gridKeys))
                {
                    gridKeys = new List<string>();
                    gridTerritoryRangeDic.Add(key, gridKeys);
                }

                if (gridKeys.IndexOf(allianceId) == -1)
                {
                    gridKeys.Add(allianceId);
                }
                if (isMyAlliance)
                {
                    myTerritoryRangeHS.Add(key);
                }
                // Each claimed tile is announced, even one that already carried the tag.
                Message.instance.Send((int)MessageID.Map_MapGridTerritoryRange, key);

                // Looked up without isAll, so only a monster anchored on the tile is removed.
                var posMap = GetMapData(posUX, posVY, false);
                if (posMap != null && posMap.type == eMapType.Monster)
                {
                    Debuger.LogError("monster   -->>" + key);
                    RemoveMapMonster(posUX, posVY);
                }
            }
        }
        else if (type == eAlliBuildType.Flag)
        {
            // A flag claims only its own tile, with no map-area or black-land check.
            key = posX + "_" + posY;
            if (!gridTerritoryRangeDic.TryGetValue(key, out gridKeys))
            {
                gridKeys = new List<string>();
                gridTerritoryRangeDic.Add(key, gridKeys);
            }

            if (gridKeys.IndexOf(allianceId) == -1)
            {
                gridKeys.Add(allianceId);
            }
            if (isMyAlliance)
            {
                myTerritoryRangeHS.Add(key);
            }
            Message.instance.Send((int)MessageID.Map_MapGridTerritoryRange, key);
        }
    }

    /// <summary>
    /// Reverses SetTerritoryRange with the same ring and the same tag. A tile's entry is deleted
    /// once no alliance tag remains on it.
    /// </summary>
    public void RemoveTerritoryRange(int posX, int posY, eAlliBuildType type, string allianceId)
    {
        //领地范围
        if (type == eAlliBuildType.AllianceBase || type == eAlliBuildType.Flag)
        {
            List<int> aTerrritoryRangeList;
            // The list may be missing; the ring is still walked so the tile tags are cleared.
            allianceTerritoryRangeDic.TryGetValue(allianceId, out aTerrritoryRangeList);
            int[] dire;
            int posUX, posVY;
            int key;
            string gridKey;
            // myTerritoryRangeHS stores no owner, so a tile is kept while another tag of this
            // alliance remains on it.
            bool isMyAlliance = DatabaseManager.PlayerDatabase.Player.allianceId.Equals(allianceId);
            // The tag goes in its own variable because the plain allianceId is still needed for
            // the dictionary and for HasAllianceTag.
            string gridAllianceId = allianceId + "_" + (short)type;
            List<string> gridKeys;
            if (type == eAlliBuildType.AllianceBase)
            {
                dire = posX % 2 == 0 ? HexUtils.even3 : HexUtils.radix3;
            }
            else
            {
                dire = posX % 2 == 0 ? HexUtils.even2 : HexUtils.radix2;
            }
            int len = dire.Length;
            for (int i = 0; i < len; i += 2)
            {
                posUX = (posX + dire[i]);
                posVY = (posY + dire[i + 1]);
                key = HexUtils.P2V(posUX, posVY);
                
                gridKey = posUX + "_" + posVY;

                if (gridTerritoryRangeDic.TryGetValue(gridKey, out gridKeys))
                {
                    // Only this alliance-and-type tag is removed; tags of other alliances or types
                    // stay on the tile.
                    gridKeys.Remove(gridAllianceId);
                    if (gridKeys.Count <= 0)
                    {
                        gridTerritoryRangeDic.Remove(gridKey);
                    }
                }
                if (aTerrritoryRangeList != null)
                {
                    aTerrritoryRangeList[0] = 1;
                    // Removes the tile value by value, not by index.
                    aTerrritoryRangeList.Remove(key);
                }
                if (isMyAlliance && !HasAllianceTag(gridKey, allianceId))
                {
                    myTerritoryRangeHS.Remove(gridKey);
                }
            }
            // A count of 1 or less means only the placeholder is left, so the alliance entry is
            // dropped.
            if (aTerrritoryRangeList != null && aTerrritoryRangeList.Count <= 1)
            {
                allianceTerritoryRangeDic.Remove(allianceId);
            }
        }
    }
    /// <summary>
    /// True when any tag on the tile starts with allianceId plus "_"; for example, "A_3" matches
    /// alliance "A", but "AB_3" does not.
    /// </summary>
    private bool HasAllianceTag(string gridKey, string allianceId)
    {
        List<string> gridKeys;
        if (!gridTerritoryRangeDic.TryGetValue(gridKey, out gridKeys))
        {
            return false;
        }
        string prefix = allianceId + "_";
        for (int i = 0; i < gridKeys.Count; i++)
        {
            if (gridKeys[i].StartsWith(prefix, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears the footprint tags that SetOccupyTerritoryRange set for the listed resource-type
    /// buildings, with the same tag and offset table. It sends no message and checks neither map
    /// area nor black land.
    /// </summary>
    private void RemoveOccupyTerritoryRange(int posX, int posY, eAlliBuildType type, string allianceId)
    {
        if (type == eAlliBuildType.SuperGoldOre ||
           type == eAlliBuildType.SuperIronOre ||
           type == eAlliBuildType.SuperQuarry ||
           type == eAlliBuildType.SuperSawmill ||
           type == eAlliBuildType.Warehouse ||
           type == eAlliBuildType.CofC)
        {
            bool isMyAlliance = DatabaseManager.PlayerDatabase.Player.allianceId.Equals(allianceId);
            string gridAllianceId = allianceId + "_" + (short)type;
            int[] dire = (posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1);
            List<string> gridKeys;
            string gridKey;
            for (int i = 0; i < dire.Length; i += 2)
            {
                gridKey = (posX + dire[i]) + "_" + (posY + dire[i + 1]);
                if (gridTerritoryRangeDic.TryGetValue(gridKey, out gridKeys))
                {
                    gridKeys.Remove(gridAllianceId);
                    if (gridKeys.Count <= 0)
                    {
                        gridTerritoryRangeDic.Remove(gridKey);
                    }
                }
                if (isMyAlliance && !HasAllianceTag(gridKey, allianceId))
                {
                    myTerritoryRangeHS.Remove(gridKey);
                }
            }
        }
    }
    #endregion
    #region 地图外观装饰物
    public string SetMapObstacle(MapDecorateList data)
    {
        string key = data.iX + "_" + data.iY;
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(data.mid);
        mapData.type = eMapType.Obstacle;
        mapData.posX = data.iX;
        mapData.posY = data.iY;
        MapObstacleData mapObstacle = mapData.mapObstacle;
        if (mapObstacle == null)
        {
            mapObstacle = new MapObstacleData();
            mapData.mapObstacle = mapObstacle;
        }

        // Tiles are occupied only when the decorate id has an obstacle config; an unknown id
        // leaves the entry with a null config and no footprint.
        if (mapObstacleDic.TryGetValue(data.decorateID, out mapObstacle.config))
        {
            SetObstaclePos(mapData, ref key);
        }
        return key;
    }

    public void SetObstaclePos(MapData mapData, ref string key)
    {
        string k;
        MapObstacleConfig config = mapData.mapObstacle.config;
        List<string> posList = mapData.mapObstacle.posList;
        posList.Clear();
        // Footprint offsets are stored as flat x,y pairs, with separate tables for even and odd
        // columns.
        List<int> coordinate = mapData.posX % 2 == 0 ? config.coordinateEven : config.coordinateOdd;

        for (int i = 0; i < coordinate.Count; i += 2)
        {
            // Example: an anchor at (10,20) with offsets 1,-1 gives the key "11_19".
            k = (mapData.posX + coordinate[i]).ToString() + "_" + (mapData.posY + coordinate[i + 1]).ToString();

            posList.Add(k);
            // The first obstacle to claim a tile keeps it; later overlapping obstacles do not take
            // it over.
            if (obstacleDic.ContainsKey(k) == false)
            {
                obstacleDic.Add(k, key);
            }
        }
    }

    private void RemoveObstaclePos(MapData mapData)
    {
        if (mapData.mapObstacle != null)
        {
            List<string> posList = mapData.mapObstacle.posList;
            for (int i = posList.Count, j = 0; j < i; j++)
            {
                obstacleDic.Remove(posList[j]);
            }
        }
    }

    #endregion

    #region 龙巢
    /// <summary>
    /// Dragon nests store only id, position and type; the single-push overload below announces
    /// them.
    /// </summary>
    string SetMapDragonNest(MapDragonNestInfo dragonNest)
    {
        // Same "x_y" key as the other tables, built with string.Format.
        string key = string.Format("{0}_{1}", dragonNest.iX, dragonNest.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        mapData.mid = GameUtils.BytesToString(dragonNest.mid);
        mapData.posX = dragonNest.iX;
        mapData.posY = dragonNest.iY;
        mapData.type = eMapType.DragonNest;

        return key;
    }

    #endregion
    #region 攻城器械显示
    /// <summary>
    /// 攻城器械显示
    /// </summary>
    string SetMapSiegeWeapon(MapSiegeWeaponInfo siegeWeaponInfo)
    {
        // Used by the single-push overload; SetSiegeWeaponInfo fills the same fields during batch
        // loads.
        string key = string.Format("{0}_{1}", siegeWeaponInfo.iX, siegeWeaponInfo.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        mapData.mid = GameUtils.BytesToString(siegeWeaponInfo.mid);
        mapData.posX = siegeWeaponInfo.iX;
        mapData.posY = siegeWeaponInfo.iY;
        mapData.type = eMapType.SiegeWeapon;
        if(mapData.mapSiegeWeaponData == null)
        {
            mapData.mapSiegeWeaponData = new MapSiegeWeaponData();
        }
        mapData.mapSiegeWeaponData.type = (eArmyType)siegeWeaponInfo.siegeType;
        mapData.mapSiegeWeaponData.state = (eSiegeWeaponStateType)siegeWeaponInfo.state;
        mapData.mapSiegeWeaponData.packageEndTime = siegeWeaponInfo.packageEndTime;
        mapData.mapSiegeWeaponData.packageTime = siegeWeaponInfo.packageTime;
        mapData.mapSiegeWeaponData.unPackageEndTime = siegeWeaponInfo.unPackageEndTime;
        mapData.mapSiegeWeaponData.unPackageTime = siegeWeaponInfo.unPackageTime;
        mapData.mapSiegeWeaponData.startAttackTime = siegeWeaponInfo.startAttackTime;
        mapData.mapSiegeWeaponData.uid = siegeWeaponInfo.atk_info.uid;
        mapData.mapSiegeWeaponData.ownerPos.x = siegeWeaponInfo.atk_info.pos.x;
        mapData.mapSiegeWeaponData.ownerPos.y = siegeWeaponInfo.atk_info.pos.y;
        mapData.mapSiegeWeaponData.playerInfo = siegeWeaponInfo.atk_info;
        mapData.mapSiegeWeaponData.allianceId = GameUtils.BytesToString(siegeWeaponInfo.atk_info.gid);
        mapData.mapSiegeWeaponData.allianceName = GameUtils.BytesToString(siegeWeaponInfo.atk_info.gcname);
        mapData.mapSiegeWeaponData.nickName = GameUtils.BytesToString(siegeWeaponInfo.atk_info.nickname);

        mapData.mapSiegeWeaponData.player_serverId = (int)siegeWeaponInfo.atk_info.zoneid;
        // The short id is zoneid modulo 10000; for example, 20017 gives 17.
        mapData.mapSiegeWeaponData.show_shortServerId = (int)(siegeWeaponInfo.atk_info.zoneid % 10000);

        if (siegeWeaponInfo.attackTarge != null)
        {
            SMapPos targePos = new SMapPos(siegeWeaponInfo.attackTarge.x, siegeWeaponInfo.attackTarge.y, 0);
            // The alert fires only for the player's own weapon, and only when an earlier valid
            // target changes.
            if (mapData.mapSiegeWeaponData.attackPos.isValid() && mapData.mapSiegeWeaponData.attackPos != targePos && mapData.mapSiegeWeaponData.uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChangeTarget"), 260); //目标已改变
            }
            // When no target is sent, attackPos keeps its previous value.
            mapData.mapSiegeWeaponData.attackPos = targePos;
        }
        // The attack grid is recomputed on every update, with or without a new target.
        mapData.CaculateAttackGrid();
        return key;
    }
    #endregion
    #region 资源点有人可采集显示
    string SetMapPickResource(MapPickResourceInfo pickResourceInfo)
    {
        string key = string.Format("{0}_{1}", pickResourceInfo.iX, pickResourceInfo.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        // A new MapPickResourceData replaces any earlier one on every update.
        mapData.mapPickResourceData = new MapPickResourceData();
        mapData.mid = GameUtils.BytesToString(pickResourceInfo.mid);
        mapData.posX = pickResourceInfo.iX;
        mapData.posY = pickResourceInfo.iY;
        mapData.type = eMapType.PickResource;

        mapData.mapPickResourceData.resourceList = pickResourceInfo.resourceInfo;
        mapData.mapPickResourceData.ruid = pickResourceInfo.ruid;
        return key;
    }

    #endregion
    #region 传送门
    string SetMapCrossDoor(MapCrossDoorInfo crossDoorInfo)
    {
        string key = string.Format("{0}_{1}", crossDoorInfo.x, crossDoorInfo.y);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        mapData.mid = GameUtils.BytesToString(crossDoorInfo.mid);
        mapData.posX = crossDoorInfo.x;
        mapData.posY = crossDoorInfo.y;
        mapData.type = eMapType.TransferDoor;

        // A new door data object replaces the old one on every update.
        mapData.mapCrossDoorData = new MapCrossDoorData();
        mapData.mapCrossDoorData.player_serverId = (int)crossDoorInfo.serverid;
        mapData.mapCrossDoorData.show_shortServerId = (int)(crossDoorInfo.serverid % 10000);
        mapData.mapCrossDoorData.uid = crossDoorInfo.userid;
        mapData.mapCrossDoorData.name = GameUtils.BytesToString(crossDoorInfo.name);
        mapData.mapCrossDoorData.user_X = crossDoorInfo.userx;
        mapData.mapCrossDoorData.user_Y = crossDoorInfo.usery;
        mapData.mapCrossDoorData.allianceId = GameUtils.BytesToString(crossDoorInfo.all_id);
        mapData.mapCrossDoorData.allianceName = GameUtils.BytesToString(crossDoorInfo.all_name);

        return key;
    }
    #endregion
    #region 联盟总部中心城
    string SetCenterCity(MapCenterCityInfo centerCity)
    {
        string key = string.Format("{0}_{1}", centerCity.iX, centerCity.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(centerCity.mid);
        mapData.posX = centerCity.iX;
        mapData.posY = centerCity.iY;
        mapData.type = eMapType.CenterCity;
        MapCenterCityData mapCenter = mapData.mapCenterCity;
        if (mapCenter == null)
        {
            mapCenter = new MapCenterCityData();
            mapData.mapCenterCity = mapCenter;
        }
        // The footprint is rebuilt on every update and recorded in centerCityDic.
        SetCenterCityPos(mapData, ref key);
        return key;
    }

    #endregion
    #region 联盟总部中心城塔
    /// <summary>
    /// Towers store only id, position and type, with no footprint.
    /// </summary>
    string SetCenterCityTower(MapCenterTowerInfo centerCityTower)
    {
        string key = string.Format("{0}_{1}", centerCityTower.iX, centerCityTower.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }
        mapData.mid = GameUtils.BytesToString(centerCityTower.mid);
        mapData.posX = centerCityTower.iX;
        mapData.posY = centerCityTower.iY;
        mapData.type = eMapType.CenterCityTower;

        return key;
    }
    #endregion
    #region 攻城器械
    string SetSiegeWeaponInfo(MapSiegeWeaponInfo siegeWeaponInfo)
    {
        string key = string.Format("{0}_{1}", siegeWeaponInfo.iX, siegeWeaponInfo.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        mapData.mid = GameUtils.BytesToString(siegeWeaponInfo.mid);
        mapData.posX = siegeWeaponInfo.iX;
        mapData.posY = siegeWeaponInfo.iY;
        mapData.type = eMapType.SiegeWeapon;
        if (mapData.mapSiegeWeaponData == null)
        {
            mapData.mapSiegeWeaponData = new MapSiegeWeaponData();
        }
        mapData.mapSiegeWeaponData.type = (eArmyType)siegeWeaponInfo.siegeType;
        mapData.mapSiegeWeaponData.state = (eSiegeWeaponStateType)siegeWeaponInfo.state;
        mapData.mapSiegeWeaponData.packageEndTime = siegeWeaponInfo.packageEndTime;
        mapData.mapSiegeWeaponData.packageTime = siegeWeaponInfo.packageTime;
        mapData.mapSiegeWeaponData.unPackageEndTime = siegeWeaponInfo.unPackageEndTime;
        mapData.mapSiegeWeaponData.unPackageTime = siegeWeaponInfo.unPackageTime;
        mapData.mapSiegeWeaponData.startAttackTime = siegeWeaponInfo.startAttackTime;
        mapData.mapSiegeWeaponData.uid = siegeWeaponInfo.atk_info.uid;
        mapData.mapSiegeWeaponData.ownerPos.x = siegeWeaponInfo.atk_info.pos.x;
        mapData.mapSiegeWeaponData.ownerPos.y = siegeWeaponInfo.atk_info.pos.y;
        mapData.mapSiegeWeaponData.allianceId = GameUtils.BytesToString(siegeWeaponInfo.atk_info.gid);
        mapData.mapSiegeWeaponData.allianceName = GameUtils.BytesToString(siegeWeaponInfo.atk_info.gcname);
        mapData.mapSiegeWeaponData.nickName = GameUtils.BytesToString(siegeWeaponInfo.atk_info.nickname);
        mapData.mapSiegeWeaponData.playerInfo = siegeWeaponInfo.atk_info;
        mapData.mapSiegeWeaponData.player_serverId = (int)siegeWeaponInfo.atk_info.zoneid;
        mapData.mapSiegeWeaponData.show_shortServerId = (int)(siegeWeaponInfo.atk_info.zoneid % 10000);

        if (siegeWeaponInfo.attackTarge != null)
        {
            SMapPos targePos = new SMapPos(siegeWeaponInfo.attackTarge.x, siegeWeaponInfo.attackTarge.y, 0);
            if (mapData.mapSiegeWeaponData.attackPos.isValid() && mapData.mapSiegeWeaponData.attackPos != targePos && mapData.mapSiegeWeaponData.uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChangeTarget"), 260); //目标已改变
            }
            mapData.mapSiegeWeaponData.attackPos = targePos;
        }
        mapData.CaculateAttackGrid();
        return key;
    }
    #endregion
    #region 资源点有人可采集
    /// <summary>
    /// Used by batch loads; SetMapPickResource fills the same fields for single pushes.
    /// </summary>
    string SetPickResourceInfo(MapPickResourceInfo pickResourceInfo)
    {
        string key = string.Format("{0}_{1}", pickResourceInfo.iX, pickResourceInfo.iY);
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            mapData = MapData.GetAtPool();
            mapDic.Add(key, mapData);
        }

        mapData.mapPickResourceData = new MapPickResourceData();
        mapData.mid = GameUtils.BytesToString(pickResourceInfo.mid);
        mapData.posX = pickResourceInfo.iX;
        mapData.posY = pickResourceInfo.iY;
        mapData.type = eMapType.PickResource;

        mapData.mapPickResourceData.resourceList = pickResourceInfo.resourceInfo;
        mapData.mapPickResourceData.ruid = pickResourceInfo.ruid;
        return key;
    }
    #endregion
    #region 龙巢设置
    public void SetMapDragonNest(MapDragonNestInfo data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapDragonNest(data);
            SetMapGrid(data.iX, data.iY, true);
        }
        else
        {
            SetMapGrid(data.iX, data.iY, false);
        }
    }
    #endregion
    #region 攻城器械显示
    public void SetMapSiegeWeapon(MapSiegeWeaponInfo data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapSiegeWeapon(data);
            SetMapGrid(data.iX, data.iY, true);
        }
        else
        {
            SetMapGrid(data.iX, data.iY, false);
        }
    }
    #endregion
    #region 资源点有人可采集显示
    public void SetMapPickResource(MapPickResourceInfo data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapPickResource(data);
            SetMapGrid(data.iX, data.iY, true);
        }
        else
        {
            SetMapGrid(data.iX, data.iY, false);
        }
    }
    #endregion
    #region 传送门
    public void SetMapCrossDoor(MapCrossDoorInfo data, int type)
    {
        if (type == 1 || type == 2)
        {
            SetMapCrossDoor(data);
            SetMapGrid(data.x, data.y, true);
        }
        else
        {
            SetMapGrid(data.x, data.y, false);
        }
    }
    #endregion
 
    #region 获取对应的地图数据
    /// <summary>
    /// Defaults to anchor-only lookup; pass isAll to resolve footprint tiles too.
    /// </summary>
    public MapData GetMapData(int posX, int posY, bool isAll = false)
    {
        string key = posX + "_" + posY;
        return GetMapData(ref key, isAll);
    }

    /// <summary>
    /// With isAll, a tile covered by a multi-tile alliance building, center city or obstacle
    /// resolves to the MapData at its anchor key. The lookup order is alliance, then center city,
    /// then obstacle.
    /// </summary>
    public MapData GetMapData(ref string key, bool isAll = false)
    {
        MapData mapData;
        if (!mapDic.TryGetValue(key, out mapData))
        {
            if (isAll == true)
            {
                string pkey;
                if (allianceDic.TryGetValue(key, out pkey))
                {
                    if (mapDic.TryGetValue(pkey, out mapData))
                    {
                        return mapData;
                    }
                }
                if (centerCityDic.TryGetValue(key, out pkey))
                {
                    if (mapDic.TryGetValue(pkey, out mapData))
                    {
                        return mapData;
                    }
                }
                if (obstacleDic.TryGetValue(key, out pkey))
                {
                    if (mapDic.TryGetValue(pkey, out mapData))
                    {
                        return mapData;
                    }
                }
            }
        }
        // Null when nothing matches, including a footprint tile whose anchor is no longer cached.
        return mapData;
    }

    /// <summary>
    /// Unlike GetMapData, this check ignores center-city tiles.
    /// </summary>
    public bool HasMapData(ref string key, bool isAll = false)
    {
        if (mapDic.ContainsKey(key) == true)
        {
            return true;
        }
        else if (isAll == true)
        {
            string pkey;
            if (allianceDic.TryGetValue(key, out pkey) == true)
            {
                if (mapDic.ContainsKey(pkey) == true)
                {
                    return true;
                }
            }
            if (obstacleDic.TryGetValue(key, out pkey) == true)
            {
                if (mapDic.ContainsKey(pkey) == true)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
    #region 其它不常用到的接口
    //判断是否在世界地图坐标范围内
    public bool IsMapArea(int gx, int gy)
    {
        // Bounds are inclusive; for example, with map version 2, x may be 0 through 299.
        return (gx >= 0 && gx <= MaxPosX && gy >= 0 && gy <= MaxPosY);
    }

    //清理地图信息
    public void RemoveMapData(int posX, int posY)
    {
        RemoveMapData(posX + "_" + posY);
    }

    /// <summary>
    /// An alliance building also releases its footprint and territory, and an obstacle its
    /// footprint, before the MapData goes back to the pool. After this call the object must not be
    /// held by callers.
    /// </summary>
    public void RemoveMapData(string posKey)
    {
        MapData mapData;
        if (mapDic.TryGetValue(posKey, out mapData))
        {
            // Removed from mapDic first, so the Flag loop below never finds the entry being
            // removed.
            mapDic.Remove(posKey);
            if (mapData.type == eMapType.Alliance)
            {
                RemoveOccupyPos(mapData);
                RemoveTerritoryRange(mapData.posX, mapData.posY, mapData.mapAlliance.type, mapData.mapAlliance.allianceId);
                RemoveOccupyTerritoryRange(mapData.posX, mapData.posY, mapData.mapAlliance.type, mapData.mapAlliance.allianceId);
                // Flags of one alliance share one tag, so the rings of its flags still on the map
                // are claimed again where the removed flag's ring overlapped them.
                if (mapData.mapAlliance.type == eAlliBuildType.Flag)
                {
                    foreach (MapData other in mapDic.Values)
                    {
                        // Any building of this alliance with isRange 1 is claimed again, bases
                        // included; SetTerritoryRange skips tags already present.
                        if (other.type == eMapType.Alliance && other.mapAlliance.isRange == 1 && other.mapAlliance.allianceId == mapData.mapAlliance.allianceId)
                        {
                            SetTerritoryRange(other.posX, other.posY, other.mapAlliance.type, other.mapAlliance.allianceId);
                        }
                    }
                }
            }
            else if (mapData.type == eMapType.Obstacle)
            {
                RemoveObstaclePos(mapData);
            }
            // Dropped from the monster list whatever its type, because the object may have held a
            // monster earlier.
            MapMonstersList.Remove(mapData);
            MapData.AddToPool(mapData);
        }
    }
    #endregion
    #region 请求地图数据
    public void ReqMapData()
    {
        int posX = 0, posY = 0;
        posX = DatabaseManager.MapDatabase.mapPosX;
        posY = DatabaseManager.MapDatabase.mapPosY;
        // -1 in either coordinate means no stored centre, so the player's city is used.
        if (posX == -1 || posY == -1)
        {
            Player player = DatabaseManager.PlayerDatabase.Player;
            posX = player.posX;
            posY = player.posY;
        }
        ReqsMapData(posX, posY);
    }

    /// <summary>
    /// Requests a box around the given tile: x from -5 to +5 and y from -6 to +5, with the lower
    /// edges clamped at 0. The upper edges are not clamped here.
    /// </summary>
    public void ReqsMapData(int posX, int posY)
    {
        center.x = posX;
        center.y = posY;
        // Example: (3,100) asks from (0,94) to (8,105), with the centre at (3,100).
        start.x = posX - 5;
        start.x = (start.x > 0 ? start.x : 0);
        start.y = posY - 6;
        start.y = (start.y > 0 ? start.y : 0);
        end.x = posX + 5;
        end.y = posY + 5;
        Client.Instance.ClientSender.SendQueryMapInfo(start, end, center);
    }

    public void ReqsMapData(float posX, float posY)
    {
        int gridX, gridY;
        // The world position is turned into a grid tile before the request.
        HexUtils.WorldToGrid(posX, posY, out gridX, out gridY);
        ReqsMapData(gridX, gridY);
    }

    public void ReqsMapData()
    {
        var gridPos = GameMain.instance.SceneCtl.Point;
        // The scene point's z is used as the grid y.
        ReqsMapData(gridPos.x, gridPos.z);
    }
    #endregion
    #region 被占据的坐标节点
    /// <summary>
    /// 该点是否被占
    /// </summary>
    /// <param name="key">坐标</param>
    /// <returns>该点是否被占</returns>
    public bool IsOccupyPos(ref string key)
    {
        bool large = false;//够大

        MapData mapData;
        mapDic.TryGetValue(key, out mapData);
        // Cached data decides by kind; an empty tile counts as occupied only when it lies off the
        // map.
        if (mapData != null)
        {
            //资源点 符文碎片强制不占据 怪物为巨龙强制占据
            if (mapData.type == eMapType.Monster && mapData.mapMonster != null && mapData.mapMonster.type != eMonsterType.GreatDragon
                || (mapData.type == eMapType.Resource && mapData.mapRes != null && mapData.mapRes.uid == 0)
                || mapData.type == eMapType.PickResource)
            {
                large = false;
            }
            else
            {
                large = true;
            }
        }
        else
        {
            // The key is split back into x and y to test the map bounds.
            int posX, posY;
            string[] spos = key.Split('_');
            // Expects a key of the form "x_y"; any other format throws here.
            posX = int.Parse(spos[0]);
            posY = int.Parse(spos[1]);
            if (posX >= 0 && posX <= MaxPosX && posY >= 0 && posY <= MaxPosY)
            {
                large = false;
            }
            else
            {
                large = true;
            }
        }
        // Alliance footprints and obstacle footprints block whatever mapDic holds; center-city
        // footprints are not checked here.
        return (large || allianceDic.ContainsKey(key) || obstacleDic.ContainsKey(key));
    }
    /// <summary>
    /// 联盟建筑是否建
    /// </summary>
    /// <param name="isOccupy">是否有点被占据</param>
    public void IsBuildAlliance(int posX, int posY, eAlliBuildType type, out bool isOccupy, out bool isTerritoryRange, out bool isBlackLand)
    {
        //是否被占据
        isOccupy = false;
        //是否在自己联盟领地范围内
        isTerritoryRange = true;
        //是否是黑土地
        isBlackLand = false;
        string key;
        // Every type except AllianceBase and Flag must stand wholly inside the player's territory.
        bool isBaseResBuild = (type != eAlliBuildType.AllianceBase && type != eAlliBuildType.Flag);
        // Flags and Towers check one tile; all other types check the even1/radix1 footprint.
        if (type != eAlliBuildType.Flag && type != eAlliBuildType.Tower)
        {
            int dx, dy;
            int[] dire = posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;
            int len = dire.Length;
            for (int i = 0; i < len; i += 2)
            {
                dx = posX + dire[i];
                dy = posY + dire[i + 1];
                key = dx + "_" + dy;
                // Checks stop at the first failing tile, so in the footprint case at most one flag
                // turns on; for example, an occupied first tile leaves isBlackLand false even if a
                // later tile is black land.
                if (IsOccupyPos(ref key))
                {
                    isOccupy = true;
                    break;
                }
                if (IsBlackLand(dx, dy))
                {
                    isBlackLand = true;
                    break;
                }
                if (isBaseResBuild && myTerritoryRangeHS.Contains(key) == false)
                {
                    isTerritoryRange = false;
                    break;
                }
            }
        }
        else
        {
            // In the single-tile case, occupy and black land are both set, and territory is
            // checked as above.
            key = posX + "_" + posY;
            isOccupy = IsOccupyPos(ref key);
            isBlackLand = IsBlackLand(posX, posY);
            if (isBaseResBuild && myTerritoryRangeHS.Contains(key) == false)
            {
                isTerritoryRange = false;
            }
        }
    }

    public bool IsInTerritoryRange(int posX, int posY)
    {
        string key = posX + "_" + posY;
        return myTerritoryRangeHS.Contains(key);
    }
    #endregion
    #region 判断是否是黑土地
    /// <summary>
    /// 黑土地
    /// </summary>
    public bool IsBlackLand(int posX, int posY)
    {
        // Version 1 covers the 20 by 20 block from 290 to 309, and version 2 the block from 140 to
        // 159. Any other version reports every tile as black land, so SetTerritoryRange claims
        // nothing there.
        if (DatabaseManager.MapVersion == 1)
        {
            return (posX >= 290 && posX < 310 && posY >= 290 && posY < 310);
        }
        else if (DatabaseManager.MapVersion == 2)
        {
            return (posX >= 140 && posX < 160 && posY >= 140 && posY < 160);
        }
        else
        {
            return true;
        }
    }
    #endregion
    #region 迁城
    /// <summary>
    /// The old city tile is cleared before the player position changes, because RemoveMapData is
    /// keyed by the current position. The view centre is then moved so the reload jumps to the new
    /// city.
    /// </summary>
    public void MoveCity(MoveCityRes data)
    {
        PlayerDatabase playerDB = DatabaseManager.PlayerDatabase;
        Player player = playerDB.Player;
        RemoveMapData(player.posX, player.posY);
        player.posX = data.x;
        player.posY = data.y;
        // The cost is taken off first and the gains added after.
        playerDB.SetResourceData(data.cost, false, true);
        playerDB.SetResourceData(data.add, true, true);
        DatabaseManager.MapDatabase.mapPosX = data.x;
        DatabaseManager.MapDatabase.mapPosY = data.y;
        Message.instance.Send((int)MessageID.MapJumpTo); //重新载入地图
        UIManager.Instance.HideView("MapMoveCityView");
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapMoveCitySuccess"), 260); //迁城成功
    }
    #endregion
    #region 流亡&重建
    public void Exile()
    {
        // Set before the dialog shows; RebuildCity clears it.
        isExile = true;
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("MapCityExile"), LanguageManager.Instance.GetLanguage("MapCityExileMsg"),
            LanguageManager.Instance.GetLanguage("SKIP"), ExileCallBack, false);
        TaskSkipLogic.Instance.CloseFinger(true);
    }

    private void ExileCallBack()
    {
        // The dialog's button only sends the rebuild request.
        Client.Instance.ClientSender.SendRebuildCity();
    }

    /// <summary>
    /// If the map is already showing, it reloads in place, or reconnects to the player's own server
    /// when viewing across servers; otherwise switching the state to Map loads it.
    /// </summary>
    public void RebuildCity(RebuildCityRes data)
    {
        isExile = false;
        Player p = DatabaseManager.PlayerDatabase.Player;
        p.posX = data.x;
        p.posY = data.y;
        // The castle defence status arrives with the rebuild data.
        DatabaseManager.BuildingDatabase.SetCastleDefenceData(data.status);
        if (GameMain.instance.fsm.State == (int)GameState.Map)
        {
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, p.posX, p.posY);
            }
            else
            {
                Message.instance.Send((int)MessageID.MapJumpTo); //重新载入地图
            }
        }
        else
        {
            GameMain.instance.fsm.State = (int)GameState.Map;
        }
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapRebuildCitySuccess"), 260); //重建城市成功
    }
    #endregion
    #region 获取地图结构
    public MapFieldConfig GetMapFieldConfig(int id)
    {
        MapFieldConfig mapFieldConfig;
        // Null for an unknown id; GetMapFieldConfigByType behaves the same way.
        mapFieldDic.TryGetValue(id, out mapFieldConfig);
        return mapFieldConfig;
    }

    public MapFieldConfig GetMapFieldConfigByType(int type)
    {
        MapFieldConfig mapFieldConfig;
        mapFieldTypeDic.TryGetValue(type, out mapFieldConfig);
        return mapFieldConfig;
    }

    public string GetMapFieldName(int type)
    {
        MapFieldConfig config = DatabaseManager.MapDatabase.GetMapFieldConfigByType(type);
        if (config != null)
        {
            // The config's name is used as a language key.
            return LanguageManager.Instance.GetLanguage(config.name.ToString());
        }
        else
        {
            return string.Empty;
        }
    }

    public string GetResIcon(eResourceType type)
    {
        // Resource types not listed get an empty icon name.
        string icon = string.Empty;
        switch (type)
        {
            case eResourceType.GoldMine:
                icon = "Icon_JinBi";
                break;
            case eResourceType.IronOre:
                icon = "Icon_JinShu";
                break;
            case eResourceType.Quarry:
                icon = "Icon_ShiTou";
                break;
            case eResourceType.Sawmill:
                icon = "Icon_MuTou";
                break;
            case eResourceType.DiamondMine:
                icon = "Icon_ZuanShi";
                break;
        }
        return icon;
    }
    #endregion
    #region 采集操作坐标
    //增减采集点
    public void SetOperatePos(int posX, int posY)
    {
        operateX = posX;
        operateY = posY;
    }

    public bool IsOperatePos(int posX, int posY)
    {
        return operateX == posX && operateY == posY;
    }
    #endregion
    #region 获取地板
    public MapConfig GetMapFloor(int row, int col)
    {
        MapConfig mapConfig;
        // Floor configs are keyed "col_row" in blocks of 10, matching InitMapFloor. Example: area
        // (35,128) becomes key "12_3".
        mapFloorDic.TryGetValue((col + "_" + row), out mapConfig);
        return mapConfig;
    }
    #endregion
    #region 获取外观装饰物
    public MapDecorateConfig GetMapDecorate(int id)
    {
        MapDecorateConfig mapDecorateConfig;
        mapDecorateDic.TryGetValue(id, out mapDecorateConfig);
        return mapDecorateConfig;
    }
    #endregion


    #region 查看商人位置
    public void LookBusinessManPos(UserLookMarketRes data)
    {
        // The reply is kept in businessMan, and the map either reloads in place or the state
        // switches to Map.
        businessMan = data;
        if (GameMain.instance.fsm.State == (int)GameState.Map)
        {
            Message.instance.Send((int)MessageID.MapJumpTo); //重新载入地图
        }
        else
        {
            GameMain.instance.fsm.State = (int)GameState.Map;
        }
    }
    #endregion

    #region 跳转建筑取坐标
    public void SetJumpOpenPos(int posX, int posY)
    {
        jumpOpenX = posX;
        jumpOpenY = posY;
    }
    #endregion

    /// <summary>
    /// centerCityDic is not cleared here or in CrossClear.
    /// </summary>
    public void Clear()
    {
        // Full reset when leaving the map: cached tiles and territory tables are emptied, and
        // every stored position goes back to -1, the unset value.
        mapDic.Clear();
        allianceDic.Clear();
        obstacleDic.Clear();
        gridTerritoryRangeDic.Clear();
        allianceTerritoryRangeDic.Clear();
        myTerritoryRangeHS.Clear();
        isExile = false;
        SetOperatePos(-1, -1);
        SetJumpOpenPos(-1, -1);
        mapPosX = -1;
        mapPosY = -1;
        businessMan = null;
    }

    /// <summary>
    /// Unlike Clear, this keeps exile, the jump and operate positions and the view centre, and
    /// tells listeners to clear the map first.
    /// </summary>
    public void CrossClear()
    {
        Message.instance.Send((int)MessageID.MapClear);
        mapDic.Clear();
        allianceDic.Clear();
        obstacleDic.Clear();
        gridTerritoryRangeDic.Clear();
        allianceTerritoryRangeDic.Clear();
        myTerritoryRangeHS.Clear();
    }

    #region 数据初始化
    private void InitMapField()
    {
        mapFieldDic = ConfigManager.Instance.GetConfigs<MapFieldConfig>();
        mapFieldTypeDic = new Dictionary<int, MapFieldConfig>();
        // Only level-1 configs go into the by-type table; a second level-1 entry of the same type
        // throws.
        foreach (MapFieldConfig config in mapFieldDic.Values)
        {
            if (config.level == 1)
            {
                mapFieldTypeDic.Add(config.type, config);
            }
        }
    }

    /// <summary>
    /// 初始化地图地板
    /// </summary>
    public void InitMapFloor()
    {
        if (mapFloorDic == null)
        {
            mapFloorDic = new Dictionary<string, MapConfig>();
        }
        mapFloorDic.Clear();
        string key;
        var configs = ConfigManager.Instance.GetConfigs<MapConfig>();
        foreach (MapConfig config in configs.Values)
        {
            // area[1] is divided into the first key part and area[0] into the second; the int cast
            // truncates, so each key covers a 10x10 block. A repeated block throws on Add.
            key = (int)(config.area[1] / 10f) + "_" + (int)(config.area[0] / 10f);
            mapFloorDic.Add(key, config);
        }
    }

    private void InitMapDecorate()
    {
        mapDecorateDic = ConfigManager.Instance.GetConfigs<MapDecorateConfig>();
        foreach (MapDecorateConfig config in mapDecorateDic.Values)
        {
            // Each decorate config parses its grid once, at load.
            config.ParserGrid();
        }
    }
    #endregion

    /// <summary>
    /// 判断资源是否属于盟友资源
    /// </summary>
    public bool IfBattleMengYouRes(int posX, int posY)
    {
        // Expects data at the tile; an empty tile makes data null here.
        MapData data = GetMapData(posX, posY);
        // True only for a resource owned by the player's own alliance, and the alert shows in that
        // case; a player with an empty alliance id never matches.
        if (data.type == eMapType.Resource && !DatabaseManager.PlayerDatabase.Player.allianceId.Equals(string.Empty) &&
            data.mapRes.gid.Equals(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DontAttAllFriendResource"), 260);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 跳转到外服指定的地图坐标
    /// </summary>
    public void JumpOtherServerMap(int serverId, int posX, int posY)
    {
        PosX = posX;
        PosY = posY;
        // A serverId of 0 means the player's own server.
        if (serverId == 0)
        {
            serverId = DatabaseManager.WorldMapDatabase.myServerId;
        }

        // Changing server reconnects and leaves the current map; the stored PosX/PosY are set
        // first so they can be used once the new map loads.
        if (serverId != DatabaseManager.WorldMapDatabase.currentCheckServerId)
        {
            if (serverId != DatabaseManager.WorldMapDatabase.myServerId)
            {
                // choiceEnterServerId is recorded only when the target is not the player's own
                // server.
                DatabaseManager.WorldMapDatabase.choiceEnterServerId = serverId;
            }
            // The new server's map opens there (MapSceneLogic reads mapPosX/mapPosY), not where the
            // map was last left (MainUIView.scenePos).
            mapPosX = posX;
            mapPosY = posY;
            sceneIsChanged = false;
            // Disconnects, connects to the target server, then sends the leave-map request, in
            // that order.
            GameMain.instance.connectMapLogic.DisconnectCurrent();
            GameMain.instance.connectMapLogic.ConnectMapServer(serverId);
            Client.Instance.ClientSender.SendLeaveMap();
        }
        else if (DatabaseManager.BattleDatabase.isGoTo)
        {
            // On the same server, a pending battle jump goes first and its flag is cleared after
            // sending; otherwise a plain jump to the tile is sent.
            Message.instance.Send((int)MessageID.MapJumpToBattleResult, DatabaseManager.BattleDatabase.battleData);
            DatabaseManager.BattleDatabase.isGoTo = false;
        }
        else
        {
            Message.instance.Send((int)MessageID.MapSetOperate, JumpType.MapPos, posX, posY);
        }
    }
    #region 怪物
    /// <summary>
    /// Linear search for the config with this type and level; returns its id, or 0 when none
    /// matches.
    /// </summary>
    public int GetMonCfgByNum(int type, int level)
    {
        var its = mapMonsterDic.GetEnumerator();
        while (its.MoveNext())
        {
            if (its.Current.Value.type == type && its.Current.Value.level == level)
            {
                return its.Current.Value.id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the first config of the type in dictionary enumeration order, or null when none
    /// matches.
    /// </summary>
    public MonsterConfig GetMonCfgBytype(int type)
    {
        var its = mapMonsterDic.GetEnumerator();
        while (its.MoveNext())
        {
            if (its.Current.Value.type == type)
            {
                return its.Current.Value;
            }
        }
        return null;
    }

    //判断怪物是否可选
    public bool IsCanAttack(eMonsterType type, int id)
    {
        // Starts at the stored id and follows unlock links until 0; for example, if stored 3
        // unlocks to 2, 2 to 1 and 1 to 0, then ids 3, 2 and 1 are allowed and 4 is not.
        if (attackMonStateDic.ContainsKey(type))
        {
            int attackID = attackMonStateDic[type];
            do
            {
                if (attackID == id)
                {
                    return true;
                }
                attackID = GetUnlockID(attackID);
            }
            while (attackID > 0);
        }
        return false;
    }

    /// <summary>
    /// Gives 0 for an unknown id, which ends IsCanAttack's walk.
    /// </summary>
    int GetUnlockID(int id)
    {
        if (mapMonsterDic.ContainsKey(id))
        {
            return mapMonsterDic[id].unlock;
        }
        return 0;
    }

    /// <summary>
    /// The config named by the id's unlock field, or null.
    /// </summary>
    public MonsterConfig GetLastConfig(int id)
    {
        var unlockID = GetUnlockID(id);
        return GetMonsterConfig(unlockID);
    }

     /// <summary>
     /// The config named by nextLevel, or null for an unknown id.
     /// </summary>
     public MonsterConfig GetNextConfig(int id)
    {
        if (mapMonsterDic.ContainsKey(id))
        {
            return GetMonsterConfig(mapMonsterDic[id].nextLevel);
        }
        return null;
    }

    public MonsterConfig GetMonsterConfig(int id)
    {
        MonsterConfig monsterConfig;
        mapMonsterDic.TryGetValue(id, out monsterConfig);
        return monsterConfig;
    }

    //判断是否会增加次数
    public bool IsFristMonster(eMonsterType type, int id)
    {
        // With a stored id, only its next level counts; with none, only a level-1 config counts.
        // Example: stored 5 with nextLevel 6 returns true for 6 alone.
        if (attackMonStateDic.ContainsKey(type))
        {
            MonsterConfig config = GetNextConfig(attackMonStateDic[type]);
            if (config != null)
            {
                return id == config.id;
            }
        }
        else
        {
            MonsterConfig curConfig = GetMonsterConfig(id);
            if (curConfig != null)
            {
                return curConfig.level == 1;
            }
        }
        return false;
    }

    public void MarchNpcStatusPush(MarchNpcStatusPush body)
    {
        remainAttackNum = body.current;
        buyAttackCount = body.count;
        for (int i = 0, imax = body.mons.Count; i < imax; i++)
        {
            Couple item = body.mons[i];
            eMonsterType type = (eMonsterType)item.k;
            // The indexer overwrites the stored id for each type the push names.
            attackMonStateDic[type] = item.v;
            // attMonList is keyed by monster type; an unknown id stores null.
            attMonList[item.k] = GetMonsterConfig(item.v);
        }
        // Sent once after every pair has been applied.
        Message.instance.Send((int)MessageID.MapInitMonsterListInfo);
    }

    void InitMonster()
    {
        string Parameter = LanguageManager.Instance.GetParameter("NpcRefreshOrder");
        var ht = Json.Deserialize(Parameter) as List<object>;

        // Each type starts with a refresh time of 0, and duplicates are ignored. A parameter that
        // is not a JSON array makes ht null.
        for (int i = 0; i < ht.Count; i++)
        {
            // Each entry is converted with Convert.ToInt32 before the duplicate check.
            if (MonDictionary.ContainsKey(Convert.ToInt32(ht[i])) == false)
            {
                MonDictionary.Add(Convert.ToInt32(ht[i]), 0);
            }
        }
    }

    /// <summary>
    /// Spreads refresh times over the NpcRefreshOrder cycle, starting with the given type and
    /// wrapping from the count back to 1. The first type gets time, and each later one adds
    /// NpcRefreshTime. Example: 3 types, start 2, time 10, step 60 gives 2:10, 3:70, 1:130.
    /// </summary>
    public void SetMonsterTime(int type, int time)
    {
        int allTime = Convert.ToInt32(LanguageManager.Instance.GetParameter("NpcRefreshTime"));

        string Parameter = LanguageManager.Instance.GetParameter("NpcRefreshOrder");
        var ht = Json.Deserialize(Parameter) as List<object>;

        int addTime = time;

        // Runs once for each listed type; the type wraps to 1 after passing the list's length.
        for (int i = 1; i < ht.Count + 1; i++)
        {
            // On the first pass both branches would write the same value, since addTime starts at
            // time. A type missing from MonDictionary is skipped, but it still takes one step of
            // NpcRefreshTime.
            if (i == 1 && isContain(type))
            {
                MonDictionary[type] = time;
            }
            else if (isContain(type))
            {
                MonDictionary[type] = addTime;
            }
            addTime += allTime;
            type++;
            if (type > ht.Count)
            {
                type = 1;
            }
        }
        Message.instance.Send((int)MessageID.Map_MapGridTerritoryRange);
        // Every monster on the map is cleared after a refresh schedule arrives.
        RemoveAllMonster();
    }

    bool isContain(int type)
    {
        if (MonDictionary.ContainsKey(type))
        {
            return true;
        }
        return false;
    }

    //通过Mon type取时间
    public int GetTimeByMonsterType(int type)
    {
        // An unknown type logs an error and returns 0.
        int time = 0;
        if (MonDictionary.TryGetValue(type, out time))
        {
            return time;
        }
        else
        {
            Debuger.LogError("没有找到当前怪物type " + type);
        }
        return time;
    }
    #endregion 

    public static bool isDistanceTips = false;//地图内列表中的显示


}

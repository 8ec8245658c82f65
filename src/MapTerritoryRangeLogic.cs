/*
 * Draws alliance territory on the map in two passes run by SetData. The first pass keeps one
 * tinted hex sprite per visible cell in clashDic, keyed like mapDatabase.GridTerritoryRange. The
 * second keeps border pieces per alliance in allianceDic, keyed like AllianceTerritoryRange. Each
 * pass diffs against its dictionary: keys seen again are kept or updated, and keys left over in a
 * snapshot list are removed afterwards. Dispose nulls both dictionaries, so SetData must not be
 * called after it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟领地范围逻辑 显示六边形栅格
/// </summary>
public class MapTerritoryRangeLogic
{

    /// <summary>
    /// Parent of every grid sprite and hex side created here.
    /// </summary>
    private Transform container;

    private Dictionary<string, MapGridSprite> clashDic; // 冲突范围 以格子做单位
    private Dictionary<string, List<MapHexSide>> allianceDic; // 联盟范围 以联盟做单位

    private MapDatabase mapDatabase;

    // 构造函数
    public MapTerritoryRangeLogic(Transform container)
    {
        this.container = container;
        clashDic = new Dictionary<string, MapGridSprite>();
        allianceDic = new Dictionary<string, List<MapHexSide>>();
        mapDatabase = DatabaseManager.MapDatabase;
    }

    // 初始化数据表
    public void SetData()
    {
        // 刷新冲突框 已经存在的则更新 不存在则创建
        SetClash();
        // 刷新联盟边框 已经存在的则先删除后创建 不存在则创建
        SetSide();
    }

    // 清空
    public void Dispose()
    {
        if (clashDic != null)
        {
            foreach (var grid in clashDic.Values) { grid.Dispose(); }
            clashDic.Clear();
            clashDic = null;
        }
        if (allianceDic != null)
        {
            int i, len;
            foreach (var list in allianceDic.Values)
            {
                for (len = list.Count, i = 0; i < len; i++) { list[i].Dispose(); }
                list.Clear();
            }
            allianceDic.Clear();
            allianceDic = null;
        }
        MapHexSide.Clear();
        mapDatabase = null;
        container = null;
    }

    // 更新冲突框
    private void SetClash()
    {
        // 遍历冲突范围数据 如果数据存在 那么从ClashDic中删除 并创建
        // 如果数据不存在 并且ClashDic中 已经存在 那么删除 并Remove
        string posKey;
        string[] posValue;
        int posX, posY;
        float wx, wy;
        bool isMy;
        bool isOther;
        MapGridSprite mapGridSprite;
        MapGridSpriteType type;

        // Snapshot of the current keys; each cell still present and on screen is struck off, so
        // whatever remains after the loop is removed.
        List<string> temp = new List<string>(clashDic.Keys);

        string myAllianceId = DatabaseManager.PlayerDatabase.Player.allianceId;

        var gridTerritoryRangeTemp = mapDatabase.GridTerritoryRange;
        foreach (var item in gridTerritoryRangeTemp)
        {
            posKey = item.Key;
            posValue = posKey.Split('_');

            // Keys have the form x_y; int.Parse throws on any other form.
            posX = int.Parse(posValue[0]);
            posY = int.Parse(posValue[1]);

            HexUtils.GridToWorld(posX, posY, out wx, out wy);
            // Only cells inside MapUtils' current rectangle get sprites; an off-screen cell stays
            // in temp, so its sprite is removed below.
            if (MapUtils.IsPointRect(wx, wy, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
            {
                temp.Remove(posKey);
                // With no player alliance id, GetGridType leaves isMy false, so every cell that
                // does not clash is shown white.
                if (IsTerritoryRangeClash(ref posKey, item.Value))
                {
                    type = MapGridSpriteType.Red; // 发生冲突 显示红色的格子 代表领地范围重合
                }
                else
                {
                    GetGridType(ref posKey, item.Value, ref myAllianceId, out isMy, out isOther);
                    if (isMy)
                    {
                        type = isOther ? MapGridSpriteType.Red : MapGridSpriteType.Green; // 仅本联盟 显示绿色格子 混有其他联盟显示红色格子
                    }
                    else
                    {
                        type = MapGridSpriteType.White; // 非本联盟 显示白色格子
                    }
                }
                // Existing sprites are reused and only their Type changes; new ones are placed at
                // the cell with alpha 0.07.
                if (!clashDic.TryGetValue(posKey, out mapGridSprite))
                {
                    mapGridSprite = MapGridSprite.Create(type, container);
                    mapGridSprite.SetPosition(posX, posY);
                    mapGridSprite.SetAlpha(0.07f);
                    clashDic.Add(posKey, mapGridSprite);
                }
                mapGridSprite.Type = type;
            }
        }
        for (int i = 0, len = temp.Count; i < len; i++)
        {
            if (clashDic.TryGetValue(temp[i], out mapGridSprite))
            {
                clashDic.Remove(temp[i]);
                mapGridSprite.Remove();
            }
        }
    }

    // 更新联盟边框
    private void SetSide()
    {
        HexData data;
        MapHexSide mapHexSide;
        List<HexData> list;
        List<MapHexSide> mapHexSides;
        int i, len, j, lenAround, k;
        Vector3 offset = Vector3.zero; // 轴心坐标
        // Same snapshot-and-strike pattern as SetClash, applied per alliance id.
        List<string> temp = new List<string>(allianceDic.Keys);

        // 遍历联盟领地范围数据 如果数据存在 那么从AllianceDic中删除 然后删除数据 创建Hex边框数据 加入列表
        // 如果数据不存在 但allianceDic存在 那么删除 allianceId 从列表中清空数据 同时删除
        var arTemp = mapDatabase.AllianceTerritoryRange;
        foreach (var item in arTemp)
        {
            temp.Remove(item.Key);
            // A first element of 1 forces a rebuild: the old border is removed and the flag reset
            // to 0, so the TryGetValue below misses and the border is built again.
            if (item.Value[0] == 1)
            {
                RemoveAllianceTerritoryRange(item.Key);
                item.Value[0] = 0;
            }
            if (allianceDic.TryGetValue(item.Key, out mapHexSides)) continue; // 这个数据已存在 不需要更新
            mapHexSides = new List<MapHexSide>();
            allianceDic.Add(item.Key, mapHexSides);

            // Each cell returned by GetAround supplies its world position as the offset for its
            // pieces: one Hex_L piece for each of the six directions whose GetLType is positive,
            // and one Hex_C piece for each entry of c.
            list = HexUtils.GetAround(item.Value);
            lenAround = list.Count;
            for (i = 0; i < lenAround; i++)
            {
                data = list[i];
                HexUtils.GridToWorld(data.x, data.y, out offset.x, out offset.z);
                // l是小边框
                for (k = 0; k < 6; k++)
                {
                    j = data.GetLType(k);
                    if (j > 0)
                    {
                        mapHexSide = MapHexSide.Create(container);
                        mapHexSide.SetData("Hex_L" + j, ref offset);
                        mapHexSides.Add(mapHexSide);
                    }
                }
                // c是中边框
                len = data.c.Count;
                for (k = 0; k < len; k++)
                {
                    mapHexSide = MapHexSide.Create(container);
                    mapHexSide.SetData("Hex_C" + data.c[k], ref offset);
                    mapHexSides.Add(mapHexSide);
                }
            }
        }
        for (i = 0, len = temp.Count; i < len; i++) { RemoveAllianceTerritoryRange(temp[i]); }
    }

    // 移除联盟领地范围
    private void RemoveAllianceTerritoryRange(string allianceId)
    {
        // Unknown ids are ignored; the pieces are removed with Remove, whereas Dispose calls
        // Dispose on them instead.
        List<MapHexSide> list;
        if (allianceDic.TryGetValue(allianceId, out list))
        {
            allianceDic.Remove(allianceId);
            for (int i = 0, len = list.Count; i < len; i++) { list[i].Remove(); }
            list.Clear();
            list = null;
        }
    }

    // 获得 1.联盟格子 2.敌人格子
    private void GetGridType(ref string posKey, List<string> list, ref string allianceId, out bool isMy, out bool isOther)
    {
        // Prefix matching: an entry starting with the player's alliance id sets isMy, and any
        // other entry sets isOther. Example: id A1 with entries A1x and B2y sets both, which
        // SetClash shows as red.
        isMy = isOther = false;
        if (!string.IsNullOrEmpty(allianceId))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].StartsWith(allianceId)) { isMy = true; }
                else { isOther = true; }
            }
        }
    }

    // 检测冲突
    public bool IsTerritoryRangeClash(ref string posKey, List<string> list)
    {
        // Only a cell holding a User-type map entry can clash; a cell with no map data or of any
        // other type returns false.
        var mapData = mapDatabase.GetMapData(ref posKey, false);
        if (mapData != null && mapData.type == eMapType.User)
        {
            // 基地不存在 可能已经被偷家 算冲突
            if (string.IsNullOrEmpty(mapData.mapUser.gid)) return true;
            // 判断领地范围是否设置正确 只要有一个领地范围不是本联盟的 判断是冲突 即联盟内不允许互相覆盖领地范围
            for (int i = 0; i < list.Count; i++) { if (!list[i].StartsWith(mapData.mapUser.gid)) return true; }
        }
        return false;
    }

}

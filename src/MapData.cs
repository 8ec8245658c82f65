/*
 * Map cell record whose kind-specific payload sits in one of several nullable sub-objects. A
 * static stack pools instances. AddToPool clears lists and config references on the resource,
 * monster, alliance and obstacle payloads before pushing. GetAtPool pops one or allocates a new
 * one. A popped object still carries its previous mid, type, coordinates and other payload
 * references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;
using System;

public class MapData
{
    public string mid;//地图ID SMapPos形成的id
    public eMapType type;//地图数据类型
    public int posX;//X轴坐标
    public int posY;//Y轴坐标

    public MapUserData mapUser;//地图玩家数据
    public MapResData mapRes;//地图资源数据
    public MapMonsterData mapMonster;//地图野怪数据
    public MapAllianceData mapAlliance;//地图联盟占领数据
    public MapObstacleData mapObstacle;//地图障碍数据
    public MapCenterCityData mapCenterCity;//地图中心城市数据
    public MapSiegeWeaponData mapSiegeWeaponData;//地图攻城武器数据
    public MapPickResourceData mapPickResourceData;//地图采集资源数据
    public MapCrossDoorData mapCrossDoorData;//跨服传送门数据

    private static Stack<MapData> pools = new Stack<MapData>();//对象池
    public static void AddToPool(MapData data)
    {
        if (data.mapRes != null)
        {
            data.mapRes.armys.Clear();
            data.mapRes.config = null;
        }
        if (data.mapMonster != null)
        {
            data.mapMonster.config = null;
        }
        if (data.mapAlliance != null)
        {
            data.mapAlliance.posList.Clear();
            data.mapAlliance.config = null;
        }
        if (data.mapObstacle != null)
        {
            data.mapObstacle.posList.Clear();
        }

        pools.Push(data);
    }
    public static MapData GetAtPool()
    {
        if (pools.Count > 0)
        {
            return pools.Pop();
        }

        return new MapData();
    }

    /// <summary>
    /// Fills attackGrid with the valid cells of the outer offset table, then removes any that also
    /// appear in the inner table. Offsets are read as x,y pairs. Tables are picked by whether posX
    /// is even; a negative odd x gives -1 and also takes the odd tables. mapSiegeWeaponData must be
    /// set.
    /// </summary>
    public void CaculateAttackGrid()//计算攻城车攻击列表
    {
        mapSiegeWeaponData.attackGrid.Clear();
        int[] cir1 = posX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;//内部
        int[] cir3 = posX % 2 == 0 ? HexUtils.even3Circle : HexUtils.radix3Circle;//外部
        int i;
        SMapPos pos;
        for (i = 0; i < cir3.Length; i = i + 2)
        {
            pos = new SMapPos(posX + cir3[i], posY + cir3[i + 1],0);
            if (pos.isValid())
            {
                mapSiegeWeaponData.attackGrid.Add(pos);
            }
        }
        for (i = 0; i < cir1.Length; i = i + 2)
        {
            pos = new SMapPos(posX + cir1[i], posY + cir1[i + 1], 0);
            if (pos.isValid()&&mapSiegeWeaponData.attackGrid.Contains(pos))
            {
                mapSiegeWeaponData.attackGrid.Remove(pos);
            }
        }
    }
}

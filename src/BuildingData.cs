/*
 * Models one city building slot. The area id is stored as the Inventory ID, and a buildingID of 0
 * or below means an empty slot. Each SetBuilding overload resolves the config, localized text,
 * prefab path and type for a positive id, or resets them for an empty slot. The queue overload
 * also takes the state and end time from a BuildQueueData and picks the battle-mode prefab from a
 * per-area list. Resources are kept as a base amount plus a time stamp, and ResCurrent
 * extrapolates from the config's hourly rate.
 */
using System;
using Dragon;
using UnityEngine;

/// <summary>
/// 城建数据
/// </summary>
public class BuildingData : Inventory
{
    #region 建筑属性

    public int buildingID;
    public BuildingConfig config;
    public eBuildingType Type;
    public eBuildingGrid Grid;
    public eBuildingState State;

    public int lastTime;

    #endregion

    #region 资源属性

    private int resCurrent;
    private int resTime;
    public int resLastTime;
    public int resLimit;
    public float showResTime;

    #endregion

    #region 通用接口

    /// <summary>
    /// 模型名
    /// </summary>
    public string Prefab;
    public eResMode eResMode;
    public bool IsChangeModeFree = true;
    public BuildingData(int areaID, int buildingID)
    {
        ID = areaID;
        // SetBuilding and the Grid lookup both depend only on their own ids, so the slot's grid is
        // set even when the slot is empty.
        SetBuilding(buildingID);
        Grid = DatabaseManager.BuildingDatabase.GetGridConfig(areaID);
    }

    public int Level
    {
        // An empty slot, which has no config, reports level 0.
        get { return config != null ? config.level : 0; }
    }

    public bool IsMove
    {
        // buildingID is checked first so that config is not read for an empty slot.
        get { return buildingID > 0 && config.isRemove != 0; }
    }

    #endregion

    #region 设置接口

    public void SetBuilding(int buildingID, int type = -1, eBuildingState state = eBuildingState.Normal)
    {
        this.buildingID = buildingID;
        // A type of 1 selects the res2 prefab and any other value selects res. The state argument
        // is applied only for a positive id.
        if (buildingID > 0)
        {
            config = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildingID);
            Name = LanguageManager.Instance.GetLanguage(config.name.ToString());
            Description = LanguageManager.Instance.GetLanguage(config.description.ToString());
            //是否是高塔/箭楼/市场的战斗模式
            if (type == 1)
            {
                Prefab = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
            }
            else
            {
                Prefab = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res).pathWithName;
            }
            Type = (eBuildingType)(short)config.buildingType;
            State = state;
        }
        else
        {
            // For an empty slot Type and State keep their previous values; only config, text,
            // prefab and resource counters are reset.
            config = null;
            Name = string.Empty;
            Description = string.Empty;
            Prefab = string.Empty;

            resCurrent = 0;
            resTime = 0;
            resLastTime = 0;
        }
    }

    public void SetBuilding(BuildQueueData info, System.Collections.Generic.List<CommonMapIntInt> typeInfo = null)
    {
        buildingID = info.buildingId;
        int armyType = -1;
        if (buildingID > 0)
        {
            config = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildingID);
            Name = LanguageManager.Instance.GetLanguage(config.name.ToString());
            Description = LanguageManager.Instance.GetLanguage(config.description.ToString());

            if (typeInfo != null)
            {
                for (int i = 0; i < typeInfo.Count; i++)
                {
                    // If several entries share this areaId, the last one's value wins. No match
                    // leaves -1, which selects the normal prefab.
                    if (info.areaId == typeInfo[i].key)
                    {
                        armyType = typeInfo[i].value;
                    }
                }
            }

            //是否是高塔/箭楼/市场的战斗模式
            if (armyType == 1)
            {
                Prefab = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
            }
            else
            {
                Prefab = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res).pathWithName;
            }
            Type = (eBuildingType)(short)config.buildingType;
            State = info.buildngtype;
            // lastTime holds the queue end time, which IsFree compares with the current system
            // time.
            lastTime = info.endTime;
            //从数据到显示状态的.
            if (info.buildngtype == eBuildingState.Construction || info.buildngtype == eBuildingState.Levelup)
                info.icon = "Jd_shengji";
            else if (info.buildngtype == eBuildingState.Destroy)
                info.icon = "Jd_chaichu";
        }
        else
        {
            config = null;
            Name = string.Empty;
            Description = string.Empty;
            Prefab = string.Empty;

            resCurrent = 0;
            resTime = 0;
            resLastTime = 0;
        }
    }

    #endregion

    #region 资源接口

    public int ResCurrent
    {
        // The value is the base plus elapsed time over 3600 times parameter[0], truncated to int.
        // Example: base 100, 1800 elapsed and a rate of 500 give 100 + (int)(0.5 * 500) = 350.
        get { return resCurrent + (int)((DatabaseManager.SysTime - resTime) / 3600f * config.parameter[0]); }

        set
        {
            // Setting the value also stamps resTime, so later reads accrue only from this moment.
            resTime = DatabaseManager.SysTime;
            resCurrent = value;
        }
    }

    public bool IsHarvest
    {
        get
        {
            // Only the four resource building types in the Normal state qualify, and only after
            // the realtime clock passes showResTime.
            if (Time.realtimeSinceStartup > showResTime && State == eBuildingState.Normal
                && (Type == eBuildingType.GoldOre
                || Type == eBuildingType.IronOre
                || Type == eBuildingType.Quarry
                || Type == eBuildingType.Sawmill))
            {
                // The building is ready once the stored amount reaches 0.2% of the limit; for
                // example, a limit of 10000 needs at least 20.
                return (float)ResCurrent / resLimit >= 0.002f;
            }

            return false;
        }
    }

    public bool IsFree
    {
        get
        {
            // A building in any state other than Normal is free when its remaining time is above 0
            // and at most freeTime. Example: with freeTime 300, a remaining time of 200 is free,
            // while 0 or 400 is not.
            return State != eBuildingState.Normal && lastTime - DatabaseManager.SysTime <= DatabaseManager.PlayerDatabase.freeTime && lastTime - DatabaseManager.SysTime > 0;
        }
    }

    #endregion
}

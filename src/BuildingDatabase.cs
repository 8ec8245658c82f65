/*
 * Keeps the client's copy of the player's city buildings, keyed by plot (area) ID, together with
 * the static building, grid, amount, grid-limit and wall-tech configs it loads when constructed.
 * Server data comes in through SetBuildings, SetResource, BuildRef, BuildComplete and
 * ReciveChangePos. These update the BuildingData entries in buildingDic and then post numbered
 * messages through Message.instance, show alerts and play sounds. The Reqs* methods only send
 * requests through Client.Instance.ClientSender; the state changes happen later, when the matching
 * response handler runs. SetBuildings caches the castle entry, and build allowances, unlock checks
 * and grid unlocks read that cache, so SetBuildings must run before them. Clear resets the
 * per-session state but keeps the configs.
 */
using Dragon;
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingDatabase
{
    /// <summary>
    /// Grid configs keyed by grid ID; GetGridConfig uses them to turn a grid ID into an
    /// eBuildingGrid.
    /// </summary>
    private Dictionary<int, GridConfig> gridDic;
    /// <summary>
    /// Every building config keyed by building ID. One ID stands for one building type at one
    /// level, and its upgradeTo field gives the ID of the next level's config.
    /// </summary>
    private Dictionary<int, BuildingConfig> configDic;
    private Dictionary<int, WallTechConfig> WallTechConfigDIc;
    /// <summary>
    /// One config per building type, taken from the IDs in the "initBuildFirst" parameter;
    /// GetBuildingConfig(type) and the plot build menus read it.
    /// </summary>
    public Dictionary<eBuildingType, BuildingConfig> typeConfigDic;
    /// <summary>
    /// All configs grouped by building type, built from configDic. Each list follows configDic's
    /// enumeration order, so lookups by level search it linearly.
    /// </summary>
    private Dictionary<eBuildingType, List<BuildingConfig>> typeConfigsDic;
    /// <summary>
    /// Keyed by castle building ID. buildNum maps a building type, written as a decimal string, to
    /// how many buildings of that type that castle level allows.
    /// </summary>
    private Dictionary<int, BuildingAmountConfig> amountDic;
    /// <summary>
    /// Every GridLimitConfig. Each one lists the plot IDs it covers in gridId and the castle level
    /// it needs in unLockLimit.
    /// </summary>
    private List<GridLimitConfig> gridLimitList;

    /// <summary>
    /// Player buildings keyed by area ID. Entries are never removed here; emptied plots keep an
    /// entry with building ID 0, and most queries skip entries whose buildingID is not above 0.
    /// </summary>
    public Dictionary<int, BuildingData> buildingDic;
    public Dictionary<int, GameObject> buildingTimelabDic;
    /// <summary>
    /// Building types offered on city plots and on resource plots, in the order given by the
    /// "cityGridOrder" and "resGridOrder" parameters.
    /// </summary>
    private List<eBuildingType> initCityBuildList;
    private List<eBuildingType> initResBuildList;
    /// <summary>
    /// The first Castle entry SetBuildings finds. It is null until then and after Clear, and many
    /// methods here dereference it without a check.
    /// </summary>
    private BuildingData castleBuilding;

    //建筑中心倒计时
    public Dictionary<int, BuildingTimeItem> buildingTimeDic;
    /// <summary>
    /// Tripod objects keyed by the slot number from the "TripodPara" parameter; InitOtherMod builds
    /// it again on every call.
    /// </summary>
    public Dictionary<int, GameObject> OtherModDic;
    /// <summary>
    /// The same IDs as buildingTimeDic, kept in the order the parameter lists them.
    /// </summary>
    public List<int> buildingTimeList;

    //建筑中心里面的倒计时
    public BuildQueueData hospitalTime;
    public BuildQueueData laboratoryTime;
    public BuildQueueData forgeEquipTime;
    /// <summary>
    /// Training queues; CheckBuildRoleAnim sends one animation message per entry.
    /// </summary>
    public List<BuildQueueData> trainingTimeList;
    public BuildQueueData revenueTime;
    public BuildQueueData dragonTime;

    /// <summary>
    /// Clear resets most of these flags and callbacks, but not isShowWishPao, isFreeWish,
    /// isDragonPao, isChangeBuild or isSkillHarvest.
    /// </summary>
    public bool isHospitalPao = false;
    public BuildingCallBack hospitalCallBack = null;
    public bool isLaboratoryPao = false;
    public List<int> trainingPaoList = new List<int>();
    public TrainingPaoCallBack trainingCallBack = null;

    public bool isRankPao = false;
    public bool isRevenuePao = false;
    public bool isPubReward = false;
    public bool isShowWishPao = false;
    public bool isPubTask = false;
    /// <summary>
    /// Set to true by CheckConstruct when a Wish building finishes construction.
    /// </summary>
    public bool isFreeWish = false;
    public bool isWarehouseInterest = false;
  
    /// <summary>
    /// Wall status from the server. Its endBurn, last and modifyWall fields arrive as relative
    /// seconds and are stored as absolute system time.
    /// </summary>
    public WallStatus castleDefenceData;
    /// <summary>
    /// Area ID of the building the player is working on. BuildComplete closes that building's views
    /// when its push matches this ID.
    /// </summary>
    public int operateBuildID;
    public int openBuildingViewTime = 0;
    /// <summary>
    /// Fixed buildings that are not in buildingDic, built from the "OtherBuildingConfig" parameter
    /// with area IDs counted from 1.
    /// </summary>
    public List<BuildingData> otherBuildings;
    /// <summary>
    /// IDs of GridLimitConfig groups recorded as unlocked; SetUnlockId keeps it free of duplicates.
    /// </summary>
    private List<int> unlockId;

    public bool isChangeBuild = false;
    /// <summary>
    /// Set by UseSkillHarvest(true) and cleared by the next call that finds it set, which starts
    /// the harvest camera move.
    /// </summary>
    public bool isSkillHarvest = false;
    public BuildQueueData marketTime;

    public BuildQueueData siegeMakeTime;
    public BuildQueueData siegeUpTime;

    public eBuildingType soundBuilding;

    /// <summary>
    /// A pending jump request; CheckJump sends it once and then resets it to None and null.
    /// </summary>
    public eBuildingType jumpBuilding;
    public object jumpBuildingParam;

    /// <summary>
    /// A pending grid jump, consumed by CheckJump in the same way as jumpBuilding.
    /// </summary>
    public eBuildingType jumpGrid;
    public object jumpGridParam;

    public GridData gridData = null;
    public bool isDragonPao = true;
    public bool isCheckUnlockBuildView = false;

    public float homeAnimPeopleScale = 0.7f;

    public UserBuildTechInfoRes info;

    /// <summary>
    /// Home build objects keyed by area ID and read by HomeBuildingData; this class never assigns
    /// it.
    /// </summary>
    public Dictionary<int, HomeBuild> buildDic;

    public bool isChangeMode = false;
    public HomeBuild crtHomeBuild;

    /// <summary>
    /// Loads the config tables, creates the collections, then builds the type indexes and the
    /// grid-limit list. InitBuildingTypeConfig reads configDic and fills typeConfigDic,
    /// typeConfigsDic and the two menu lists, so all of those must exist first.
    /// </summary>
    public BuildingDatabase()
    {
        gridDic = ConfigManager.Instance.GetConfigs<GridConfig>();
        configDic = ConfigManager.Instance.GetConfigs<BuildingConfig>();
        amountDic = ConfigManager.Instance.GetConfigs<BuildingAmountConfig>();
        WallTechConfigDIc = ConfigManager.Instance.GetConfigs<WallTechConfig>();
        typeConfigDic = new Dictionary<eBuildingType, BuildingConfig>();
        typeConfigsDic = new Dictionary<eBuildingType, List<BuildingConfig>>();
        gridLimitList = new List<GridLimitConfig>();
        unlockId = new List<int>();
        buildingDic = new Dictionary<int, BuildingData>();
        buildingTimelabDic = new Dictionary<int, GameObject>();
        initCityBuildList = new List<eBuildingType>();
        initResBuildList = new List<eBuildingType>();
        trainingTimeList = new List<BuildQueueData>();
        trainingPaoList = new List<int>();

        InitBuildingTypeConfig();

        // gridLimitList must already be created here, because InitGridLimit only adds to it.
        InitGridLimit();
    }

    /// <summary>
    /// Creates or updates one entry per server area and marks the grid group containing each area
    /// as unlocked. It then caches the first Castle found. If there is no castle, castleBuilding
    /// keeps its previous value; a null list skips all of this but still sets up the fixed
    /// buildings.
    /// </summary>
    public void SetBuildings(List<CityArea> areas)
    {
        if(areas!=null) { 
            for (int i = 0, imax = areas.Count; i < imax; i++)
            {
                SetBuilding(areas[i].areaID,areas[i].buildingID, areas[i].madicalTentAttribute);
                // A plot that appears in the server list means its grid-limit group is open, so
                // that group's ID goes into unlockId.
                SetBuildUnlockId(areas[i].areaID);
            }

            // GetBuildings follows the dictionary's enumeration order, so if there were several
            // castles, which one is cached would depend on that order.
            List<BuildingData> castles = GetBuildings(eBuildingType.Castle);
            if (castles.Count > 0)
                castleBuilding = castles[0];
        }
        // Runs on every call; InitOtherBuilding only builds the fixed buildings and the timer
        // panels the first time.
        InitOtherBuilding();
    }

    /// <summary>
    /// Applies each resource entry through SetResource; entries whose area has no building are
    /// skipped there.
    /// </summary>
    public void SetResources(List<ResourceInfo> resources)
    {
        for (int i = 0, imax = resources.Count; i < imax; i++)
        {
            SetResource(resources[i]);
        }
    }

    /// <summary>
    /// Medical tents go through the MadicalTent overload, which also sets the tent's mode and
    /// re-applies its building data.
    /// </summary>
    public void SetMedicalTents(List<MadicalTent> madicalTents)
    {
        for (int i = 0; i < madicalTents.Count; i++)
        {
            SetResource(madicalTents[i]);
        }
    }

    /// <summary>
    /// Copies the current amount and limit, and turns the relative last_time into an absolute time
    /// on the DatabaseManager.SysTime clock. For example, SysTime 1000 and last_time 60 store 1060;
    /// a last_time of 0 or less stores 0.
    /// </summary>
    public void SetResource(ResourceInfo info)
    {
        BuildingData building = GetBuilding(info.areaID);
        if (building != null)
        {
            building.ResCurrent = info.current;
            building.resLimit = info.limit;
            if (info.last_time > 0)
            {
                building.resLastTime = DatabaseManager.SysTime + info.last_time;
            }
            else
            {
                building.resLastTime = 0;
            }
        }
    }

    /// <summary>
    /// The tent's area must already be in buildingDic, because the result of GetBuilding is used
    /// directly. The same building ID and state are passed back with the new attribute type, so the
    /// existing entry is updated in place.
    /// </summary>
    public void SetResource(MadicalTent info)
    {
        BuildingData building = GetBuilding(info.areaID);
        building.IsChangeModeFree = info.isHaveFreeChance;
        building.eResMode = (eResMode)info.attributeType;
        SetBuilding(info.areaID, building.buildingID, info.attributeType, building.State);
    }

    /// <summary>
    /// Hides the flying-item view and sets showResTime to 20 seconds ahead on Unity's
    /// realtimeSinceStartup clock before sending the draw request; the answer comes back through
    /// ResourceDraw.
    /// </summary>
    public void ReqsHarvest(BuildingData buildingData)
    {
        UIManager.Instance.HideView("FlyItemView");
        buildingData.showResTime = Time.realtimeSinceStartup + 20;
        Client.Instance.ClientSender.ResourceDraw(buildingData.ID);
    }

    /// <summary>
    /// Stores the new resource state first, then scans the finance list. value keeps the amount of
    /// the last Gold, Wood, Stone or IronOre entry, and message 2009 is sent only when that amount
    /// is positive. A positive donte is also added to the player's Contribution.
    /// </summary>
    public void ResourceDraw(ResourceInfo info, List<FinanceInfo> finance, int donte = 0,bool isDouble = false)
    {
        int oldCurrent = 0;
        BuildingData building = GetBuilding(info.areaID);
        if (building != null)
        {
            oldCurrent = building.ResCurrent;
        }

        SetResource(info);

        int value = 0;
        eProperty type = eProperty.Gold;
        for (int i = 0, imax = finance.Count; i < imax; i++)
        {
            type = (eProperty)finance[i].type;
            if (type == eProperty.Gold || type == eProperty.Wood || type == eProperty.Stone || type == eProperty.IronOre)
            {
                value = finance[i].value;
            }
        }

        if (value > 0)
        {
            Message.instance.Send(2009, info.areaID, value, info.limit, type, donte,isDouble);
        }

        if (donte > 0)
        {
            DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Contribution, donte, 1);
        }
    }

    /// <summary>
    /// Works in two phases. With true it sets isSkillHarvest, and if the game state machine is not
    /// in state 2 it switches to state 2 and returns. A later call, with either argument, finds the
    /// flag set, clears it and moves the camera with PlaySkillHarvest as the callback. If the state
    /// is already 2, the move starts in the same call.
    /// </summary>
    public void UseSkillHarvest(bool state)
    {
        if (state)
        {
            isSkillHarvest = true;
            if (GameMain.instance.fsm.State != 2)
            {
                GameMain.instance.fsm.State = 2;
                return;
            }
        }
        if (isSkillHarvest)
        {
            isSkillHarvest = false;
            SceneController scene = GameMain.instance.SceneCtl;
            if (scene != null)
            {
                // The camera goes to a fixed scene point; PlaySkillHarvest runs through the MoveTo
                // callback.
                scene.MoveTo(new Vector3(23, 0, -28), PlaySkillHarvest, 6);
            }
        }
    }

    /// <summary>
    /// For each building in Normal state that is a GoldOre, Sawmill, Quarry or IronOre, sends
    /// message 3015 with its area ID and the matching resource property. Buildings of other types
    /// and buildings in other states get nothing.
    /// </summary>
    private void PlaySkillHarvest()
    {
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.State == eBuildingState.Normal)
            {
                if (building.Type == eBuildingType.GoldOre)
                {
                    Message.instance.Send(3015, building.ID, eProperty.Gold);
                }
                else if (building.Type == eBuildingType.Sawmill)
                {
                    Message.instance.Send(3015, building.ID, eProperty.Wood);
                }
                else if (building.Type == eBuildingType.Quarry)
                {
                    Message.instance.Send(3015, building.ID, eProperty.Stone);
                }
                else if (building.Type == eBuildingType.IronOre)
                {
                    Message.instance.Send(3015, building.ID, eProperty.IronOre);
                }
            }
        }
    }

    public void ResourceAcc(ResourceInfo info)
    {
        SetResource(info);
    }

    /// <summary>
    /// Gets the entry for the area or creates one, then applies the building ID, type and state to
    /// it. A type of -1 is the default used by plain updates. The cancel and destroy paths pass
    /// building ID 0 to empty a plot.
    /// </summary>
    public BuildingData SetBuilding(int areaId, int buildingId, int type = -1, eBuildingState state = eBuildingState.Normal)
    {
        BuildingData data;
        if (!buildingDic.TryGetValue(areaId, out data))
        {
            data = new BuildingData(areaId, buildingId);
            buildingDic.Add(areaId, data);
        }

        data.SetBuilding(buildingId, type, state);
        return data;
    }

    /// <summary>
    /// Same get-or-create step, keyed by the queue's area ID, then applies the queue data and
    /// optional type data to the entry.
    /// </summary>
    public BuildingData SetBuilding(BuildQueueData info, List<CommonMapIntInt> typeInfo = null)
    {
        BuildingData data;
        if (!buildingDic.TryGetValue(info.areaId, out data))
        {
            data = new BuildingData(info.areaId, info.buildingId);
            buildingDic.Add(info.areaId, data);
        }
        
        data.SetBuilding(info,typeInfo);
        return data;
    }

    public BuildingData GetBuilding(int areaId)
    {
        BuildingData data;
        buildingDic.TryGetValue(areaId, out data);
        return data;
    }

    /// <summary>
    /// Returns the first entry, in dictionary order, that has a building, matches the type and is
    /// not under construction. With several buildings of one type, which one comes back depends on
    /// enumeration order.
    /// </summary>
    public BuildingData GetBuilding(eBuildingType type)
    {
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingID > 0 && building.Type == type && building.State != eBuildingState.Construction)
            {
                return building;
            }
        }
        return null;
    }

    /// <summary>
    /// otherBuildings is created by InitOtherBuilding, so SetBuildings must have run before this is
    /// called.
    /// </summary>
    public BuildingData GetOtherBuilding(eBuildingType type)
    {
        for (int i = 0; i < otherBuildings.Count; i++)
        {
            if(otherBuildings[i].Type == type)
            {
                return otherBuildings[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a new list of every entry that has a building ID above 0; empty plots are left out.
    /// </summary>
    public List<BuildingData> GetBuildings()
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (var item in buildingDic)
        {
            if (item.Value.buildingID > 0)
            {
                list.Add(item.Value);
            }
        }        
        return list;
    }

    /// <summary>
    /// Adds up parameter[1] from the config of each built MedicalTent in CureMoreSoldiers mode. For
    /// example, two such tents with 5 and 8 give 13. The config lookup goes through
    /// DatabaseManager.BuildingDatabase rather than through this instance.
    /// </summary>
    public int GetExtractCureCount()
    {
        int count = 0;
        foreach (var item in buildingDic)
        {
            if (item.Value.Type == eBuildingType.MedicalTent
            && item.Value.eResMode == eResMode.CureMoreSoldiers
            && item.Value.buildingID > 0)
            {
                var earesIncreaseCount = DatabaseManager.BuildingDatabase.GetBuildingConfig(item.Value.buildingID);
                count += (int)earesIncreaseCount.parameter[1];
            }
        }
        return count;
    }

    public void SetMedicalTentState(MadicalTent info)
    {
        SetResource(info);
    }

    /// <summary>
    /// Unlike GetBuilding(type), this also includes buildings that are still under construction.
    /// </summary>
    public List<BuildingData> GetBuildings(eBuildingType type)
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingID > 0 && building.Type == type)
            {
                list.Add(building);
            }
        }
        return list;
    }

    public int GetBuildingCount(eBuildingType type)
    {
        return GetBuildings(type).Count;
    }

    /// <summary>
    /// Uses the same filter as GetBuildings(type) but stops at the first match.
    /// </summary>
    public bool HasBuilding(eBuildingType type)
    {
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingID > 0 && building.Type == type)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True only when the area has an entry and that entry has a building ID above 0.
    /// </summary>
    public bool HasBuilding(int areaId)
    {
        BuildingData data;
        if (buildingDic.TryGetValue(areaId, out data))
        {
            return data.buildingID > 0;
        }
        return false;
    }

    /// <summary>
    /// 获得类型建筑，找时间最长的资源
    /// </summary>
    public BuildingData GetResRemainBuilding(eBuildingType type)
    {
        // Keeps the matching entry with the smallest resLastTime; on a tie the earlier one stays.
        // This filter does not check buildingID. For example, entries with 1200 and 900 give the
        // one with 900.
        BuildingData result = null;
        foreach (var building in buildingDic)
        {
            if (building.Value.Type == type)
            {
                if (result == null)
                {
                    result = building.Value;
                }
                else
                {
                    if (result.resLastTime > building.Value.resLastTime)
                    {
                        result = building.Value;
                    }
                }
            }
        }
        if (result == null)
        {
            // Used only when buildingDic has no entry of the type. The loop does not break, so the
            // last matching fixed building wins.
            for (int i = 0; i < otherBuildings.Count; i++)
            {
                if (otherBuildings[i].Type == type)
                {
                    result = otherBuildings[i];
                }
            }
        }
        return result;
    }


    /// <summary>
    /// Keeps the matching entry with the highest Level; on a tie the first one stays. If there is
    /// none, it falls back to the last fixed building of that type, as GetResRemainBuilding does.
    /// </summary>
    public BuildingData GetSuperLevelBuilding(eBuildingType type, bool isAutoFindtraining = false)
    {
        BuildingData result = null;
        foreach (var building in buildingDic)
        {
            if (building.Value.Type == type)
            {
                if (result == null)
                {
                    result = building.Value;
                }
                else
                {
                    if (result.Level < building.Value.Level)
                    {
                        result = building.Value;
                    }
                }
            }
        }
        if (result == null)
        {
            for (int i = 0; i < otherBuildings.Count; i++)
            {
                if (otherBuildings[i].Type == type)
                {
                    result = otherBuildings[i];
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns false when the current castle allows none of this type, which is also what happens
    /// when no castle is cached. Otherwise each condition key is a building type written as a
    /// decimal string and its value is the minimum level. For example, if a condition needs level 5
    /// and the highest building of that type is level 4, the result is false.
    /// </summary>
    public bool IsBuildCondition(BuildingConfig config)
    {
        if (GetCastleBuildingCount(config.buildingType) <= 0)
            return false;
        if (config.condition != null)
        {
            BuildingData building;
            foreach (KeyValuePair<string, int> item in config.condition)
            {
                building = GetSuperLevelBuilding((eBuildingType)int.Parse(item.Key), true);                
                // A Training condition is checked against the highest of Training, Training2 and
                // Training3, not only against Training.
                if ((eBuildingType)int.Parse(item.Key) == eBuildingType.Training)
                {
                    building = CheckTrainings((eBuildingType)int.Parse(item.Key));
                }

                if (building == null || building.Level < item.Value)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Starts from the first completed Training building found by GetBuilding(type). If there is
    /// none it returns null, even when Training2 or Training3 exist. Training2 or Training3 replace
    /// it only when strictly higher. For example, levels 3, 5 and 4 give the Training2 building.
    /// </summary>
    private BuildingData CheckTrainings(eBuildingType type)
    {
        int level = 0;
        BuildingData building = null;
        if (type == eBuildingType.Training)
        {                     
            if (DatabaseManager.BuildingDatabase.GetBuilding(type) != null)
            {
                level = DatabaseManager.BuildingDatabase.GetBuilding(type).Level;
                building = DatabaseManager.BuildingDatabase.GetBuilding(type);
                if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Training2))
                {
                    var level2 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Training2).Level;
                    if (level2 > level)
                    {
                        level = level2;
                        building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Training2);
                    }
                }
                if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Training3))
                {
                    var level3 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Training3).Level;
                    if (level3 > level)
                    {
                        level = level3;
                        building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Training3);
                    }
                }
            }
        }
        return building;
    }

    /// <summary>
    /// Looks up the next level's config through upgradeTo and checks that config's build
    /// conditions. It returns false for a null building, a null config, an area ID of 0 or below,
    /// or a building with no next-level config.
    /// </summary>
    public bool IsLevelUp(BuildingData building)
    {
        if (building != null && building.config != null && building.ID > 0)
        {
            BuildingConfig config = GetBuildingConfig(building.config.upgradeTo);
            if (config != null)
            {
                return IsBuildCondition(config);
            }
        }
        return false;
    }

    /// <summary>
    /// 访问建造服务器协议返回数据
    /// </summary>
    /// <param name="data"></param>
    public void BuildRef(BuildingRes data)
    {
        // The response's option field holds the command that was requested. The building entry is
        // then looked up or written before the queue, the resources and the command-specific
        // messages are handled.
        BuildRequestCommand command = (BuildRequestCommand)data.option;
        BuildingData building;
        // These commands act on a building that already exists, so it is only looked up. Every
        // other command creates the plot entry or overwrites its building ID with data.bid; the
        // answer's job is put on the building after that, so a new building shows its state.
        if (command == BuildRequestCommand.LevelUp || command == BuildRequestCommand.CancleLevelUp || command == BuildRequestCommand.LevelUpItem
            || command == BuildRequestCommand.Destroy || command == BuildRequestCommand.DestroyItem || command == BuildRequestCommand.DestroySpeed
            || command == BuildRequestCommand.CancleBuild || command == BuildRequestCommand.DistributionFarmer)
        {
            building = GetBuilding(data.areaID);
        }
        else
        {
            building = SetBuilding(data.areaID, data.bid);
        }
        // The build queue is updated for every command, using the response's free data.
        DatabaseManager.BuildQueueDatabase.SetQueue(data.areaID, data.bid, data.free);

        // When the response also carries rewards, they go through ResourceDraw, which can send
        // message 2009, with cri passed on as isDouble. Otherwise only the new resource state is
        // stored.
        if (data.resource != null)
        {
            if (data.add != null)
            {
                ResourceDraw(data.resource, data.add.finance, 0, data.cri);

            }
            else
            {
                SetResource(data.resource);
            }
        }

        switch (command)
        {
            // Construction has started. Beyond the messages and the start sound, starting
            // Hospital, Training, Training2, Training3 or Laboratory requests farmer work data,
            // and Laboratory also requests apparatus data.
            case BuildRequestCommand.Build:
                {
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2002);
                    PlaySound(eBuildingState.Construction, building, false);
                    if (building.buildingID == 1011701 && building.Level == 1)
                    {
                        GuideManager.instance.GType = 621;                        
                    }

                    if (building.config.buildingType == (int)eBuildingType.Hospital
                         || building.config.buildingType == (int)eBuildingType.Training
                         || building.config.buildingType == (int)eBuildingType.Training2
                         || building.config.buildingType == (int)eBuildingType.Training3
                         || building.config.buildingType == (int)eBuildingType.Laboratory)
                    {
                        Client.Instance.ClientSender.UserFarmerWorkReq();
                    }

                    if (building.config.buildingType == (int)eBuildingType.Laboratory)
                    {
                        Client.Instance.ClientSender.UserApparatusInfoReq();
                    }

                    // This guide step fires only for this building ID at level 1 while MainUIView
                    // is showing. The highlight uses the grid object found for this area in
                    // HomeBuildLogic.gridDic.
                    if (building.buildingID == 1012401 && building.Level == 1 && UIManager.Instance.IsShowView("MainUIView"))
                    {
                        GuideManager.instance.GType = 631;
                        //添加高亮
                        GridData gridData;
                        if (building != null && HomeBuildLogic.gridDic.TryGetValue(building.ID, out gridData))
                        {
                            GuideManager.instance.Add(632, gridData.gameObject);
                        }                    
                    }
                }
                break;
            // Construction finished at once: runs the type hooks, sends the update messages, shows
            // the completion tip and sound, and calls CheckConstruct with this command.
            case BuildRequestCommand.BuildImmediate:
                {
                    BuildingStateChange(building);
                    
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2011, building.ID);
                    BuildingCompleteTip(eBuildingState.Construction, building);
                    //新手引导红绿灯不需要进入建筑界面,只有当不是新手引导时进入建筑界面
                    if (GuideManager.instance.GType != 501
                        && GuideManager.instance.GType != 511
                        && GuideManager.instance.GType != 521)
                    {
                        UIManager.Instance.ShowView("BuildingLevelUpView", new object[] { building });
                    }
                    CheckConstruct(building, command);                   
                }
                break;
            // Same as the immediate case, but it also advances the guide when the area matches and
            // closes ItemAccView instead of opening the level-up view.
            case BuildRequestCommand.BuildSpeed:
                {
                    BuildingStateChange(building);
                    CheckBuildingGuide(building);
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2011, building.ID);
                    BuildingCompleteTip(eBuildingState.Construction, building);
                    CheckConstruct(building, command);
                    UIManager.Instance.HideView("ItemAccView");
                }
                break;

            // An item sped up construction. The new remaining time is sent with message 9020, and
            // the sound and alert follow only if the building is still not in Normal state.
            case BuildRequestCommand.BuildItem:
                {
                    Message.instance.Send(9020, eAccType.BuildAcc, building.lastTime);
                    if (building.State != eBuildingState.Normal)
                    {
                        PlaySound(eBuildingState.Construction, building, false);
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
                    }
                }
                break;

            // An upgrade has started. BuildStartCountDown clears hospitalTime for a Hospital, and
            // the guide step for area 9101 fires only at level 1.
            case BuildRequestCommand.LevelUp:
                {
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2001);
                    BuildStartCountDown(building);
                    PlaySound(eBuildingState.Levelup, building, false);
                    if (building.ID == 9101 && building.Level == 1)
                    {
                        //红绿灯升级中开启新手引导
                        GuideManager.instance.GType = 601;
                    }                    
                }
                break;

            // The upgrade finished at once. Compared with construction it adds message 9001 and
            // runs CheckUpgrde, which handles castle unlock checks and wall value changes.
            case BuildRequestCommand.LevelUpImmediate:
                {
                    BuildingStateChange(building);
                    Message.instance.Send(2004, building);
                    Message.instance.Send(9001, building);
                    Message.instance.Send(2011, building.ID);
                    CheckUpgrde(building, command);
                    BuildingCompleteTip(eBuildingState.Levelup, building);
                }
                break;

            // The alliance help entry for this area is removed before the completion steps,
            // because the upgrade has already finished.
            case BuildRequestCommand.LevelUpSpeed:
                {
                    DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.Build, building.ID);
                    BuildingStateChange(building);
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2011, building.ID);
                    CheckUpgrde(building, command);
                    BuildingCompleteTip(eBuildingState.Levelup, building);

                    UIManager.Instance.HideView("ItemAccView");
                }
                break;

            case BuildRequestCommand.LevelUpItem:
                {
                    Message.instance.Send(9020, eAccType.BuildAcc, building.lastTime);
                    if (building.State != eBuildingState.Normal)
                    {
                        PlaySound(eBuildingState.Levelup, building, false);
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
                    }
                }
                break;

            // Demolition has started: runs the type hooks, sends messages 2004 and 2001, and plays
            // the start sound.
            case BuildRequestCommand.Destroy:
                {
                    BuildingStateChange(building);
                    Message.instance.Send(2004, building);
                    Message.instance.Send(2001);
                    PlaySound(eBuildingState.Destroy, building, false);
                }
                break;
            // The completion tip is built from the entry before SetBuilding resets the plot to
            // building ID 0. Message 2005 then carries the area ID.
            case BuildRequestCommand.DestroySpeed:
                {
                    BuildingStateChange(building);
                    BuildingCompleteTip(eBuildingState.Destroy, building);
                    SetBuilding(data.areaID, 0);
                    Message.instance.Send(2005, building.ID);
                    UIManager.Instance.HideView("ItemAccView");
                }
                break;
            case BuildRequestCommand.DestroyItem:
                {
                    Message.instance.Send(9020, eAccType.BuildAcc, building.lastTime);
                    if (building.State != eBuildingState.Normal)
                    {
                        PlaySound(eBuildingState.Destroy, building, false);
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
                    }
                }
                break;
            // The plot is reset to building ID 0, and message 2005 reports the area.
            case BuildRequestCommand.CancleBuild:
                {
                    SetBuilding(data.areaID, 0);
                    Message.instance.Send(2005, building.ID);
                }
                break;
            // A cancelled upgrade also drops its alliance help entry.
            case BuildRequestCommand.CancleLevelUp:
                {
                    DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.Build, building.ID);
                    Message.instance.Send(2004, building);
                }
                break;
            case BuildRequestCommand.CancleDestroy:
                {
                    Message.instance.Send(2004, building);
                }
                break;
            case BuildRequestCommand.DistributionFarmer:
                {
                    //处理分配农民请求
                    Message.instance.Send(9020, eAccType.BuildAcc, building.lastTime);
                }
                break;
        }
    }

    /// <summary>
    /// 建造完成时推送,如果在建造界面重置卡牌等细节
    /// </summary>
    /// <param name="data"></param>
    public void BuildComplete(CopmleteBuildPush data)
    {
        // Sent by the server when a job finishes. It asks again for farmer work data and clears
        // the queue's free data first. If the finished area is the one being operated on, the
        // speed-up and building views are closed.
        Client.Instance.ClientSender.UserFarmerWorkReq();
        DatabaseManager.BuildQueueDatabase.SetQueue(data.areaID, data.bid, null);
        if (data.areaID == operateBuildID)
        {
            UIManager.Instance.HideView("SpeedUpTipView");
            UIManager.Instance.HideView("BuildingView");
        }

        if (data.resource != null)
        {
            SetResource(data.resource);
        }
        // oper 1 finishes construction, 2 finishes an upgrade and 3 finishes demolition. Any other
        // value only sets the state to Normal and runs the type hooks.
        BuildingData building = GetBuilding(data.areaID);
        
        if (building != null)
        {
            building.State = eBuildingState.Normal;
            if (data.oper == 1)
            {
                Message.instance.Send(2004, building);
                Message.instance.Send(2011, building.ID);
                BuildingCompleteTip(eBuildingState.Construction, building);
                CheckBuildingGuide(building);
                CheckConstruct(building, BuildRequestCommand.Build);
            }
            else if (data.oper == 2)
            {
                DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.Build, building.ID);
                // An upgrade finishes by applying the new building ID from the push, with type -1.
                building.SetBuilding(data.bid, -1);
                Message.instance.Send(2004, building);
                Message.instance.Send(2011, building.ID);
                BuildingCompleteTip(eBuildingState.Levelup, building);
                CheckUpgrde(building, BuildRequestCommand.LevelUp);
            }
            else if (data.oper == 3)
            {
                // Demolition leaves the entry with building ID 0 and Destroy state; this
                // overwrites the Normal state set just above.
                building.SetBuilding(0, -1, eBuildingState.Destroy);
                Message.instance.Send(2005, data.areaID);
                BuildingCompleteTip(eBuildingState.Destroy, building);
            }
            // The type hooks run after the entry has been updated, for every oper value. The queue
            // is removed afterwards, even when the area had no entry.
            BuildingStateChange(building);
        }
        DatabaseManager.BuildQueueDatabase.RemoveQueue(data.areaID);
    }

    /// <summary>
    /// Construction and upgrade show an alert with the building name and send two 8016 effect
    /// messages, for Power and Exp. Demolition only shows the alert. The completion sound plays in
    /// every case.
    /// </summary>
    private void BuildingCompleteTip(eBuildingState type, BuildingData buildingData)
    {
        switch (type)
        {
            case eBuildingState.Construction:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("ConstructionComplete"), buildingData.Name), 300);
                Message.instance.Send(8016, EffectType.Power, buildingData.ID, eBuildingType.None);
                Message.instance.Send(8016, EffectType.Exp, buildingData.ID, eBuildingType.None);
                break;
            case eBuildingState.Levelup:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("LevelComplete"), buildingData.Name), 300);
                Message.instance.Send(8016, EffectType.Power, buildingData.ID, eBuildingType.None);
                Message.instance.Send(8016, EffectType.Exp, buildingData.ID, eBuildingType.None);
                break;
            case eBuildingState.Destroy:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("DestoryComplete"), buildingData.Name), 260);
                break;
        }
        PlaySound(type, buildingData, true);
    }

    /// <summary>
    /// Picks a sound ID by phase and type. On completion it plays 9 for a castle, 7 for other
    /// buildings and 12 for demolition; at the start it plays 8, 6 and 11.
    /// </summary>
    public void PlaySound(eBuildingState type,BuildingData buildingData,bool isComplete)
    {
        if (isComplete)
        {
            if(type != eBuildingState.Destroy)
            {
                int id = buildingData.Type == eBuildingType.Castle ? 9 : 7;
                SoundManager.instance.Play(id);
            }
            else
            {
                SoundManager.instance.Play(12);
            }
        }
        else
        {
            if (type != eBuildingState.Destroy)
            {
                int id = buildingData.Type == eBuildingType.Castle ? 8 : 6;
                SoundManager.instance.Play(id);
            }
            else
            {
                SoundManager.instance.Play(11);
            }
        }
    }

    /// <summary>
    /// Advances the guide only when the current guide step and this area ID are one of the three
    /// listed pairs.
    /// </summary>
    private void CheckBuildingGuide(BuildingData buildingData)
    {
        int guideId = GuideManager.instance.Id;
        if ((guideId == 7 && buildingData.ID == 9301)
            || (guideId == 13 && buildingData.ID == 9201)
            || (guideId == 19 && buildingData.ID == 9302))
        {
            GuideManager.instance.Next();
        }
    }
    
    /// <summary>
    /// Sends the command with the config's building type, the area, no item, a fifth argument of 0
    /// and the farmer count. The result arrives through BuildRef.
    /// </summary>
    public void ReqsBuildRef(BuildRequestCommand type, int areaId, BuildingConfig config, int farmer = 0)
    {
        if (type == BuildRequestCommand.Build || type == BuildRequestCommand.LevelUp)
        {
            Client.Instance.ClientSender.BuildReferrenceSend((byte)type, config.buildingType, areaId,null,0,farmer);
        }
        else
        {
            Client.Instance.ClientSender.BuildReferrenceSend((byte)type, config.buildingType, areaId, null, 0, farmer);
        }
    }

    /// <summary>
    /// Maps the building's current job to its speed-up command. A building in Normal state, or in
    /// any other unlisted state, sends nothing.
    /// </summary>
    public void ReqsBuildFree(BuildingData buildingData)
    {
        BuildRequestCommand req;
        if (buildingData.State == eBuildingState.Construction)
        {
            req = BuildRequestCommand.BuildSpeed;
        }
        else if (buildingData.State == eBuildingState.Levelup)
        {
            req = BuildRequestCommand.LevelUpSpeed;
        }
        else if (buildingData.State == eBuildingState.Destroy)
        {
            req = BuildRequestCommand.DestroySpeed;
        }
        else
        {
            return;
        }
        Client.Instance.ClientSender.BuildReferrenceSend((byte)req, (int)buildingData.Type, buildingData.ID, null, 0, 0);
    }

    //加速道具
    public void ReqsBuildItemAcc(BuildingData buildingData, bool isfree, Item item)
    {
        // The free path reuses ReqsBuildFree. Otherwise the job is mapped to its item command and
        // the item is attached to the request.
        if (isfree)
        {
            ReqsBuildFree(buildingData);
        }
        else
        {
            BuildRequestCommand req;
            if (buildingData.State == eBuildingState.Construction)
            {
                req = BuildRequestCommand.BuildItem;
            }
            else if (buildingData.State == eBuildingState.Levelup)
            {
                req = BuildRequestCommand.LevelUpItem;
            }
            else if (buildingData.State == eBuildingState.Destroy)
            {
                req = BuildRequestCommand.DestroyItem;
            }
            else
            {
                return;
            }
            Client.Instance.ClientSender.BuildReferrenceSend((byte)req, (int)buildingData.Type, buildingData.ID, item, 0, 0);
        }
    }

    //联盟帮助
    public void ReqsBuildItemAcc(BuildingData buildingData, bool isfree)
    {
        // Sends the speed-up command with 1 as the fifth argument, where ReqsBuildFree sends 0.
        // With isfree it delegates to ReqsBuildFree instead.
        if (isfree)
        {
            ReqsBuildFree(buildingData);
        }
        else
        {
            BuildRequestCommand req;
            if (buildingData.State == eBuildingState.Construction)
            {
                req = BuildRequestCommand.BuildSpeed;
            }
            else if (buildingData.State == eBuildingState.Levelup)
            {
                req = BuildRequestCommand.LevelUpSpeed;
            }
            else if (buildingData.State == eBuildingState.Destroy)
            {
                req = BuildRequestCommand.DestroySpeed;
            }
            else
            {
                return;
            }
            Client.Instance.ClientSender.BuildReferrenceSend((byte)req, (int)buildingData.Type, buildingData.ID, null, 1, 0);
        }
    }

    public void ReqsBuildSpeedRef(BuildingData buildingData)
    {
        // Builds the confirmation text and the diamond cost for the current job. In a state other
        // than the three listed, the text stays empty and the command stays None.
        string msgStr = string.Empty;
        BuildRequestCommand requestType = BuildRequestCommand.None;        
        if (buildingData.State == eBuildingState.Construction)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpBuildComplete"), buildingData.Name);
            requestType = BuildRequestCommand.BuildSpeed;            
        }
        else if (buildingData.State == eBuildingState.Levelup)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpLevelUpComplete"), buildingData.Name);
            requestType = BuildRequestCommand.LevelUpSpeed;
        }
        else if (buildingData.State == eBuildingState.Destroy)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpDestroyComplete"), buildingData.Name);
            requestType = BuildRequestCommand.DestroySpeed;
        }

        int costDiamond = GetBuildQueueAccdDiamond(buildingData);

        // The request is not sent here. The action captures the building and the command, and it
        // runs only if the speed-up view calls it.
        Action action = delegate ()
        {
            Client.Instance.ClientSender.BuildReferrenceSend((byte)requestType, (int)buildingData.Type, buildingData.ID, null, 0, 0);
        };

        SpeedUpTip(msgStr, costDiamond, action, buildingData.IsFree);
    }

    /// <summary>
    /// The speed-up view is shown first, then message 9005 carries the text, the cost, the confirm
    /// action and the free flag.
    /// </summary>
    private void SpeedUpTip(string msgStr, int costDiamond, Action action, bool isFree)
    {
        UIManager.Instance.ShowView<SpeedUpTipView>("SpeedUpTipView");
        Message.instance.Send(9005, msgStr, costDiamond, action, isFree);
    }

    /// <summary>
    /// buildingExpend is keyed "1" to "Count", and each value is [kind, id, amount]. Kind 1
    /// compares a player property with the amount; kind 2 is not checked; missing keys are skipped.
    /// For example, needing 500 of a property while holding 300 gives false.
    /// </summary>
    private bool IsBuildExpend(BuildingConfig config)
    {
        if (config.buildingExpend != null)
        {
            List<int> value;
            int type;
            int id;
            int num;

            Player player = DatabaseManager.PlayerDatabase.Player;
            for (int i = config.buildingExpend.Count, j = 1; j <= i; j++)
            {
                if (config.buildingExpend.TryGetValue(j.ToString(), out value))
                {
                    type = value[0];
                    id = value[1];
                    num = value[2];

                    if (type == 1)
                    {
                        if (player.GetPropertyValue((eProperty)id) < num)
                        {
                            return false;
                        }
                    }
                    else if (type == 2)
                    {

                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Collects what is missing rather than a yes or no. Each short kind-1 property is added with
    /// the shortfall; for example, needing 500 with 300 held adds 200. A short kind-2 item goes to
    /// propItem, and when several items are short only the last one is kept.
    /// </summary>
    private void GetBuildExpend(BuildingConfig config, out List<Item> propertys, out Item propItem)
    {
        propertys = new List<Item>();
        propItem = null;

        if (config.buildingExpend != null)
        {
            List<int> value;
            Item tempItem;
            int type;
            int id;
            int num;

            Player player = DatabaseManager.PlayerDatabase.Player;
            for (int i = config.buildingExpend.Count, j = 1; j <= i; j++)
            {
                if (config.buildingExpend.TryGetValue(j.ToString(), out value))
                {
                    type = value[0];
                    id = value[1];
                    num = value[2];

                    if (type == 1)
                    {
                        if (player.GetPropertyValue((eProperty)id) < num)
                        {
                            tempItem = new Item();
                            tempItem.item_id = id;
                            tempItem.item_num = num - (int)player.GetPropertyValue((eProperty)id);
                            propertys.Add(tempItem);
                        }
                    }
                    else if (type == 2)
                    {
                        int itemNum = 0;
                        ItemData itemData = DatabaseManager.ItemDatabase.GetItem(id);
                        if (itemData != null)
                        {
                            itemNum = itemData.Number;
                        }
                        if (itemNum < num)
                        {
                            propItem = new Item();
                            propItem.item_id = id;
                            propItem.item_num = num - itemNum;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 建筑状态修改
    /// </summary>
    /// <param name="building"></param>
    private void BuildingStateChange(BuildingData building)
    {
        // Training or Laboratory rechecks tech unlocks. Castle sends messages 9006 and 2012 and
        // rechecks mission rewards. A first-level Arsenal passes its config parameter[0] to the
        // guard data.
        if (building.Type == eBuildingType.Training || building.Type == eBuildingType.Laboratory)
        {
            DatabaseManager.TechnologyDatabase.CheckUnlockTech();
        }

        if (building.Type == eBuildingType.Castle)
        {
            Message.instance.Send(9006);
            Message.instance.Send(2012);
            DatabaseManager.MissionDatabase.IsCanReward();
        }

        if (building.Type == eBuildingType.Arsenal&&building.Level == 1)
        {
            BuildingConfig config = GetBuildingConfig(building.Type);
            if (config != null)
            {
                DatabaseManager.GuardDatabase.BuildArsenalSetArrow((int)config.parameter[0]);
            }
        }
    }

    /// <summary>
    /// 分配农民之后在刷新时间
    /// </summary>
    /// <param name="building"></param>
    private void BuildStartCountDown(BuildingData building)
    {
        // Only a Hospital has its queue time cleared, so the next update can set a new one.
        if(building.Type ==  eBuildingType.Hospital)//治疗中 
        {
            hospitalTime = null;
        }    
    }

    /// <summary>
    /// Unknown grid IDs return eBuildingGrid.Other.
    /// </summary>
    public eBuildingGrid GetGridConfig(int id)
    {
        GridConfig config;
        if (gridDic.TryGetValue(id, out config))
        {
            return (eBuildingGrid)config.gridType;
        }
        return eBuildingGrid.Other;
    }

    public BuildingConfig GetBuildingConfig(int id)
    {
        BuildingConfig config;
        configDic.TryGetValue(id, out config);
        return config;
    }

    /// <summary>
    /// Searches the type's configs in their stored order for an exact level match and returns null
    /// when none matches.
    /// </summary>
    public BuildingConfig GetBuildingConfig(eBuildingType type, int level)
    {
        List<BuildingConfig> temConfig = GetBuildConfigs(type);
        for (int i = 0; i < temConfig.Count; i++)
        {
            if (level == temConfig[i].level)
            {
                return temConfig[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获得一级建筑配置
    /// </summary>
    public BuildingConfig GetBuildingConfig(eBuildingType type)
    {
        // Reads only the one config per type registered from "initBuildFirst"; types not listed
        // there give null.
        BuildingConfig config;
        typeConfigDic.TryGetValue(type, out config);
        return config;
    }

    /// <summary>
    /// 初始化地块分级地块建筑配置
    /// </summary>
    public List<BuildingConfig> GetBuildingConfigs(eBuildingGrid grid)
    {
        // Fea plots use the city list and Res plots use the resource list, in parameter order.
        // Types with no registered config are skipped, and any other grid gets an empty list.
        BuildingConfig config = null;
        List<BuildingConfig> initialBuildConfigList = new List<BuildingConfig>();
        switch (grid)
        {
            case eBuildingGrid.Fea:
                for (int j = 0; j < initCityBuildList.Count; j++)
                {
                    if (typeConfigDic.TryGetValue(initCityBuildList[j], out config))
                    {
                        initialBuildConfigList.Add(config);
                    }
                }
                break;
            case eBuildingGrid.Res:
                for (int j = 0; j < initResBuildList.Count; j++)
                {
                    if (typeConfigDic.TryGetValue(initResBuildList[j], out config))
                    {
                        initialBuildConfigList.Add(config);
                    }
                }
                break;
        }
        return initialBuildConfigList;
    }

    /// <summary>
    /// Returns null when the type has no configs.
    /// </summary>
    public List<BuildingConfig> GetBuildConfigs(eBuildingType type)
    {
        List<BuildingConfig> buildingConfigs;
        typeConfigsDic.TryGetValue(type, out buildingConfigs);
        return buildingConfigs;
    }

    /// <summary>
    /// Reads the current castle's allowance for the type. It gives 0 when no castle is cached, when
    /// the castle ID has no amount config, or when the type is not listed. For example, a buildNum
    /// value of 2 for the type gives 2.
    /// </summary>
    public int GetCastleBuildingCount(int buildingType)
    {
        int count = 0;
        BuildingAmountConfig config;
        if (castleBuilding != null && amountDic.TryGetValue(castleBuilding.buildingID, out config))
        {
            config.buildNum.TryGetValue(buildingType.ToString(), out count);
        }
        return count;
    }

    /// <summary>
    /// Walks amountDic in its enumeration order and returns the first castle ID whose allowance for
    /// the type is above the current castle's. It returns -100 when none is.
    /// </summary>
    private int GetCastIDByBuildNextCount(int buildingType)
    {
        int castleCurrentCount = GetCastleBuildingCount(buildingType);
        int buildingCount = 0;
        foreach (var item in amountDic)
        {
            foreach (var unit in item.Value.buildNum)
            {
                if (unit.Key == buildingType.ToString())
                {
                    buildingCount = unit.Value;
                    if (buildingCount > castleCurrentCount)
                    {
                        return item.Key;
                    }
                }
            }
        }
        return -100;
    }

    /// <summary>
    /// Turns that castle ID into its config level. The -100 from a failed search, or a castle ID
    /// with no config, also gives -100.
    /// </summary>
    public int GetCastleLevelByBuildNextCount(int buildingType)
    {
        int castleId = GetCastIDByBuildNextCount(buildingType);
        if (castleId > 0)
        {
            BuildingConfig config = null;
            if (configDic.TryGetValue(castleId, out config))
            {
                return config.level;
            }
        }
        return -100;
    }

    /// <summary>
    /// Starts at 10 and adds parameter[0] of each built Wigwam, then doubles the total once there
    /// are 9 or more. For example, 9 Wigwams with 5 each give 10 + 45 = 55, doubled to 110.
    /// </summary>
    public int GetWigwamArmyCount()
    {
        int count = 10;
        foreach (BuildingData data in buildingDic.Values)
        {
            if (data.buildingID > 0 && data.Type == eBuildingType.Wigwam)
            {
                count += (int)data.config.parameter[0];
            }
        }
        //建造体育馆
        if (GetBuildingCount(eBuildingType.Wigwam) >= 9)
        {
            count = count * 2;
        }
        return count;
    }

    private void InitBuildingTypeConfig()
    {
        // The parameter is a JSON object whose values are building IDs. Each known ID is
        // registered under its building type, and Add throws if two IDs share a type. Unknown IDs
        // are only logged.
        string str = LanguageManager.Instance.GetParameter("initBuildFirst");
        Dictionary<string, object> unitDic = Json.Deserialize(str) as Dictionary<string, object>;
        BuildingConfig config = null;
        foreach (KeyValuePair<string, object> item in unitDic)
        {
            int buildingId = Convert.ToInt32(item.Value);
            if (configDic.TryGetValue(buildingId, out config))
            {
                typeConfigDic.Add((eBuildingType)config.buildingType, config);
            }
            else
            {
                Debug.LogError("this buildingID is null" + buildingId);
            }
        }

        str = LanguageManager.Instance.GetParameter("cityGridOrder");
        // These parameters are JSON arrays of building type numbers, cast directly to
        // eBuildingType.
        List<object> unitList = Json.Deserialize(str) as List<object>;
        for (int i = 0; i < unitList.Count; i++)
        {
            int buildingId = Convert.ToInt32(unitList[i]);
            initCityBuildList.Add((eBuildingType)buildingId);
        }

        str = LanguageManager.Instance.GetParameter("resGridOrder");
        unitList = Json.Deserialize(str) as List<object>;
        for (int i = 0; i < unitList.Count; i++)
        {
            int buildingId = Convert.ToInt32(unitList[i]);
            initResBuildList.Add((eBuildingType)buildingId);
        }

        eBuildingType type;
        List<BuildingConfig> configsDic;
        foreach (var item in configDic.Values)
        {
            type = (eBuildingType)item.buildingType;
            // TryGetValue leaves the list null for a type not yet seen, so a new list is made.
            // Writing it back on every pass stores it the first time.
            typeConfigsDic.TryGetValue(type,out configsDic);
            if (configsDic == null)
            {
                configsDic = new List<BuildingConfig>();
            }
            configsDic.Add(item);
            typeConfigsDic[type] = configsDic;
        }
    }

    /// <summary>
    /// Converts the job's total time and the seconds still left, lastTime minus SysTime, into a
    /// diamond cost through MathUtil.QuickTimeToDiamond.
    /// </summary>
    public int GetBuildQueueAccdDiamond(BuildingData data)
    {
        return MathUtil.QuickTimeToDiamond(GetBuildQueueAllTime(data), data.lastTime - DatabaseManager.SysTime);
    }

    /// <summary>
    /// Construction uses the current config's time and upgrade uses the next config's time. Both
    /// are divided by one plus the active talent bonuses and the equipment build-speed bonus. For
    /// example, 3600 with a total bonus of 0.2 gives 3000. Demolition takes half the current time
    /// with no bonus. Other states, or a missing config, give 0.
    /// </summary>
    public int GetBuildQueueAllTime(BuildingData data)
    {
        int needTotalTime = 0;
        if (data.config != null)
        {
            BuildingConfig nextConfig = GetBuildingConfig(data.config.upgradeTo);
            float sum = 0;

            switch (data.State)
            {
                case eBuildingState.Construction:
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
                        sum += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 0);

                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080005))
                        sum += DatabaseManager.TalentDatabase.GetTalentParameter(1080005, 0);
                    sum += DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.BuildSpped);

                    needTotalTime = (int)(data.config.time / (1 + sum));
                    break;

                case eBuildingState.Levelup:
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
                        sum += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 0);

                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080005))
                        sum += DatabaseManager.TalentDatabase.GetTalentParameter(1080005, 0);

                    sum += DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.BuildSpped);
                    needTotalTime = (int)(nextConfig.time / (1 + sum));
                    break;

                case eBuildingState.Destroy:
                    needTotalTime = data.config.time / 2;
                    break;
            }
        }
        return needTotalTime;
    }

    /// <summary>
    /// Returns the raw config time with no bonuses: the full time for Build and LevelUp, half of it
    /// for Destroy, and 0 for other commands.
    /// </summary>
    public int GetNeedAllTime(BuildingConfig config, BuildRequestCommand type)
    {
        switch (type)
        {
            case BuildRequestCommand.Build:
            case BuildRequestCommand.LevelUp:
                {
                    return config.time;
                }
            case BuildRequestCommand.Destroy:
                {
                    return config.time / 2;
                }
        }
        return 0;
    }

    /// <summary>
    /// Only a player in an alliance can match: the building must be upgrading and have a kind 1
    /// help entry for its area ID.
    /// </summary>
    public bool IsBuildHelp(BuildingData buildingData)
    {
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            return buildingData.State == eBuildingState.Levelup && DatabaseManager.AllianceDatabase.IsHelp(1, buildingData.ID);
        }
        return false;
    }

    /// <summary>
    /// Needs an alliance, a Laboratory building and an active laboratory queue, and all three help
    /// kinds 2, 3 and 4 must exist for the tech type being upgraded.
    /// </summary>
    public bool IsLaboratoryHelp(BuildingData buildingData)
    {
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            int techType = DatabaseManager.TechnologyDatabase.curUpgradeType;
            return buildingData.Type == eBuildingType.Laboratory && laboratoryTime != null
                        && DatabaseManager.AllianceDatabase.IsHelp(2, techType) && DatabaseManager.AllianceDatabase.IsHelp(3, techType) && DatabaseManager.AllianceDatabase.IsHelp(4, techType);
        }
        return false;
    }

    public BuildingData CastleBuilding
    {
        get
        {
            return castleBuilding;
        }
    }

    /// <summary>
    /// Stores the status and turns its three relative times into absolute ones; for example,
    /// endBurn 30 at SysTime 5000 becomes 5030. A null status clears the stored data.
    /// </summary>
    public void SetCastleDefenceData(WallStatus data)
    {
        castleDefenceData = data;
        if(castleDefenceData != null)
        {
            int systemTime = DatabaseManager.SysTime;
            castleDefenceData.endBurn = castleDefenceData.endBurn + systemTime;
            castleDefenceData.last = castleDefenceData.last + systemTime;
            castleDefenceData.modifyWall = castleDefenceData.modifyWall + systemTime;
        }
    }

    /// <summary>
    /// Stores the status after putting out a fire, converting times as SetCastleDefenceData does,
    /// then applies the cost to the player's resources.
    /// </summary>
    public void CastleOutFire(WallStatus status, ResourceData cost)
    {
        castleDefenceData = status;
        if (castleDefenceData != null)
        {
            int systemTime = DatabaseManager.SysTime;
            castleDefenceData.endBurn = castleDefenceData.endBurn + systemTime;
            castleDefenceData.last = castleDefenceData.last + systemTime;
            castleDefenceData.modifyWall = castleDefenceData.modifyWall + systemTime;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(cost, false, true);
    }

    /// <summary>
    /// After construction, an immediate Smithy reopens MainUIView and a Wish building enables the
    /// free wish.
    /// </summary>
    private void CheckConstruct(BuildingData building, BuildRequestCommand type)
    {
        if (building.Type == eBuildingType.Smithy)
        {
            if (type == BuildRequestCommand.BuildImmediate)
            {
                UIManager.Instance.ShowView("MainUIView");
            }
        }
        else if (building.Type == eBuildingType.Wish)
        {
            isFreeWish = true;
        }
    }

    /// <summary>
    /// After a castle upgrade the unlock check is timed right away when the game is in state 2 with
    /// MainUIView showing. Otherwise isCheckUnlockBuildView marks it for later. An immediate
    /// upgrade reopens MainUIView first.
    /// </summary>
    private void CheckUpgrde(BuildingData building, BuildRequestCommand type)
    {
        if (building.Type == eBuildingType.Castle)
        {
            if (type == BuildRequestCommand.LevelUpImmediate)
            {
                UIManager.Instance.ShowView("MainUIView");
            }
            if (GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"))
            {
                // The delayed call goes through TimerManager with the arguments 2f and 1.
                TimerManager.instance.Add(CheckUnlockNewBuilding, 2f, 1);               
            }else
            {                
                isCheckUnlockBuildView = true;
            }
        }
        else if (building.Type == eBuildingType.Wall)
        {
            // Relies on the previous level's building ID being one below the current one. The wall
            // value grows by the gap between the two parameter[0] values; for example, 1500
            // against 1200 adds 300.
            BuildingConfig config = GetBuildingConfig(building.buildingID-1);
            int value = (int)(building.config.parameter[0] - config.parameter[0]);
            castleDefenceData.wallValue += value;
        }
    }

    /// <summary>
    /// Skipped while any guide runs, and needs a cached castle. It collects the first-level config
    /// of every type the castle allows but the player has not built and whose conditions are met.
    /// The unlock view opens only when that list is not empty and neither blocking view is showing.
    /// </summary>
    public void CheckUnlockNewBuilding(int value = 0)
    {
        if (GuideManager.instance.IsOtherGuide || GuideManager.instance.IsGuide)
            return;
        List<BuildingConfig> list = new List<BuildingConfig>();
        int castleId = castleBuilding.config.id;
        Dictionary<string, int> buildNum;
        BuildingAmountConfig amountConfig;
        if (amountDic.TryGetValue(castleId, out amountConfig))
        {
            buildNum = amountConfig.buildNum;
            eBuildingType buildType;
            BuildingConfig config;
            foreach (string key in buildNum.Keys)
            {
                if (buildNum[key] > 0)
                {
                    // buildNum keys are building type numbers written as decimal strings.
                    buildType = (eBuildingType)int.Parse(key);
                    if (!HasBuilding(buildType))
                    {
                        config = GetBuildingConfig(buildType);
                        if (IsBuildCondition(config))
                        {
                            list.Add(config);
                        }
                    }
                }
            }
            //弹出解锁通知
            if (list.Count > 0 && !GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide
                && !UIManager.Instance.IsShowView("SpyPVEView") && !UIManager.Instance.IsShowView("GiftDetailsView"))
            {
                UIManager.Instance.ShowView("UnlockNewBuildingView", new object[] { list });
            }
        }
    }

    /// <summary>
    /// Checks the wall built on area 9105. If there is one, repair is needed when the stored
    /// wallValue is below the config's parameter[0]; otherwise the burning flag decides.
    /// castleDefenceData must already be set.
    /// </summary>
    public bool IsRepairCastle()
    {
        int wallId = 9105;
        if (HasBuilding(wallId))
        {
            BuildingData wall = GetBuilding(wallId);
            int wallValue = (int)wall.config.parameter[0];
            return (castleDefenceData.wallValue < wallValue);
        }
        return castleDefenceData.burning;
    }

    public bool IsBurning()
    {
        return castleDefenceData.burning;
    }

    private void InitOtherBuilding()
    {
        //site,prefab;site,prefab
        if (otherBuildings == null)
        {
            // Built only once. The parameter splits on both separators into a flat list, and each
            // pair of tokens gives a building type and its prefab name. Area IDs are handed out as
            // 1, 2, 3 and so on.
            otherBuildings = new List<BuildingData>();
            BuildingData temp;

            string str = LanguageManager.Instance.GetParameter("OtherBuildingConfig");
            string[] builds = str.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int imax = builds.Length;
            int areaID = 1;
            for (int i = 0; i < imax; i+=2)
            {
                temp = new BuildingData(areaID++, 0);
                temp.Type = (eBuildingType)int.Parse(builds[i]);
                temp.Prefab = builds[i + 1];
                otherBuildings.Add(temp);
            }
        }
        // Runs on every call; InitbuildingTime creates its panels only the first time.
        InitbuildingTime();
    }


    //建筑上方倒计时
    public void InitbuildingTime()
    {
        // After trimming, the first and last characters are dropped, so "[1,2]" becomes "1,2".
        // Each comma-separated ID gets one pooled timer panel, and a repeated ID would throw on
        // Add.
        if (buildingTimeDic == null)
        {
            buildingTimeDic = new Dictionary<int, BuildingTimeItem>();
            buildingTimeList = new List<int>();
            string str = LanguageManager.Instance.GetParameter("AllBuildingTimeId");
            str = str.Trim();
            str = str.Substring(1, str.Length - 2);
            string[] builds = str.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0,imax = builds.Length; i < imax; i++)
            {
                BuildingTimeItem buildingTime= CreateCommonTime();
                buildingTimeList.Add(int.Parse(builds[i]));
                buildingTimeDic.Add(int.Parse(builds[i]), buildingTime);
            }            
        }
    }

    private void InitGridLimit()
    {
        // Copies every grid-limit config into the list, in the config dictionary's enumeration
        // order.
        Dictionary<int, GridLimitConfig> temDic = ConfigManager.Instance.GetConfigs<GridLimitConfig>();
        foreach (GridLimitConfig config in temDic.Values)
        {
            gridLimitList.Add(config);
        }

    }

    public GridLimitConfig GetGridLimitConfig(int id)
    {
        // Fetches the config from ConfigManager directly, not from gridLimitList.
        return ConfigManager.Instance.GetConfig<GridLimitConfig>(id);
    }

    public bool IsUnlockGrid(GridLimitConfig config)
    {
        // Compares the cached castle's level with the config's unlock level, so the castle must be
        // set.
        return castleBuilding.Level >= config.unLockLimit;
    }

    //是否地块未解锁
    public bool IsLockGrid(int areaId)
    {
        // The first group whose gridId contains the area decides. An area that is in no group
        // counts as not locked.
        for (int i = gridLimitList.Count, j = 0; j < i; j++)
        {
            if (gridLimitList[j].gridId.IndexOf(areaId) >= 0)
            {
                return IsLockGrid(gridLimitList[j]);
            }
        }
        return false;
    }

    public bool IsLockGrid(GridLimitConfig config)
    {
        // A group is locked unless its ID has been recorded in unlockId.
        return unlockId.IndexOf(config.id) == -1;
    }

    public List<GridLimitConfig> GridLimitList
    {
        get { return gridLimitList; }
    }

    public void SetUnlockId(int id)
    {
        if (unlockId.IndexOf(id) == -1)
        {
            unlockId.Add(id);
        }
    }

    /// <summary>
    /// Records only the first group that contains the area.
    /// </summary>
    private void SetBuildUnlockId(int areaId)
    {
        GridLimitConfig config;
        int imax = gridLimitList.Count, i = 0;
        while (i < imax)
        {
            config = gridLimitList[i];
            if (config.gridId.IndexOf(areaId) >= 0)
            {
                SetUnlockId(config.id);
                break;
            }
            i++;
        }
    }

    public eBuildingType CurrentOperateBuildType
    {
        get
        {
            // Returns None when the operated area has no entry.
            eBuildingType type = eBuildingType.None;
            if (buildingDic.ContainsKey(operateBuildID))
            {
                type = buildingDic[operateBuildID].Type;
            }
            return type;
        }
    }

    //建筑交换内容
    public void ReciveChangePos(BuildExchangeRes body)
    {
        // Swaps the entries of two areas and updates their ID fields to match. An empty target
        // gets a placeholder with building ID 0. If the source area has no entry, nothing is
        // swapped and the placeholder is never stored. Both swapped entries are set to Normal
        // state.
        int srcBuildId = body.srcID;
        int tarBuildId = body.tarID;
        BuildingData srcData = null;
        BuildingData tarData = null;
        //null placeHolder
        if (!buildingDic.TryGetValue(tarBuildId, out tarData))
        {
            tarData = new BuildingData(srcBuildId, 0);
        }
        if (buildingDic.TryGetValue(srcBuildId, out srcData))
        {
            tarData.ID = srcBuildId;
            tarData.State = eBuildingState.Normal;
            buildingDic[srcBuildId] = tarData;

            srcData.ID = tarBuildId;
            srcData.State = eBuildingState.Normal;
            buildingDic[tarBuildId] = srcData;
        }

        // The response's free lists are applied to the build queue one by one, followed by any
        // alliance help entries.
        for (int i = 0; i < body.freelist.Count; i++)
        {
            DatabaseManager.BuildQueueDatabase.SetQueue(body.freelist[i].areaID, body.freelist[i].bid, body.freelist[i],body.relevantType);
        }

        if (body.a_build_helps.Count>0)
        {
            DatabaseManager.AllianceDatabase.SetHelp((int)HelpType.Build, body.a_build_helps);
        }

        UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuildChangePosSuccess"), 260);
        // Message 9042 carries both entries, and srcData is null when the source area had no
        // entry.
        Message.instance.Send(9042, srcData, tarData);
    }

    public bool IsOpenPub()
    {
        int forbiddenLevel;
        // A "BarUnlockLevel" value that is not an integer returns false with no message. At or
        // above that castle level it sends the bar request and message 2003 with the fixed Pub
        // building; below it, an alert shows the level needed.
        if (int.TryParse(LanguageManager.Instance.GetParameter("BarUnlockLevel"), out forbiddenLevel))
        {
            if (castleBuilding.Level >= forbiddenLevel)
            {
                DatabaseManager.MissionDatabase.SendBarRequest(true);
                BuildingData pubData = GetOtherBuilding(eBuildingType.Pub);
                Message.instance.Send(2003, pubData);
                return true;
            }
            else
            {
                string tip = string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), forbiddenLevel, castleBuilding.Name);
                UIManager.AlertView(tip, 260);
            }
        }
        return false;
    }

    /// <summary>
    /// Index 0 sends message 2003 with the Dragon building and sets the cliff data's move flag.
    /// Indexes 1 to 5 send the matching DragonPosition building, and any other index does nothing.
    /// </summary>
    public void IsShowDragon(int indexid)
    {
        if(indexid==0)
        {
            DatabaseManager.DragonCliffDatabase.isMove = true;
            BuildingData DragonData = GetOtherBuilding(eBuildingType.Dragon);
            Message.instance.Send(2003, DragonData);
            return;
        }
        if(indexid == 1)
        {
            BuildingData DragonData1 = GetOtherBuilding(eBuildingType.DragonPosition1);
            Message.instance.Send(2003, DragonData1);
            return;
        }
        if (indexid == 2)
        {
            BuildingData DragonData2 = GetOtherBuilding(eBuildingType.DragonPosition2);
            Message.instance.Send(2003, DragonData2);
            return;
        }
        if (indexid == 3)
        {
            BuildingData DragonData3 = GetOtherBuilding(eBuildingType.DragonPosition3);
            Message.instance.Send(2003, DragonData3);
            return;
        }
        if (indexid == 4)
        {
            BuildingData DragonData4 = GetOtherBuilding(eBuildingType.DragonPosition4);
            Message.instance.Send(2003, DragonData4);
            return;
        }
        if (indexid == 5)
        {
            BuildingData DragonData5 = GetOtherBuilding(eBuildingType.DragonPosition5);
            Message.instance.Send(2003, DragonData5);
            return;
        }
    }

    /// <summary>
    /// Each pending jump is sent once, with message 2006 for a building and 2007 for a grid, and
    /// then cleared.
    /// </summary>
    public void CheckJump()
    {
        if (jumpBuilding != eBuildingType.None)
        {
            Message.instance.Send(2006, jumpBuilding,jumpBuildingParam);
            jumpBuilding = eBuildingType.None;
            jumpBuildingParam = null;
        }

        if (jumpGrid != eBuildingType.None)
        {
            Message.instance.Send(2007, jumpGrid,jumpGridParam);
            jumpGrid = eBuildingType.None;
            jumpGridParam = null;
        }
    }

    public BuildingData GetCanUpgradeBuild()
    {
        // Returns the first entry, in dictionary order, below level 30. This filter does not check
        // buildingID.
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.Level < 30)return building;
        }
        return null;
    }

    public void Clear()
    {
        // Only session state is reset. The configs, the fixed buildings, the timer panels and
        // castleDefenceData stay, so the setup methods will not rebuild them.
        isWarehouseInterest = false;
        buildingDic.Clear();
        unlockId.Clear();
        castleBuilding = null;
        hospitalTime = null;
        siegeMakeTime = null;
        siegeUpTime = null;
        laboratoryTime = null;
        forgeEquipTime = null;
        trainingTimeList.Clear();
        revenueTime = null;
        isRevenuePao = false;
        isHospitalPao = false;
        hospitalCallBack = null;
        isLaboratoryPao = false;
        trainingPaoList.Clear();
        isRankPao = false;
        isRevenuePao = false;
        isPubReward = false;
        isPubTask = false;
        trainingCallBack = null;
        operateBuildID = 0;
        marketTime = null;
        soundBuilding = eBuildingType.None;
        jumpBuilding = eBuildingType.None;
        jumpBuildingParam = null;
        jumpGrid = eBuildingType.None;
        jumpGridParam = null;
        gridData = null;
    }

    public WallTechConfig GetWallTechConfig(int id)
    {
        WallTechConfig config;
        WallTechConfigDIc.TryGetValue(id, out config);
        return config;
    }

    internal void SetBuildTechinfo(UserBuildTechInfoRes body)
    {
        info = body;
    }

    /// <summary>
    /// 建筑上面的倒计时面板
    /// </summary>
    /// <returns></returns>
    private BuildingTimeItem CreateCommonTime()
    {
        // Takes a BuildingTimeItem object from the pool under the Scene UI layer and hides it
        // before wrapping it.
        Transform poolTran = UIManager.Instance.GetLayerTransform(UILayer.Scene);
        GameObject prefab = PoolManager.Instance.GetAtPool("View", "BuildingTimeItem", poolTran);
        prefab.SetActive(false);
        return new BuildingTimeItem(prefab);
    }
    //根据建筑类型获取是否有这个建筑
    public BuildingData GetBuildCfgByBuildTypeInHave(int buildType)
    {
        // Returns the first entry, in dictionary order, whose config has this building type;
        // entries without a config are skipped.
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.config !=null && building.config.buildingType.Equals(buildType) )
            {
                return building;
            }
        }
        return null;
    }

    /// <summary>
    /// 检测建筑招这样动画
    /// </summary>
    public void CheckBuildRoleAnim()
    {
        // Sends message 7116 with the building type and animation code for each training queue. A
        // siege-making queue adds one more message with 0 while its endTime is above 0 and 1
        // otherwise.
        var collist = trainingTimeList;
        if (collist != null)
        {
            for (int i = 0; i < collist.Count; i++)
            {
                int volue = CheckTraningAnim(collist[i]);
                var buildCfg = GetBuildingConfig(collist[i].buildingId);
                Message.instance.Send(7116, buildCfg.buildingType, volue);
            }
        }
        
        var siegeMake = siegeMakeTime;
        if (siegeMake!=null)
        {
            var buildCfg = GetBuildingConfig(siegeMake.buildingId);
            Message.instance.Send(7116, buildCfg.buildingType ,siegeMake.endTime>0?0:1);
        }
    }

    //检查是小兵动画还是弓箭手动画
    private int CheckTraningAnim(BuildQueueData traningData)
    {
        // Gives 0 when the queue has no endTime. Otherwise each known icon name maps to a code
        // from 1 to 5, and an unknown name is logged and keeps 0.
        int pos = 0;
        if (traningData.endTime > 0)
        {
            switch (traningData.icon)
            {
                case "Bing_fang_jianbing":
                    pos = 1;
                    break;
                case "Bing_fang_gongjianshou":
                    pos = 2;
                    break;
                case "Bing_fang_qishi":
                    pos = 3;
                    break;
                case "Bing_fang_longqishi":
                    pos = 4;
                    break;
                case "Bing_fang_fashi":
                    pos = 5;
                    break;
                default:
                    Debug.LogError("不存在的");
                    break;
            }
        }
        return pos;
    }
    //根据建筑类型拿到数据
    public HomeBuild HomeBuildingData(int id)
    {
        // Finds the first built entry of the type, then looks up its home object in buildDic by
        // area ID; it returns null if either step fails.
        HomeBuild homeData;
        BuildingData buildData = DatabaseManager.BuildingDatabase.GetBuildCfgByBuildTypeInHave(id);
        if(buildData!=null && buildDic.TryGetValue(buildData.ID, out homeData))
        {
            return homeData;
        }
        return null;
    }

    /// <summary>
    /// 初始化第三个三足鼎
    /// </summary>
    public void InitOtherMod()
    {
        // Always builds the dictionary again. It needs the scene objects "ScenePos" and
        // "BuiltInPos". Each pair of tokens from "TripodPara" gives a slot number and the name of
        // a prefab under Resources.
        if (OtherModDic != null)
        {
            OtherModDic.Clear();
            OtherModDic = null;
        }
        if (OtherModDic == null)
        {
            Transform parent = GameObject.Find("ScenePos").transform;
            Transform parent1 = parent.Find("BuiltInPos");
            Transform pos = null;
            OtherModDic = new Dictionary<int, GameObject>();  
                //加载第三个三足鼎
            string str = LanguageManager.Instance.GetParameter("TripodPara");
            string[] builds = str.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            int imax = builds.Length;
            for (int i = 0; i < imax; i += 2)
            {
                pos = parent1.Find("GridPosBuiltIn" + builds[i]);
                GameObject prefab = (GameObject)Resources.Load("Prefabs/Buildjioajia/" + builds[i + 1]);
                // The prefab is passed as both the source and the transform template, so the copy
                // takes the prefab's local position, rotation and scale under the slot.
                GameObject go = GetGameObject(prefab, pos, prefab);
                OtherModDic.Add(int.Parse(builds[i]), go);
            }
        }
    }
    /// <summary>
    /// A null prefab gives null. Without a parent, the copy keeps its own transform; in both cases
    /// it starts hidden.
    /// </summary>
    private GameObject GetGameObject(GameObject prefab, Transform parent, GameObject old)
    {
        GameObject ins = null;
        if (prefab != null)
        {
            ins = GameObject.Instantiate(prefab) as GameObject;
        }
        if (ins != null)
        {
            if (parent != null)
            {
                Transform t = ins.transform;
                t.parent = parent;
                t.localPosition = old.transform.localPosition;
                t.localRotation = old.transform.localRotation;
                t.localScale = old.transform.localScale;
            }
            ins.SetActive(false);
        }
        return ins;
    }
}

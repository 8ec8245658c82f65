/*
 * Shows the details of a scouting report in a full-screen scroll list. RecvMsg receives a
 * Dragon.SpyInfo while the view is enabled, and SetReconInfoDetail turns it into a list of
 * ScrollData rows. Each row names one of the row prefabs registered in Start, and the finished
 * list is handed to the ScrollController. Which rows appear depends on the report's spy level: the
 * builders mapped to level enum values run in value order until a level above the spy level is
 * reached. The builders share ownerArmyList, wallList and the count fields, so the order they run
 * in matters.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[UI(Layer = UILayer.Default,IsFull = true)]
public class ReconInfoDetailView : View, IMessage
{
    #region TopView

    private UILabel Lbl_Title;
    private GameObject Btn_Back;
    private GameObject Btn_DeleteMiddle;



    #endregion

    #region CenterView

    /// <summary>
    /// Rows for the scroll view, rebuilt for each report; every ScrollData names a registered
    /// prefab plus a width, a height and a ReconInfoConfig payload.
    /// </summary>
    private List<ScrollData> list;
    private ScrollController scController;
    private UIPanel panel;
    #endregion

    #region private Data

    /// <summary>
    /// Report being shown; SetReconInfoDetail sets it and Dormancy clears it, and every Set* row
    /// builder reads it, so those builders run only after it is set.
    /// </summary>
    private Dragon.SpyInfo mData;

    private ReconDetail_BaseInfo baseInfo;
    private List<CastleReconTowerLevel> castleReconTowerLevels = new List<CastleReconTowerLevel>();
    private List<ResourceReconTowerLevel> resourceReconTowerLevels = new List<ResourceReconTowerLevel>();
    /// <summary>
    /// Maps each castle level to the row builder it unlocks; SetReconInfoDetail indexes it with
    /// every level up to the spy level, so each level the loop reaches needs an entry or the lookup
    /// throws KeyNotFoundException.
    /// </summary>
    private Dictionary<CastleReconTowerLevel, ExcuteLevelInfo> reconCastleLevelDict = new Dictionary<CastleReconTowerLevel, ExcuteLevelInfo>();
    /// <summary>
    /// Resource mines and weapon sieges only unlock the three troop builders; any other level value
    /// reached in the resource loop would have no entry.
    /// </summary>
    private Dictionary<ResourceReconTowerLevel, ExcuteLevelInfo> reconResourceLevelDict = new Dictionary<ResourceReconTowerLevel, ExcuteLevelInfo>();
    private delegate void ExcuteLevelInfo();


    /// <summary>
    /// Owner troops grouped by army class, one inner list per class, sorted by SortArmy;
    /// GetOwnerArmyDetailList builds it and SetReinforceInfo replaces it for each reinforcing or
    /// monster troop.
    /// </summary>
    private List<List<SoldierDetail>> ownerArmyList;
    private List<List<SoldierDetail>> onwerMonterList;
    /// <summary>
    /// Wall defenders grouped the same way; it is only rebuilt when the spy level reaches
    /// SoldierSingleNumLevel, otherwise it is left as it was.
    /// </summary>
    private List<List<SoldierDetail>> wallList;
    /// <summary>
    /// Troop total shared between builders: SetArmyAmoutInfo sets it, SetArmyLevelAndTypeInfo skips
    /// its rows when it is zero, and the alliance base branch and SetReinforceInfo reset and reuse
    /// it for each troop.
    /// </summary>
    private int ownerArmyCount = 0;
    private int wallArmyCount = 0;
    /// <summary>
    /// Copy of mData.spy_level, compared against the integer values of the level enums.
    /// </summary>
    private int towerLevel;

    private Dictionary<int, ArmyConfig> armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;
    #endregion

    #region Overrides
    protected override void Start()
    {
        Lbl_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        Btn_Back = GetChild("Top/Btn_Back").gameObject;
        Btn_DeleteMiddle = GetChild("Top/Btn_DeleteMiddle").gameObject;

        Lbl_Title.text = LanguageManager.Instance.GetLanguage("ReconTitle");

        UIEventListener.Get(Btn_Back).onClick = OnclickBack;
        UIEventListener.Get(Btn_DeleteMiddle).onClick = OnclickDelete;

        // Enum.GetValues returns the members sorted by value, so both lists hold the levels in
        // ascending order, which the early break in SetReconInfoDetail depends on.
        foreach (CastleReconTowerLevel level in Enum.GetValues(typeof(CastleReconTowerLevel)))
        {
            castleReconTowerLevels.Add(level);
        }

        foreach (ResourceReconTowerLevel level in Enum.GetValues(typeof(ResourceReconTowerLevel)))
        {
            resourceReconTowerLevels.Add(level);
        }

        // SetArmyLevelAndTypeInfo reads the ownerArmyCount that SetArmyAmoutInfo computes, so it
        // relies on SoldierAmountLevel sorting before SoldierLevelAndTypeLevel.
        reconCastleLevelDict.Add(CastleReconTowerLevel.ResouceLevel, SetResourceInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.DefenceLevel, SetDefenceInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.SoldierAmountLevel, SetArmyAmoutInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.SoldierLevelAndTypeLevel, SetArmyLevelAndTypeInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.SoldierSingleNumLevel, SetArmySingleNumInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.DefenceWeaponInfoLevel, SetDefenceWeaponInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.DefenceArmyInfoLevel, SetDefenceArmyInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.ReinforceInfoLevel, SetReinforceInfo);
        reconCastleLevelDict.Add(CastleReconTowerLevel.TowerInfoLevel, SetTowerInfo);

        reconResourceLevelDict.Add(ResourceReconTowerLevel.SoldierAmountLevel, SetArmyAmoutInfo);
        reconResourceLevelDict.Add(ResourceReconTowerLevel.SoldierLevelAndTypeLevel, SetArmyLevelAndTypeInfo);
        reconResourceLevelDict.Add(ResourceReconTowerLevel.SoldierSingleNumLevel, SetArmySingleNumInfo);

        // The panel and the controller sit on the same object: Adaptive resizes the panel, and the
        // rows are fed to the controller.
        panel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        scController = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        // Each prefab is loaded from the View asset bundle and registered under the name that
        // ScrollData rows use to pick it.
        scController.AddPrefab("ReconInfoDetailView_PlayerInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_PlayerInfo") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_CastleInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_CastleInfo") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_ResourceInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_ResourceInfo") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_CastleDefenceInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_CastleDefenceInfo") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_DefenceArmyInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_DefenceArmyInfo") as UnityEngine.Object);
        scController.AddPrefab("FiveArmyDetail", ResourceManager.instance.GetABResource("View", "FiveArmyDetail") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_DefenceWeaponInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_DefenceWeaponInfo") as UnityEngine.Object);
        scController.AddPrefab("ReconInfoDetailView_TowerInfo", ResourceManager.instance.GetABResource("View", "ReconInfoDetailView_TowerInfo") as UnityEngine.Object);
    }
    #endregion

    protected override void Enable(params object[] data)
    {
        // Listens for scouting report messages only while the view is enabled; Dormancy removes
        // the listener again.
        Message.instance.Add((int)Dragon.TYPE.SPYED_INF, this);
    }

    protected override void Adaptive()
    {
        //定义为标题栏长 + 底边栏长
        int fixedHeight = GameMain.deviceHeight - 155 - 140;

        panel.SetRect(0, - fixedHeight * 0.5f, panel.width, fixedHeight);
        scController.SetParent(scController.gameObject);
    }

    protected override void Dormancy()
    {
        // Drops the report and the grouped troop lists so that a later report starts from empty.
        mData = null;
        if (ownerArmyList != null)
        {
            ownerArmyList.Clear();
        }
        if (onwerMonterList != null)
        {
            onwerMonterList.Clear();
        }
        if (wallList != null)
        {
            wallList.Clear();
        }
        list.Clear();
        list = new List<ScrollData>();
        Message.instance.Remove((int)Dragon.TYPE.SPYED_INF, this);
    }

    public override void Destroy()
    {
        // Disposes the scroll controller before the base view teardown.
        scController.Dispose();
        base.Destroy();
    }

    #region Local Method

    /// <summary>
    /// 设置侦查信息
    /// </summary>
    private void SetReconInfoDetail(Dragon.SpyInfo mData)
    {
        // Order matters: mData, towerLevel and the new row list must be set before ReturnBaseInfo
        // and the Set* builders read them, and the player row is always added first.
        this.mData = mData;
        towerLevel = mData.spy_level;
        Debuger.Log("当前瞭望塔等级:" + towerLevel);
        list = new List<ScrollData>();
        baseInfo = ReturnBaseInfo();
        SetPlayerInfo();
        // Detail rows appear only when ReturnBaseInfo marks the report as the player's own
        // scouting (or an alliance base) and successful; otherwise the list holds just the player
        // row.
        if (baseInfo.isRecon && baseInfo.isSuccess)
        {
            // Troop groups are built first because the level builders below read ownerArmyList and
            // wallList rather than the raw report.
            GetOwnerArmyDetailList();
            GetWallArmyDetailList();
            SetTargetPosInfo();

            //城市类(分为联盟[同城市]与非联盟侦察)
            if (baseInfo.reconType == ReconType.CastleType)  
            {
                // Runs each unlocked builder in level order and stops at the first level above
                // towerLevel. Example: if ResouceLevel and DefenceLevel had the two lowest values
                // and towerLevel equalled DefenceLevel's value, only the resource and defence rows
                // would be added.
                for (int i = 0; i < castleReconTowerLevels.Count; i++)
                {
                    if (towerLevel >= (int)castleReconTowerLevels[i])
                    {

                        reconCastleLevelDict[castleReconTowerLevels[i]]();
                    }
                    else
                    {
                        break;
                    }
                }                
            }

            //资源类
            else if (baseInfo.reconType == ReconType.ResourceMineType)
            {
                for (int i = 0; i < resourceReconTowerLevels.Count; i++)
                {
                    if (towerLevel >= (int)resourceReconTowerLevels[i])
                    {
                        reconResourceLevelDict[resourceReconTowerLevels[i]]();
                    }
                    else
                    {
                        break;
                    }
                }
            }

            //联盟基地
            else if (baseInfo.reconType == ReconType.AllianceBase)   
            {
                // Alliance bases reuse the resource-level threshold instead of a level table; each
                // stationed troop gets a header row with its owner and total, then its grouped
                // troop rows.
                if (towerLevel >= (int)ResourceReconTowerLevel.SoldierAmountLevel)
                {
                    for (int i = 0; i < mData.spyArmyInfo.Count; i++)
                    {
                        // Reset for each troop; here it counts every soldier entry, including the
                        // siege weapons and zero counts that the grouping below skips.
                        ownerArmyCount = 0;
                        for (int m = 0; m < mData.spyArmyInfo[i].spySoilder.Count; m++)
                        {
                            ownerArmyCount += mData.spyArmyInfo[i].spySoilder[m].iNum;
                        }
                        
                        string allianceName = GameUtils.BytesToString(mData.spyArmyInfo[i].sAllianceName);
                        string nickName = GameUtils.BytesToString(mData.spyArmyInfo[i].sPlayerName);
                        // A non-empty alliance name is prefixed in parentheses: alliance A and
                        // player B show as (A)B.
                        if (allianceName != string.Empty)
                        {
                            nickName = string.Format("({0}){1}", allianceName, nickName);
                        }
                        list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(ownerArmyCount, true, nickName), 0));

                        // Same class grouping as GetOwnerArmyDetailList, applied to this troop's
                        // SpySoilder entries.
                        Dictionary<int, List<Dragon.SpySoilder>> armyDic = new Dictionary<int, List<Dragon.SpySoilder>>();
                        foreach (Dragon.SpySoilder item in mData.spyArmyInfo[i].spySoilder)
                        {
                            ArmyConfig spyArmyConfig = DatabaseManager.ArmyDatabase.GetArmyCfg(item.iType);
                            if (item.iNum <= 0 || DatabaseManager.ArmyDatabase.isWeaponSiege(spyArmyConfig))
                            {
                                continue;
                            }
                            int type = DatabaseManager.ArmyDatabase.GetArmyClass(spyArmyConfig.armyType);
                            if (spyArmyConfig.armyType > 300)
                            {
                                type = -1;
                            }
                            List<Dragon.SpySoilder> list;
                            if (armyDic.TryGetValue(type, out list))
                            {
                                list.Add(item);
                            }
                            else
                            {
                                list = new List<Dragon.SpySoilder>();
                                list.Add(item);
                            }
                            armyDic[type] = list;
                        }

                        List<SoldierDetail> ListBySingle = new List<SoldierDetail>();

                        List<List<SoldierDetail>> temp = new List<List<SoldierDetail>>();
                        ArmyConfig config = null;
                        foreach (List<Dragon.SpySoilder> armys in armyDic.Values)
                        {
                            if (armys.Count <= 0)
                            {
                                continue;
                            }
                            ListBySingle = new List<SoldierDetail>();
                            for (int m = 0; m < armys.Count; m++)
                            {
                                config = DatabaseManager.ArmyDatabase.ArmyConfigs[armys[m].iType];
                                ListBySingle.Add(new SoldierDetail(config, armys[m].iNum));
                            }
                            temp.Add(ListBySingle);
                        }
                        // Sorted with SortArmy so that higher army types come first, the same
                        // order as the owner list.
                        temp.Sort(SortArmy);
                        for (int m = 0; m < temp.Count; m++)
                        {
                            list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierSingleNumLevel, temp[m], false), 0));
                        }
                    }
                }
            }

            //武器侦查
            else if (baseInfo.reconType == ReconType.WeaponSiege)
            {
                for (int i = 0; i < resourceReconTowerLevels.Count; i++)
                {
                    if (towerLevel >= (int)resourceReconTowerLevels[i])
                    {
                        reconResourceLevelDict[resourceReconTowerLevels[i]]();
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        scController.SetData(list, true);
    }


    /// <summary>
    /// 返回基本信息
    /// </summary>
    private ReconDetail_BaseInfo ReturnBaseInfo()
    {
        // Starts with the spyer as the player to display.
        Dragon.WarPlayer mPlayer = mData.spyer;

        bool isSuccess = mData.is_success;
        bool isRecon = false;
        ReconType type = (ReconType)mData.spy_type;
        // Alliance base reports count as the player's own successful scouting, whatever is_success
        // says.
        if (type == ReconType.AllianceBase)
        {
            isSuccess = true;
            isRecon = true;
        }
        long selfUid = DatabaseManager.PlayerDatabase.Player.uid;
        // When the player is the spyer, the row shows the scouted target (spieder) instead, and
        // the report is marked as the player's own.
        if (mData.spyer.uid == selfUid)
        {
            isRecon = true;
            mPlayer = mData.spieder;
        } 
        string gcname = GameUtils.BytesToString(mPlayer.gcname);
        string nickName = GameUtils.BytesToString(mPlayer.nickname);
        // Example: gcname G and nickname N give [G]N; an empty gcname leaves the nickname
        // unchanged.
        if (gcname != string.Empty)
        {
            gcname = string.Format("[{0}]", gcname);
            nickName = gcname + nickName;
        }
        string time = GameUtils.BytesToString(mData.time_str);
        return new ReconDetail_BaseInfo(mPlayer.uid, mPlayer.icon, nickName, type, isRecon, isSuccess, time);
    }

    /// <summary>
    /// 获取玩家的部队详情
    /// </summary>
    private void GetOwnerArmyDetailList()
    {
        // Groups soldiers by army class; entries with no soldiers and siege weapons are skipped,
        // and every armyType above 300 shares the key -1.
        Dictionary<int, List<Dragon.Soldier>> armyDic = new Dictionary<int, List<Dragon.Soldier>>();
        foreach (Dragon.Soldier item in mData.soldiers)
        {
            ArmyConfig config = DatabaseManager.ArmyDatabase.GetArmyCfg(item.soldier_id);
            if (item.soldier_num <= 0 || DatabaseManager.ArmyDatabase.isWeaponSiege(config))
            {
                continue;
            }
            int type = DatabaseManager.ArmyDatabase.GetArmyClass(config.armyType);
            if (config.armyType > 300)
            {
                type = -1;
            }
            // A new list is created only for the first soldier of a class, so every group holds at
            // least one entry.
            List<Dragon.Soldier> list;
            if (armyDic.TryGetValue(type, out list))
            {
                list.Add(item);
            }
            else
            {
                list = new List<Dragon.Soldier>();
                list.Add(item);
            }
            armyDic[type] = list;
        }

        List<SoldierDetail> ListBySingle = new List<SoldierDetail>();
        ownerArmyList = new List<List<SoldierDetail>>();

        ArmyConfig configItem = null;

        // Dictionary value order is not defined, so the groups are sorted afterwards.
        foreach (List<Dragon.Soldier> armys in armyDic.Values)
        {
            if (armys.Count <= 0)
            {
                continue;
            }
            ListBySingle = new List<SoldierDetail>();
            for (int i = 0; i < armys.Count; i++)
            {
                // Indexes ArmyConfigs directly, so every soldier_id that reaches here must be a
                // key in that dictionary.
                configItem = DatabaseManager.ArmyDatabase.ArmyConfigs[armys[i].soldier_id];
                ListBySingle.Add(new SoldierDetail(configItem, armys[i].soldier_num));
            }
            ownerArmyList.Add(ListBySingle);
        }
        ownerArmyList.Sort(SortArmy);
    }



    /// <summary>
    /// Orders groups by the armyType of their first entry, highest first; groups are never empty,
    /// so a[0] exists. Example: first entries with armyType 201 and 105 return -1, which places the
    /// 201 group earlier.
    /// </summary>
    private int SortArmy(List<SoldierDetail> a, List<SoldierDetail> b)
    {
        int vaule = 0;
        if (a[0].config.armyType > b[0].config.armyType)
        {
            vaule = -1;
        }
        else if (a[0].config.armyType < b[0].config.armyType)
        {
            vaule = 1;
        }
        return vaule;
    }


    /// <summary>
    /// 获取城墙防御部队
    /// </summary>
    private void GetWallArmyDetailList()
    {

        // Wall defenders are only grouped once the spy level reaches SoldierSingleNumLevel, the
        // same threshold SetDefenceArmyInfo checks before it reads wallList.
        if (mData.spy_level >= (int)CastleReconTowerLevel.SoldierSingleNumLevel)
        {
            Dictionary<int, List<Dragon.Soldier>> armyDic = new Dictionary<int, List<Dragon.Soldier>>();
            foreach (Dragon.Soldier item in mData.wallSoldier)
            {
                ArmyConfig config = DatabaseManager.ArmyDatabase.GetArmyCfg(item.soldier_id);
                if (item.soldier_num <= 0 || DatabaseManager.ArmyDatabase.isWeaponSiege(config))
                {
                    continue;
                }
                int type = DatabaseManager.ArmyDatabase.GetArmyClass(config.armyType);
                if (config.armyType > 300)
                {
                    type = -1;
                }
                List<Dragon.Soldier> list;
                if (armyDic.TryGetValue(type, out list))
                {
                    list.Add(item);
                }
                else
                {
                    list = new List<Dragon.Soldier>();
                    list.Add(item);
                }
                armyDic[type] = list;
            }

            List<SoldierDetail> ListBySingle = new List<SoldierDetail>();
            wallList = new List<List<SoldierDetail>>();

            ArmyConfig configItem = null;

            foreach (List<Dragon.Soldier> armys in armyDic.Values)
            {
                if (armys.Count <= 0)
                {
                    continue;
                }
                ListBySingle = new List<SoldierDetail>();
                for (int i = 0; i < armys.Count; i++)
                {
                    configItem = DatabaseManager.ArmyDatabase.ArmyConfigs[armys[i].soldier_id];
                    ListBySingle.Add(new SoldierDetail(configItem, armys[i].soldier_num));
                }
                wallList.Add(ListBySingle);
            }
            wallList.Sort(SortArmy);
        }
    }

    /// <summary>
    /// Ranks two soldiers by class first, higher class first, with ids above 300 treated as class
    /// -1. Army type, ascending, decides only when the classes are equal, because a differing class
    /// overwrites the type result.
    /// </summary>
    private int SortArmy(Dragon.Soldier a1, Dragon.Soldier a2)
    {
        int a = 0;
        int typeA = DatabaseManager.ArmyDatabase.GetArmyClass(a1.soldier_id);
        int typeB = DatabaseManager.ArmyDatabase.GetArmyClass(a2.soldier_id);
        int armyTypeA = DatabaseManager.ArmyDatabase.GetArmyType(a1.soldier_id);
        int armyTypeB = DatabaseManager.ArmyDatabase.GetArmyType(a2.soldier_id);
        
        if (a1.soldier_id > 300)
        {
            typeA = -1;
        }
        if (a2.soldier_id > 300)
        {
            typeB = -1;
        }
        if (armyTypeA > armyTypeB)
        {
            a = 1;
        }
        else if (armyTypeA < armyTypeB)
        {
            a = -1;
        }
        else
        {
            a = 0;
        }
        if (typeA > typeB)
        {
            a =  -1;
        }
        else if (typeA < typeB)
        {
            a = 1;
        }
        return a;
    }



    #region SetInfoMethod


    /// <summary>
    /// The player row is 170 tall, or 200 when the player's own scouting failed.
    /// </summary>
    private void SetPlayerInfo()
    {
        int height = 170;
        if (baseInfo.isRecon && !baseInfo.isSuccess)
        {
            height = 200;
        }
        list.Add(new ScrollData("ReconInfoDetailView_PlayerInfo", 540, height, new ReconInfoConfig(mData, baseInfo), 0));
    }

    /// <summary>
    /// Alliance bases at or above DefenceLevel get a 130-tall row that also receives towerLevel;
    /// every other case gets the 100-tall form.
    /// </summary>
    private void SetTargetPosInfo()
    {
        if (baseInfo.reconType == ReconType.AllianceBase && towerLevel >= (int)CastleReconTowerLevel.DefenceLevel)
        {
            list.Add(new ScrollData("ReconInfoDetailView_CastleInfo", 540, 130, new ReconInfoConfig(mData, baseInfo, towerLevel), 0));
        }
        else
        {
            list.Add(new ScrollData("ReconInfoDetailView_CastleInfo", 540, 100, new ReconInfoConfig(mData, baseInfo), 0));
        }
    }

    /// <summary>
    /// The height only ever rises, so the order of resource entries does not matter: 110 with
    /// neither, 140 with positive gold, 180 with positive gems. Example: a positive gem entry
    /// followed by a positive gold entry still gives 180.
    /// </summary>
    private void SetResourceInfo()
    {
        int height = 110;
        for (int i = 0; i < mData.total_resource.Count; i++)
        {
            if (mData.total_resource[i].type == (int)Dragon.RESOURCE_TYPE.GOLD && mData.total_resource[i].value > 0)
            {
                if (height < 140)
                {
                    height = 140;
                }
            }
            else if (mData.total_resource[i].type == (int)Dragon.RESOURCE_TYPE.GEM && mData.total_resource[i].value > 0)
            {
                if (height < 180)
                {
                    height = 180;
                }
            }
        }
        list.Add(new ScrollData("ReconInfoDetailView_ResourceInfo", 540, height, new ReconInfoConfig(mData, baseInfo), 0));
    }

    /// <summary>
    /// The wall value row is 110 tall when burning with time left and 45 otherwise, matching the
    /// heights the row item sets on itself; a second 45-tall HP row follows unless iWallHp is -1.
    /// </summary>
    private void SetDefenceInfo()
    {
        int height = 45;
        if (mData.is_burning && mData.burnLast > 0)
        {
            height = 110;
        }
        list.Add(new ScrollData("ReconInfoDetailView_CastleDefenceInfo", 540, height, new ReconInfoConfig(mData, baseInfo, false), 0));
        if (mData.iWallHp != -1)
        {
            height = 45;
            list.Add(new ScrollData("ReconInfoDetailView_CastleDefenceInfo", 540, height, new ReconInfoConfig(mData, baseInfo, true), 0));
        }
    }
    /// <summary>
    /// 设置守军大小
    /// </summary>
    private void SetArmyAmoutInfo()
    {
        // Counts only soldiers whose armyType is below the siege weapon class and leaves the
        // result in ownerArmyCount for SetArmyLevelAndTypeInfo.
        ownerArmyCount = 0;
        List<SoldierDetail> list = new List<SoldierDetail>();
        for (int i = 0; i < ownerArmyList.Count; i++)
        {
            list = ownerArmyList[i];
            for (int m = 0; m < list.Count; m++)
            {
                if (list[m].config.armyType < (int)ARMY_CLASS.ARMY_CLASS_WEAPON_SIEGE)
                {
                    ownerArmyCount += list[m].armyCount;
                }
            }
        }
        this.list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(ownerArmyCount, true, string.Empty), 0));
    }

    /// <summary>
    /// 设置防卫部队信息
    /// </summary>
    private void SetDefenceArmyInfo()
    {
        // Guards the read of wallList, which is only built at this spy level.
        if (mData.spy_level >= (int)CastleReconTowerLevel.SoldierSingleNumLevel)
        {
            List<SoldierDetail> list = new List<SoldierDetail>();
            wallArmyCount = 0;
            for (int i = 0; i < wallList.Count; i++)
            {
                list = wallList[i];
                for (int m = 0; m < list.Count; m++)
                {
                    wallArmyCount += list[m].armyCount;
                }
            }
            string title = LanguageManager.Instance.GetLanguage("CastleDefenceArmy");
            // With no wall defenders, no rows are added at all, not even the header.
            if (wallArmyCount == 0)
            {
                return;
            }
            this.list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(wallArmyCount, false, title), 0));

            List<SoldierDetail> listSingle = new List<SoldierDetail>();
            for (int i = 0; i < wallList.Count; i++)
            {
                listSingle = wallList[i];
                if (towerLevel >= (int)CastleReconTowerLevel.SoldierSingleNumLevel)
                {
                    this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierSingleNumLevel, listSingle, false), 0));
                }
                else
                {
                    this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierLevelAndTypeLevel, listSingle, false), 0));
                }
            }
        }
    }
    /// <summary>
    /// 设置分区细节(以兵种分类)
    /// </summary>
    private void SetArmyLevelAndTypeInfo()
    {
        // Depends on SetArmyAmoutInfo having set ownerArmyCount; with no counted troops, no
        // grouped rows are added.
        if (ownerArmyCount == 0)
        {
            return;
        }
        List<SoldierDetail> list = new List<SoldierDetail>();
        for (int i = 0; i < ownerArmyList.Count; i++)
        {
            list = ownerArmyList[i];
            // The level passed into each row sets how much detail it shows; these rows pass true,
            // while the wall and reinforcement rows pass false.
            if (towerLevel >= (int)CastleReconTowerLevel.SoldierSingleNumLevel)
            {
                this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierSingleNumLevel, list, true), 0));
            }
            else
            {
                this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierLevelAndTypeLevel, list, true), 0));
            }
        }
    }
    /// <summary>
    /// 防卫武器信息
    /// </summary>
    private void SetDefenceWeaponInfo()
    {
        if (mData.bold_limit > 0)
        {
            list.Add(new ScrollData("ReconInfoDetailView_DefenceWeaponInfo", 540, 40, new ReconInfoConfig(mData, baseInfo), 0));
        }
    }
    /// <summary>
    /// 设置单兵信息 当前设计没有
    /// </summary>
    private void SetArmySingleNumInfo()
    {
    }

    /// <summary>
    /// 增援信息
    /// </summary>
    private void SetReinforceInfo()
    {
        // Replaces ownerArmyList and ownerArmyCount with each reinforcing troop in turn, so any
        // builder that runs after this sees the last troop built here.
        Dragon.WarPlayer user = null;
        List<Dragon.Soldier> list = new List<Dragon.Soldier>();
        List<SoldierDetail> listSingle = null;
        ArmyConfig config = null;
        for (int i = 0; i < mData.assistance.Count; i++)
        {
            user = mData.assistance[i].player;
            list = mData.assistance[i].soldiers;
            ownerArmyList = new List<List<SoldierDetail>>();
            listSingle = new List<SoldierDetail>();
            ownerArmyCount = 0;
            // Splits the troop into rows of at most five soldiers in report order, with no siege
            // or zero-count filtering. Example: seven entries make a row of five and a row of two.
            // Contains compares by reference, so each new chunk is added once.
            for (int m = 0; m < list.Count; m++)
            {
                config = DatabaseManager.ArmyDatabase.ArmyConfigs[list[m].soldier_id];
                if (listSingle.Count >= 5)
                {
                    listSingle = new List<SoldierDetail>();
                    listSingle.Add(new SoldierDetail(config, list[m].soldier_num));
                }
                else
                {
                    listSingle.Add(new SoldierDetail(config, list[m].soldier_num));
                }
                if (!ownerArmyList.Contains(listSingle))
                {
                    ownerArmyList.Add(listSingle);
                }
                ownerArmyCount += list[m].soldier_num;
            }
            string gcname = GameUtils.BytesToString(user.gcname);
            string nickName = GameUtils.BytesToString(user.nickname);
            if (gcname != string.Empty)
            {
                // Reinforcer names use the (guild)name form here, unlike the [guild]name form of
                // the player row.
                nickName = string.Format("({0}){1}", gcname, nickName);
            }
            this.list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(ownerArmyCount, false, nickName), 0));
            for (int m = 0; m < ownerArmyList.Count; m++)
            {
                listSingle = ownerArmyList[m];
                this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierSingleNumLevel, listSingle, false), 0));
            }
        }

        int level = 0;
        // Monster troops repeat the same five-per-row chunking, look up configs with GetArmyCfg,
        // and are titled with MonsterTeamName formatted with the troop level.
        for (int i = 0; i < mData.slaves.Count; i++)
        {
            level = mData.slaves[i].level;
            list = mData.slaves[i].soldiers;
            ownerArmyList = new List<List<SoldierDetail>>();
            listSingle = new List<SoldierDetail>();
            ownerArmyCount = 0;
            for (int m = 0; m < list.Count; m++)
            {
                config = DatabaseManager.ArmyDatabase.GetArmyCfg(list[m].soldier_id);
                if (listSingle.Count >= 5)
                {
                    listSingle = new List<SoldierDetail>();
                    listSingle.Add(new SoldierDetail(config, list[m].soldier_num));
                }
                else
                {
                    listSingle.Add(new SoldierDetail(config, list[m].soldier_num));
                }
                if (!ownerArmyList.Contains(listSingle))
                {
                    ownerArmyList.Add(listSingle);
                }
                ownerArmyCount += list[m].soldier_num;
            }
            string nickName = string.Format(LanguageManager.Instance.GetLanguage("MonsterTeamName"), level);

            this.list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(ownerArmyCount, false, nickName), 0));
            for (int m = 0; m < ownerArmyList.Count; m++)
            {
                listSingle = ownerArmyList[m];
                this.list.Add(new ScrollData("FiveArmyDetail", 540, 140, new ReconInfoConfig(CastleReconTowerLevel.SoldierSingleNumLevel, listSingle, false), 0));
            }
        }
    }

    /// <summary>
    /// 设置箭塔的信息
    /// </summary>
    private void SetTowerInfo()
    {
        // The tower row appears only when the report lists at least one tower.
        if (mData.towers != null && mData.towers.Count > 0)
        {
            list.Add(new ScrollData("ReconInfoDetailView_TowerInfo", 540, 105, new ReconInfoConfig(mData, baseInfo), 0));
        }
    }


    #endregion

    #endregion

    #region MsgMethod
    private void OnclickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    private void OnclickDelete(GameObject go)
    {
        // Asks the server to delete this report by spy_id, then leaves the view.
        Client.Instance.ClientSender.DelSpyInfoReq(mData.spy_id);
        list.Add(new ScrollData("ReconInfoDetailView_DefenceArmyInfo", 540, 40, new ReconInfoConfig(ownerArmyCount, true, string.Empty), 0));
        UIManager.Instance.Back();
    }
    #endregion

    public void RecvMsg(int cmd, params object[] data)
    {
        // The first payload item must be the Dragon.SpyInfo to display.
        if (cmd == (int)Dragon.TYPE.SPYED_INF)
        {
            SetReconInfoDetail((Dragon.SpyInfo)data[0]);
        }
    }
}

/*
 * Builds a full-screen technology list and a bottom progress bar for the laboratory. The list
 * holds army, lord-skill and wall technologies, three to a row. Start caches widgets and localized
 * names. Enable subscribes to the refresh message, rebuilds the list through CreateArmyTechItem
 * and starts a one-per-tick timer in CheckBuildUpdate. Dormancy undoes all three. The timer stores
 * the laboratory's BuildingData in buildData, which the cancel and speed-up buttons later read,
 * and it uses isRefresh to resize the scroll panel only when the busy state changes.
 * CreateArmyTechItem depends on call order: the army step replaces techList, and the skill and
 * wall steps append to it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Dragon;

/// <summary>
/// One scroll row of up to three technology entries; when the total is not a multiple of three, the
/// last row's trailing slots are null.
/// </summary>
public class TechnologyConfigs
{
    public TechnologyData data1;
    public TechnologyData data2;
    public TechnologyData data3;
    public TechnologyConfigs(TechnologyData data1, TechnologyData data2, TechnologyData data3)
    {
        this.data1 = data1;
        this.data2 = data2;
        this.data3 = data3;
    }
}

/// <summary>
/// Fields are cached in Start or refreshed by the timer and the list builder; none of them hold a
/// result beyond the view's current visible state.
/// </summary>
[UI(Layer = UILayer.Secondary, IsFull = true)]
public class TechnologyView : View, IMessage
{
    ScrollController sc;
    UIPanel panel;
    Dictionary<int, ArmyConfig> armyConfig = new Dictionary<int, ArmyConfig>();
    List<ScrollData> list;
    /// <summary>
    /// -1 means no timer is running; CheckBuildUpdate only adds a timer while it is -1, and
    /// Dormancy removes the timer and sets it back to -1 so the next Enable starts a fresh one.
    /// </summary>
    int timeId = -1;
    UILabel m_lbl_BuildingLevel;
    UILabel lbl_Tip1;
    UILabel lbl_Tip2;
    string arsenalName;
    string laboratoryName;
    Player playerProperty;
    UITexture Texture_Guide;
    /// <summary>
    /// Rebuilt on every CreateArmyTechItem: GetArmyTechnologItemOrder assigns a new list here, then
    /// the skill and wall steps append, so the order is army, skills, walls.
    /// </summary>
    List<TechnologyData> techList = new List<TechnologyData>();
    GameObject BottomPanel;
    UILabel mUpdateTipLabel;
    UILabel mUpdateTimeLabel;
    UISlider mUpdateTimesSlider;
    GameObject mBtnCancel;
    GameObject mBtnAddSpped;
    /// <summary>
    /// Laboratory building data, fetched again on every timer tick; it stays null until the first
    /// tick, and CancelCallBack and SppedUpCallBack dereference it.
    /// </summary>
    BuildingData buildData;
    /// <summary>
    /// True while the scroll panel is shrunk to the fixed rect that makes room for the bottom bar;
    /// it lets the timer resize only on entering or leaving a busy state, not on every tick.
    /// </summary>
    bool isRefresh;

    protected override void Start()
    {
        m_lbl_BuildingLevel = GetChild("Top/BGTop/LblBuildingName").GetComponent<UILabel>();
        sc = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        panel = GetChild("Top/Scroll View").GetComponent<UIPanel>();

        // The key "TechItemGroup" must match the prefab name that each ScrollData built in
        // CreateArmyTechItem asks for.
        sc.AddPrefab("TechItemGroup", ResourceManager.instance.GetABResource("View", "TechItemGroup"));

        lbl_Tip1 = GetChild("Top/BGCenter/TipBG/Lbl_Tip1").GetComponent<UILabel>();
        lbl_Tip2 = GetChild("Top/BGCenter/TipBG/Lbl_Tip2").GetComponent<UILabel>();
        Texture_Guide = GetChild("Top/BGCenter/TipBG/Texture_Guide").GetComponent<UITexture>();
        Texture_Guide.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", "yindaogirl");

        lbl_Tip1.text = LanguageManager.Instance.GetLanguage("TECHNOLOGY_TIP1");
        lbl_Tip2.text = LanguageManager.Instance.GetLanguage("TECHNOLOGY_TIP2");

        UIEventListener.Get(GetChild("Top/BtnBack")).onClick = OnClickBack;

        BottomPanel = GetChild("Bottom/Panel").gameObject;
        armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;

        var configItem = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Arsenal);
        // The building config's name field is a language key; it is turned into text once here
        // rather than on each rebuild.
        arsenalName = LanguageManager.Instance.GetLanguage(configItem.name.ToString());

        configItem = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Laboratory);
        // laboratoryName is used in the header label set by CreateArmyTechItem.
        laboratoryName = LanguageManager.Instance.GetLanguage(configItem.name.ToString());

        mUpdateTimesSlider = GetChild("Bottom/Panel/Slider_Bar").GetComponent<UISlider>();
        mUpdateTipLabel = GetChild("Bottom/Panel/Slider_Bar/Lab_tip").GetComponent<UILabel>();
        mUpdateTimeLabel = GetChild("Bottom/Panel/Slider_Bar/Lab_time").GetComponent<UILabel>();
        mBtnCancel = GetChild("Bottom/Panel/Slider_Bar/Btn_Cancel").gameObject;
        mBtnAddSpped = GetChild("Bottom/Panel/Slider_Bar/Btn_AddSpeed").gameObject;

        UILabel lbl = GetChild("Bottom/Panel/Slider_Bar/Btn_Cancel/Label").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        lbl = GetChild("Bottom/Panel/Slider_Bar/Btn_AddSpeed/Label").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("SPEEDUP");

        UIEventListener.Get(mBtnCancel).onClick = CancelCallBack;
        UIEventListener.Get(mBtnAddSpped).onClick = SppedUpCallBack;
        // The player record supplies the lord level that GetSkillTechnologItemOrder compares with
        // skill unlock levels.
        playerProperty = DatabaseManager.PlayerDatabase.Player;
    }

    /// <summary>
    /// Stretches the scroll panel by the extra device height over the design height. For example,
    /// deviceHeight 1400 and designHeight 1280 give lY = 120; a 644-high panel then gets height 764
    /// and a vertical offset of -(120 + 644) * 0.5 = -382.
    /// </summary>
    protected override void Adaptive()
    {
        int lY = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0, -(lY + panel.height) * 0.5f, panel.width, panel.height + lY);
        sc.SetParent(panel.gameObject);
    }

    protected override void Enable(params object[] data)
    {
        if (UIManager.Instance.IsShowView("ResourceDiamondView"))
        {
            UIManager.Instance.HideView("ResourceDiamondView");
        }
        // Paired with the Remove in Dormancy; while registered, RecvMsg rebuilds the list on each
        // refresh message.
        Message.instance.Add((int)MessageID.SC_TECHNOLOGYVIEW_REFRESH, this);
        sc.SetParent(sc.gameObject);
        // A new row list on each Enable; CreateArmyTechItem clears and refills it and passes it to
        // the scroll controller.
        list = new List<ScrollData>();
        CreateArmyTechItem();
        // Runs after the list is built, because the timer may shrink the panel and re-parent the
        // already filled scroll controller.
        CheckBuildUpdate();
    }

    protected override void Dormancy()
    {
        // Undoes Enable. It unsubscribes, releases the guide finger and scroll lock, empties the
        // scroll view and stops the timer so no ticks reach a hidden view.
        Message.instance.Remove((int)MessageID.SC_TECHNOLOGYVIEW_REFRESH, this);
        TaskSkipLogic.Instance.CloseFinger(false);
        TaskSkipLogic.Instance.RemoveCondition((int)ePopupType.Technology);
        UIScrollView.IsLock = false;
        sc.Clear();
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }

    public override void Destroy()
    {
        sc.Dispose();
        base.Destroy();
    }

    /// <summary>
    /// Each tick handles one of three cases. If the laboratory building is upgrading (lastTime &gt;
    /// 0), the bar shows that queue. Otherwise, if research is running (endTimer nonzero and not
    /// past), the bar shows the laboratory research queue. Otherwise, when the panel was shrunk, it
    /// is restored. The first two cases return early, so only one is handled per tick.
    /// </summary>
    void CheckBuildUpdate()
    {
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add((int value) =>
            {
                buildData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);
                // The bar is visible while the laboratory is levelling up or its research queue
                // ends after the current server time.
                BottomPanel.SetActive(buildData.State == eBuildingState.Levelup || (DatabaseManager.BuildingDatabase.laboratoryTime != null && DatabaseManager.BuildingDatabase.laboratoryTime.endTime > DatabaseManager.SysTime));

                if (buildData.lastTime > 0)
                {
                    int lTime = buildData.lastTime - DatabaseManager.SysTime;
                    BuildingConfig configChild = null;
                    if (buildData.config.upgradeTo != 0)
                    {
                        configChild = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildData.config.upgradeTo);
                    }
                    BuildQueueData data = DatabaseManager.BuildQueueDatabase.GetQueueForId(buildData.buildingID);
                    // Progress is elapsed over total, cast to float first to avoid integer
                    // division. For example, needTime 600 with 150 seconds left gives (600 - 150)
                    // / 600 = 0.75.
                    mUpdateTimesSlider.value = (float)(data.needTime - (data.endTime - DatabaseManager.SysTime)) / data.needTime;
                    mUpdateTimeLabel.text = TimerUtil.SecondsToFormatDayTime(lTime);
                    // With one second left the view closes itself and returns to the main UI.
                    if (lTime == 1)
                    {
                        UIManager.Instance.HideView("TechnologyView");
                        UIManager.Instance.ShowView("MainUIView");
                    }
                    mUpdateTipLabel.text = LanguageManager.Instance.GetLanguage("BuildIsUpdate");
                    // Only the first tick in a busy state applies the fixed rect and re-parents
                    // the scroll controller; later ticks skip it.
                    if (!isRefresh)
                    {
                        panel.SetRect(0, -322, 600, 644);
                        sc.SetParent(panel.gameObject);
                        isRefresh = true;
                    }
                    return;
                }
                else if (DatabaseManager.TechnologyDatabase.endTimer >= DatabaseManager.SysTime && DatabaseManager.TechnologyDatabase.endTimer != 0)
                {
                    // Slider and time values are only updated when the laboratory queue exists;
                    // the tip text and panel resize still happen when it is null.
                    if (DatabaseManager.BuildingDatabase.laboratoryTime != null)
                    {
                        BuildQueueData data = DatabaseManager.BuildingDatabase.laboratoryTime;
                        int lSysTime = DatabaseManager.BuildingDatabase.laboratoryTime.endTime - DatabaseManager.SysTime;
                        mUpdateTimesSlider.value = (float)(data.needTime - (data.endTime - DatabaseManager.SysTime)) / data.needTime;
                        mUpdateTimeLabel.text = TimerUtil.SecondsToFormatDayTime(lSysTime);
                        if (lSysTime == 1)
                        {
                            UIManager.Instance.HideView("TechnologyView");
                            UIManager.Instance.ShowView("MainUIView");
                        }
                    }
                    mUpdateTipLabel.text = LanguageManager.Instance.GetLanguage("TechnologyUpdate");
                    if (!isRefresh)
                    {
                        panel.SetRect(0, -322, 600, 644);
                        sc.SetParent(panel.gameObject);
                        isRefresh = true;
                    }
                    return;
                }
                else if (isRefresh)
                {
                    Adaptive();
                    isRefresh = false;
                    sc.Refresh();
                    sc.MoveToTop();
                }

            }, 1, int.MaxValue);
        }
    }

    /// <summary>
    /// Despite the name, nothing is reordered: it returns a new list without siege armies and keeps
    /// the input order.
    /// </summary>
    List<ArmyConfig> Sort(List<ArmyConfig> list)
    {
        List<ArmyConfig> configs = new List<ArmyConfig>();
        for (int index = 0; index < list.Count; index++)
        {
            if (!DatabaseManager.ArmyDatabase.ArmyIsSiege(list[index]))
            {
                configs.Add(list[index]);
            }
        }
        return configs;
    }
    //创建兵种科技列表
    public void CreateArmyTechItem()
    {
        // The row list is cleared before being refilled, so repeated refresh messages do not stack
        // duplicate rows.
        list.Clear();

        int arsenalLevel = DatabaseManager.TechnologyDatabase.GetTechNeedBuildingLevel();
        // The header shows the laboratory level kept by the technology database, not the building
        // record.
        m_lbl_BuildingLevel.text = laboratoryName + " Lv." + DatabaseManager.TechnologyDatabase.laboratoryLevel;

        Dictionary<eArmyType, ArmyConfig> configDic = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
        List<ArmyConfig> configList = new List<ArmyConfig>(configDic.Values);
        configList = Sort(configList);
        List<TechnologyData> Army_ListUnlockItem = new List<TechnologyData>();
        List<TechnologyData> Army_ListLockItem = new List<TechnologyData>();
        // Must run before the skill and wall steps, because it replaces techList with its own list
        // rather than appending.
        GetArmyTechnologItemOrder(configList, Army_ListUnlockItem, Army_ListLockItem);//兵种科技


        List<PlayerSkillConfig> skillList = new List<PlayerSkillConfig>(DatabaseManager.TechnologyDatabase.currentLordSkills.Values);
        GetSkillTechnologItemOrder(skillList);//领主技能

        List<WallTechConfig> wallList = new List<WallTechConfig>(DatabaseManager.TechnologyDatabase.CurrentWallTechConfigs.Values);
        GetWallTechnologItemOrder(wallList);//城墙科技


        // Chunks techList into rows of three. For example, 8 entries give 2 full rows and an
        // overflow of 2, so the rows are [0,1,2], [3,4,5] and [6,7,null].
        int techCount = techList.Count;
        int iGroupCount = techCount / 3;
        int iOverflow = techCount % 3;

        int idx = 0;
        for (int i = 0; i < iGroupCount; ++i)
        {
            TechnologyConfigs tc = new TechnologyConfigs(techList[idx], techList[idx + 1], techList[idx + 2]);
            list.Add(new ScrollData("TechItemGroup", 590, 220, tc));
            idx = idx + 3;
        }

        if(iOverflow == 1)
        {
            TechnologyConfigs tc = new TechnologyConfigs(techList[techCount - 1], null, null);
            list.Add(new ScrollData("TechItemGroup", 590, 220, tc));
        }
        else if(iOverflow == 2)
        {
            TechnologyConfigs tc = new TechnologyConfigs(techList[techCount - 2], techList[techCount- 1],null);
            list.Add(new ScrollData("TechItemGroup",590, 220, tc));
        }

        // Hands the finished rows to the scroll controller; each row is 590 by 220 and uses the
        // prefab registered in Start.
        sc.SetData(list);
    }

    /// <summary>
    /// Splits the armies into unlocked and locked lists, each carrying a state. Armies with no
    /// upgrade target go to the locked list marked Max. Others are checked against the next level's
    /// training and laboratory limits, then against arsenal and prerequisite-army rules. Each list
    /// is sorted with ArmyTechSort, and the unlocked entries come first in techList.
    /// </summary>
    void GetArmyTechnologItemOrder(List<ArmyConfig> armyList, List<TechnologyData> listUnlockItem, List<TechnologyData> listLockItem)//兵种科技
    {
        ArmyConfig upgradeArmyConfig = null;
        for (int index = 0; index < armyList.Count; index++)
        {
            if (armyList[index].upgradeTo == 0)
            {
                ArmyTechnologyState state = ArmyTechnologyState.Normal;
                if (armyList[index].upgradeTo == 0) state = ArmyTechnologyState.Max;
                listLockItem.Add(new TechnologyData(armyList[index], true, state));
                continue;
            }
            // Dictionary indexing: an upgradeTo id missing from ArmyConfigs throws
            // KeyNotFoundException.
            upgradeArmyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs[armyList[index].upgradeTo];
            int trainingLimitValue = upgradeArmyConfig.unLockLimit;
            int laboratoryLimitValue = upgradeArmyConfig.upgradeLimit;


            // Both limits are passed by ref, so the database may adjust them before the comparison
            // below.
            DatabaseManager.TechnologyDatabase.GetUnlockLimit(ref trainingLimitValue, ref laboratoryLimitValue);
            if (DatabaseManager.TechnologyDatabase.trainingLevel >= trainingLimitValue && DatabaseManager.TechnologyDatabase.laboratoryLevel >= laboratoryLimitValue)
            {
                string textureName = string.Empty;
                int unLockLevel = 0;
                // When the army has a prerequisite army type, the prerequisite's id is kept as a
                // string along with its required unlock level.
                if (!armyList[index].unLockArmyLimit.Equals(0))
                {
                    textureName = DatabaseManager.ArmyDatabase.GetArmyCfgReturnCurTypeCfgByType(armyList[index].unLockArmyLimit).id.ToString();
                    unLockLevel = DatabaseManager.ArmyDatabase.GetUnLockLevel(armyList[index].unLockArmyLimit);
                }

                // For armies above level 1, the next level's prerequisite overrides the one taken
                // from the current level.
                if (!upgradeArmyConfig.unLockArmyLimit.Equals(0) && armyList[index].level > 1)
                {
                    textureName = DatabaseManager.ArmyDatabase.GetArmyCfgReturnCurTypeCfgByType(upgradeArmyConfig.unLockArmyLimit).id.ToString();
                    unLockLevel = DatabaseManager.ArmyDatabase.GetUnLockLevel(upgradeArmyConfig.unLockArmyLimit);
                }

                if (upgradeArmyConfig.armyType == 206 && !DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Arsenal))
                {
                    listLockItem.Add(new TechnologyData(armyList[index], false, ArmyTechnologyState.LockByArsenal));
                }
                else if (textureName!=string.Empty &&int.Parse(textureName.Substring(textureName.Length-2,2))<unLockLevel)
                {
                    listLockItem.Add(new TechnologyData(armyList[index], false, ArmyTechnologyState.LockByTechnology));
                }
                else if (textureName == string.Empty && armyList[index].armyType < 1020999 && armyList[index].type == 1)
                {
                    listUnlockItem.Add(new TechnologyData(armyList[index], true));
                }
                else
                {
                    ArmyTechnologyState state = ArmyTechnologyState.Normal;
                    if (armyList[index].upgradeTo == 0) state = ArmyTechnologyState.Max;
                    listUnlockItem.Add(new TechnologyData(armyList[index], true, state));
                }
            }
            else
            {
                // The training limit is checked first, so an army that fails both limits is
                // reported as LockByTraining.
                if (DatabaseManager.TechnologyDatabase.trainingLevel < trainingLimitValue)
                {
                    listLockItem.Add(new TechnologyData(armyList[index], false, ArmyTechnologyState.LockByTraining));
                }
                else if (DatabaseManager.TechnologyDatabase.laboratoryLevel < laboratoryLimitValue)
                {
                    listLockItem.Add(new TechnologyData(armyList[index], false, ArmyTechnologyState.LockByLaboratory));
                }
            }
        }
        // Each list is sorted separately, so every unlocked entry stays ahead of every locked one.
        if (listUnlockItem.Count != 0)
            listUnlockItem.Sort(ArmyTechSort);
        if (listLockItem.Count != 0)
            listLockItem.Sort(ArmyTechSort);

        // techList now refers to the unlocked list itself, and the locked entries are appended
        // after it.
        techList = listUnlockItem;
        techList.AddRange(listLockItem);
    }

    void GetSkillTechnologItemOrder(List<PlayerSkillConfig> skillTechList)//领主技能
    {
        // Skills are shown in ascending unlock level. A skill is upgradable only when it has a
        // next level and the lord level reaches that next level's unlock; a skill at max level
        // stays locked.
        skillTechList.Sort(SkillSort);
        int lordLv = playerProperty.level;
        for (int i = 0; i < skillTechList.Count; i++)
        {
            bool bUnlock = false;
            if (skillTechList[i].next == 0)
            {
                bUnlock = false;
            }
            else
            {
                PlayerSkillConfig tempConfigNext = ConfigManager.Instance.GetConfig<PlayerSkillConfig>(skillTechList[i].next);
                if (lordLv >= tempConfigNext.unlock)
                {
                    bUnlock = true;
                }
            }
            techList.Add(new TechnologyData(skillTechList[i], bUnlock));
        }
    }

    /// <summary>
    /// Wall technologies are shown in ascending id. Each one is upgradable only when it has a next
    /// level whose condition levels are met. The condition dictionary is keyed by the building type
    /// number as a string, and a missing key leaves the requirement at 0. Types other than 1 to 4
    /// stay locked.
    /// </summary>
    void GetWallTechnologItemOrder(List<WallTechConfig> wallTechList)//城墙科技
    {
        wallTechList.Sort(WallSort);
        BuildingData data120 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Wall);
        int iLv = data120.Level;

        BuildingData data107 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);
        int iLab = data107.Level;

        for (int i = 0; i < wallTechList.Count; i++)
        {
            bool bUnlock = false;
            int techType = wallTechList[i].type;
            if (wallTechList[i].nextLevel == 0)
            {
                bUnlock = false;
            }
            else if (techType == 1 || techType == 2)
            {
                WallTechConfig tempConfigNext = ConfigManager.Instance.GetConfig<WallTechConfig>(wallTechList[i].nextLevel);
                int iNeedlv = 0;
                tempConfigNext.condition.TryGetValue(((int)eBuildingType.Wall).ToString(), out iNeedlv);
                int iNeedLab = 0;
                tempConfigNext.condition.TryGetValue(((int)eBuildingType.Laboratory).ToString(), out iNeedLab);
                if (iLv >= iNeedlv && iLab >= iNeedLab)
                {
                    bUnlock = true;
                }
            }
            else if (techType == 3 || techType == 4)
            {
                // This replaces data120 and iLv with the trap building's values, and they keep
                // those values for the later entries in the loop.
                data120 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Trap);
                // Without a trap building, trap-type entries stay locked.
                if (data120 != null)
                {
                    iLv = data120.Level;
                    WallTechConfig tempConfigNext = ConfigManager.Instance.GetConfig<WallTechConfig>(wallTechList[i].nextLevel);
                    int iNeedlv = 0;
                    tempConfigNext.condition.TryGetValue(((int)eBuildingType.Trap).ToString(), out iNeedlv);
                    int iNeedLab = 0;
                    tempConfigNext.condition.TryGetValue(((int)eBuildingType.Laboratory).ToString(), out iNeedLab);
                    if (iLv >= iNeedlv && iLab >= iNeedLab)
                    {
                        bUnlock = true;
                    }
                }
                else
                {
                    bUnlock = false;
                }
            }

            techList.Add(new TechnologyData(wallTechList[i], bUnlock));
        }
    }

    /// <summary>
    /// Same pattern for generic technology configs: an entry is upgradable when its next level's
    /// trap and laboratory conditions are met, and a missing condition key counts as 0.
    /// </summary>
    void GetTechnologItemOrder(List<TechConfig> techConfig)
    {
        BuildingData data120 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Trap);
        int iLv = data120.Level;

        BuildingData data107 = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);
        int iLab = data107.Level;

        for (int i = 0; i < techConfig.Count; i++)
        {
            bool bUnlock = false;
            if (techConfig[i].upgradeTo == 0)
            {
                bUnlock = false;
            }
            else
            {
                TechConfig tempConfigNext = ConfigManager.Instance.GetConfig<TechConfig>(techConfig[i].upgradeTo);
                int iNeedlv = 0;
                tempConfigNext.condition.TryGetValue(((int)eBuildingType.Trap).ToString(), out iNeedlv);
                int iNeedLab = 0;
                tempConfigNext.condition.TryGetValue(((int)eBuildingType.Laboratory).ToString(), out iNeedLab);
                if (iLv >= iNeedlv && iLab >= iNeedLab)
                {
                    bUnlock = true;
                }
            }
            techList.Add(new TechnologyData(techConfig[i], bUnlock));
        }
    }

    /// <summary>
    /// Back swaps this view for the main UI; Dormancy then does the cleanup.
    /// </summary>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<TechnologyView>("TechnologyView");
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }
    /// <summary>
    /// Orders armies by class, and by type when the classes tie. Army types above 300 are forced
    /// into class 4, and armyType 206 is forced to the end. For example, both in class 1 with types
    /// 2 and 1 gives r = 1, so the type-1 army comes first.
    /// </summary>
    static int ArmyTechSort(TechnologyData a, TechnologyData b)
    {
        int r = 0;
        if (a.armyConfig != null && b.armyConfig != null)
        {
            if (a.armyConfig != null && b.armyConfig != null)
            {
                int id1 = DatabaseManager.ArmyDatabase.GetArmyClass(a.armyConfig.armyType);
                int id2 = DatabaseManager.ArmyDatabase.GetArmyClass(b.armyConfig.armyType);

                int type1 = DatabaseManager.ArmyDatabase.GetArmyType(a.armyConfig.armyType);
                int type2 = DatabaseManager.ArmyDatabase.GetArmyType(b.armyConfig.armyType);
                if (a.armyConfig.armyType > 300) id1 = 4;
                if (b.armyConfig.armyType > 300) id2 = 4;
                if (type1 > type2)
                {
                    r = 1;
                }
                else if (type1 < type2)
                {
                    r = -1;
                }
                else
                {
                    r = 0;
                }
                // Class overrides the type result, and the type result only survives when the
                // classes are equal.
                if (id1 > id2)
                {
                    r = 1;
                }
                else if (id1 < id2)
                {
                    r = -1;
                }
                if (a.armyConfig.armyType == 206) r = 1;//枪手陷阱放在最底
                if (b.armyConfig.armyType == 206) r = -1;
            }
        }
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else if (b == null)
        {
            return -1;
        }

        return r;
    }

    /// <summary>
    /// Ascending unlock level; a null entry sorts after a non-null one.
    /// </summary>
    static int SkillSort(PlayerSkillConfig a, PlayerSkillConfig b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else if (b == null)
        {
            return -1;
        }
        if (a.unlock > b.unlock)
        {
            return 1;
        }
        else if (a.unlock < b.unlock)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Ascending id; a null entry sorts after a non-null one.
    /// </summary>
    static int WallSort(WallTechConfig a, WallTechConfig b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else if (b == null)
        {
            return -1;
        }
        if (a.id > b.id)
        {
            return 1;
        }
        else if (a.id < b.id)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Only the refresh message is handled; it rebuilds the whole list in place.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.SC_TECHNOLOGYVIEW_REFRESH:
                CreateArmyTechItem();
                break;
        }
    }

    /// <summary>
    /// Opens the item acceleration view and sends it the time parameters and two callbacks. The
    /// first callback takes (item id, count, free flag). The second handles a free speed-up.
    /// Research acceleration wins when the laboratory queue is still running; otherwise the
    /// building upgrade is accelerated.
    /// </summary>
    void SppedUpCallBack(GameObject go)
    {
        if (DatabaseManager.BuildingDatabase.laboratoryTime != null && DatabaseManager.BuildingDatabase.laboratoryTime.endTime > DatabaseManager.SysTime)
        {
            // The remaining research time and the research end time are what the acceleration view
            // receives.
            int need = DatabaseManager.TechnologyDatabase.curUpgradeAmountTimer;
            int start = DatabaseManager.TechnologyDatabase.endTimer;
            UIManager.Instance.ShowView("ItemAccView");
            Message.instance.Send((int)MessageID.ITEM_ACC_GET_PARAM, eAccType.TechnologyAcc, need, start, new Action<int, int, bool>((id, num, isfree) => {
                // A free speed-up sends mode 1 with no item, and a paid one sends mode 2 with the
                // chosen item. The request goes to whichever of technology, skill or wall is
                // currently researching.
                if (isfree)
                {
                    if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                    {
                        Client.Instance.ClientSender.TechnologyAccUpgrade(1);
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                    {
                        Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1);
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1);
                    }
                }
                else
                {
                    if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                    {
                        Client.Instance.ClientSender.TechnologyAccUpgrade(2, NewItem(id, num));
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                    {
                        Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(2, NewItem(id, num));
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(2, NewItem(id, num));
                    }
                }
            }), new Action<bool>((isfree) => {
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                {
                    Client.Instance.ClientSender.TechnologyAccUpgrade(1);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1);
                }
            }), buildData);
        }
        else
        {
            // Building acceleration uses buildData from the last timer tick, so this branch relies
            // on at least one tick having run.
            int need = DatabaseManager.BuildingDatabase.GetBuildQueueAllTime(buildData);
            UIManager.Instance.ShowView("ItemAccView");
            Message.instance.Send((int)MessageID.ITEM_ACC_GET_PARAM, eAccType.BuildAcc, need, buildData.lastTime, new Action<int, int, bool>((id, num, isfree) => {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildData, isfree, NewItem(id, num));
            }), new Action<bool>((isfree) => {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildData, isfree);
            }), buildData);
        }
    }

    /// <summary>
    /// Chooses the confirmation text and action. A laboratory level-up takes precedence over
    /// running research. When neither applies, the dialog opens with an empty tip and a null
    /// callback.
    /// </summary>
    void CancelCallBack(GameObject go)
    {
        UIManager.DialogCallBack callBack = null;
        string tip = string.Empty;
        if (buildData.State == eBuildingState.Levelup)
        {
            tip = LanguageManager.Instance.GetLanguage("CancelLevel");
            callBack = delegate ()
            {
                // Cancels the laboratory level-up and returns to the main UI.
                DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.CancleLevelUp, buildData.ID, buildData.config, 0);
                UIManager.Instance.ShowView("MainUIView");
            };
        }
        else if (DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime && DatabaseManager.TechnologyDatabase.endTimer != 0)
        {
            tip = LanguageManager.Instance.GetLanguage("CancelTechnology");
            callBack = delegate ()
            {
                // The cancel request goes to the research kind recorded in the technology
                // database.
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Technology)
                {
                    Client.Instance.ClientSender.TechnologyCancel();
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    Client.Instance.ClientSender.RequestSkillCancelUpdate();
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechCancelUpdateReq();
                }
            };
        }
        UIManager.Dialog(string.Empty, tip, null, callBack);
    }

    /// <summary>
    /// Wraps an item id and count into the Item payload sent with paid acceleration requests.
    /// </summary>
    Item NewItem(int id, int num)
    {
        Item mItem = new Item()
        {
            item_id = id,
            item_num = num
        };
        return mItem;
    }
}

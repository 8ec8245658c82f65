/*
 * Draws one scroll-list row for a farmer team working at a building. SetData takes a
 * FarmerTeamInfo, resets the free and speed-up buttons, and ShowInfo fills in the building icon
 * and name, the farmer count against its cap, and, for city-state teams at resource buildings or
 * markets, an output line. Update runs each frame: it picks the active timer for the team's work
 * type (construction, research, troop training, siege make or upgrade) and shows a countdown and
 * progress bar. It swaps the speed-up button for a free button once the time left falls within the
 * player's free window. The speed-up button opens ItemAccView and sends it SEND_ACCINFO with
 * callbacks that issue the matching acceleration request.
 */
using System;
using UnityEngine;
using Dragon;
using System.Collections.Generic;
public class FarmerItem : ScrollItem
{
    UISprite buildingIcon;
    UISprite maintainIcon;
    UILabel farmerNum;
    UILabel buildingDes;
    UILabel timeLab;
    private GameObject Spr_Change;
    /// <summary>
    /// The team shown by this row; it is null after Clear, which makes Update return at once.
    /// </summary>
    FarmerTeamInfo info;
    private int timeCode;
    BuildingData buildingData;
    UISlider _slider;
    GameObject Addspeed;
    GameObject FreeBtn;
    bool isShowRed;
    UILabel lab_Change;
    UILabel Lab_BuildName;
    UILabel Lab_Free;
    /// <summary>
    /// Seconds left on the active timer, recomputed by each Update and set to -1 when no timer
    /// applies; FreeCallBack reads the value from the last frame.
    /// </summary>
    int time;
    GameObject IconObj;

    /// <summary>
    /// Resolves child widgets once by their paths under the row and wires the four click handlers
    /// before base initialisation.
    /// </summary>
    public override void Init(ScrollController scrollCtl)
    {
        buildingIcon = transform.Find("Spr_icon").GetComponent<UISprite>();
        IconObj = transform.Find("Spr_bg").gameObject;
        maintainIcon = transform.Find("Lab_time/Spr_bg/Spr_Icon").GetComponent<UISprite>();
        farmerNum = transform.Find("Lab_farmerNum").GetComponent<UILabel>();
        buildingDes = transform.Find("Lab_des").GetComponent<UILabel>();
        timeLab = transform.Find("Lab_time").GetComponent<UILabel>();
        _slider = transform.Find("Lab_time/Slider_Bar").GetComponent<UISlider>();
        Spr_Change = transform.Find("Spr_Change").gameObject;
        lab_Change = transform.Find("Spr_Change/Label").GetComponent<UILabel>();
        Lab_BuildName = transform.Find("Lab_BuildName").GetComponent<UILabel>();
        lab_Change.text = LanguageManager.Instance.GetLanguage("Distribution");
        Addspeed = transform.Find("Lab_time/Spr_AddSpeed").gameObject;
        FreeBtn = transform.Find("Lab_time/Btn_Free").gameObject;
        Lab_Free = transform.Find("Lab_time/Btn_Free/Label").GetComponent<UILabel>();
        Lab_Free.text = LanguageManager.Instance.GetLanguage("FREE");

        UIEventListener.Get(Addspeed).onClick = AddspeedCallBack;
        UIEventListener.Get(FreeBtn).onClick = FreeCallBack;
        UIEventListener.Get(Spr_Change).onClick = ChangeCallBack;
        UIEventListener.Get(IconObj).onClick = GoToBuildCallBack;
        base.Init(scrollCtl);
    }
    /// <summary>
    /// Resets the buttons so a reused row starts with speed-up showing and free hidden; Update may
    /// swap them again.
    /// </summary>
    public override void SetData(ScrollData data)
    {
        base.SetData(data);
        timeLab.text = string.Empty;
        info = null;
        info = (FarmerTeamInfo)data.data;
        FreeBtn.SetActive(false);
        Addspeed.SetActive(true);
        ShowInfo();
    }

    void ShowInfo()
    {
        timeLab.gameObject.SetActive(false);
        // The building is looked up by the team's areaid; without a config the method returns
        // early, leaving name, count and description untouched.
        buildingData = DatabaseManager.BuildingDatabase.GetBuilding(info.areaid);
        if (buildingData.config != null)
            buildingIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(buildingData.config.upicon).pathWithName;
        var config = buildingData.config;
        if (config == null)
        {
            return;
        }
        Lab_BuildName.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        // Building teams are capped by buildFarmerMax of the level the building upgrades to, or of
        // the current level when there is no next config; every other work type uses
        // mainFarmerMax. Example: 3 farmers with a next-level cap of 5 show "3/5".
        int mainFarmerMax = 0;
        if (info.worktype != (int)eWorkType.MainBuild)
        {
            mainFarmerMax = config.mainFarmerMax;
        }
        else if (info.worktype == (int)eWorkType.MainBuild)
        {
            BuildingConfig nextBuildingConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(config.upgradeTo);
            if (nextBuildingConfig != null)
            {
                mainFarmerMax = nextBuildingConfig.buildFarmerMax;
            }
            else
            {
                mainFarmerMax = config.buildFarmerMax;
            }
        }
        farmerNum.text = string.Format("{0}/{1}", info.num, mainFarmerMax);

        float rePerHour;
        // Hourly output is num / mainFarmerMin * parameter[0] plus the player bonus. Example: 4
        // farmers, mainFarmerMin 2, parameter[0] 100 and bonus 30 give 200 + 30 = 230.
        if (info.worktype == (int)eWorkType.CityState)
        {
            if (config.buildingType == BuildingTypeConst.farmingburg || config.buildingType == BuildingTypeConst.timber || config.buildingType == BuildingTypeConst.ironHill || config.buildingType == BuildingTypeConst.mine)
            {
                string resOutputStr = LanguageManager.Instance.GetLanguage(config.info[0].ToString());
                string resOutputAddStr = string.Empty;
                // The bonus for the base rate also fills isShowRed through its out parameter.
                int resOutputAdd = PlayerNumerical.instance.GetResOutputAdd(buildingData, config.parameter[0], out isShowRed);
                if (config.info.Count > 1)
                {
                    string treasOutputStr = LanguageManager.Instance.GetLanguage(config.info[1].ToString());
                    float treasOutputAdd = PlayerNumerical.instance.GetResAdd(buildingData, config.parameter[1]);
                    // The secondary output scales parameter[1] by the same farmer ratio and adds
                    // its own bonus, rounded up.
                    string treasOutputAddStr = Mathf.CeilToInt(config.parameter[1] * ((float)info.num / config.mainFarmerMin) + treasOutputAdd).ToString();
                    rePerHour = (float)info.num / (float)config.mainFarmerMin * config.parameter[0];
                    resOutputAddStr = Mathf.CeilToInt(rePerHour + resOutputAdd).ToString();
                    buildingDes.text = string.Format("{0}:{1}   {2}:{3}", resOutputStr, resOutputAddStr, treasOutputStr, treasOutputAddStr);
                }
                else
                {
                    rePerHour = (float)info.num / (float)config.mainFarmerMin * config.parameter[0];
                    // With a single output the float total is printed without rounding, unlike the
                    // two-output case.
                    resOutputAddStr = (rePerHour + resOutputAdd).ToString();
                    buildingDes.text = string.Format("{0}:{1}", resOutputStr, resOutputAddStr);
                }
                timeLab.text = string.Empty;
                buildingDes.gameObject.SetActive(true);
                timeLab.gameObject.SetActive(false);
            }
            else if (config.buildingType == BuildingTypeConst.market)
            {
                // Markets show their two configured parameters unchanged, with no scaling by
                // farmer count.
                string resOutputStr = LanguageManager.Instance.GetLanguage(config.info[0].ToString());
                string treasOutputStr = LanguageManager.Instance.GetLanguage(config.info[1].ToString());
                buildingDes.text = string.Format("{0}:{1}   {2}:{3}", resOutputStr, config.parameter[0], treasOutputStr, config.parameter[1]);
                buildingDes.gameObject.SetActive(true);
                timeLab.gameObject.SetActive(false);
            }
        }
        else
        {
            // Teams not in city state show a fixed text here; Update replaces it with a countdown
            // when one of its timers is running.
            timeLab.text = string.Empty;
            buildingDes.text = LanguageManager.Instance.GetLanguage("BattleIdlePaoInfo");
        }
        // A team in the Maintain state gets the gray button, and ChangeCallBack ignores clicks in
        // that state.
        if (info.param == (int)eWorkerMaintainState.Maintain)
        {
            Spr_Change.GetComponent<UISprite>().spriteName = "Btn_Shortgray";
        }
        else
        {
            Spr_Change.GetComponent<UISprite>().spriteName = "Btn_Shortgreen";
        }
        gameObject.SetActive(true);
    }


    public void Update()
    {
        if (info == null)
            return;

        // Reset each frame so that a frame where no branch matches falls through to the no-timer
        // case below.
        time = -1;

        ArmyData armyData = null;
        // Keeps the last training entry whose bid matches this building; later matches overwrite
        // earlier ones.
        if (DatabaseManager.ArmyDatabase.trainingArmyList != null)
        {
            for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
            {
                if (DatabaseManager.ArmyDatabase.trainingArmyList[i] != null)
                {
                    if (buildingData != null)
                    {
                        if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildingData.buildingID)
                        {
                            armyData = DatabaseManager.ArmyDatabase.trainingArmyList[i];
                        }
                    }
                }
            }
        }
        // Only the first matching branch sets the timer, and each requires its end time to be no
        // earlier than SysTime, so finished timers are skipped. Building timers apply only to
        // MainBuild teams.
        if (buildingData != null && buildingData.lastTime >= DatabaseManager.SysTime && info.worktype == (int)eWorkType.MainBuild)
        {
            time = buildingData.lastTime - DatabaseManager.SysTime;
            maintainIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
            // Construction and level-up use the upgrade icon and demolition uses its own; any
            // other state keeps the sprite already set.
            if (buildingData.State == eBuildingState.Construction || buildingData.State == eBuildingState.Levelup)
            {
                maintainIcon.spriteName = "icon_shengji";
            }
            else if (buildingData.State == eBuildingState.Destroy)
            {
                maintainIcon.spriteName = "Icon_chachu";
            }
        }
        else if (((info.worktype == (int)eWorkType.LaboratoryHuang || info.worktype == (int)eWorkType.LaboratoryDi || info.worktype == (int)eWorkType.LaboratoryXuan) && DatabaseManager.TechnologyDatabase.endTimer >= DatabaseManager.SysTime))
        {
            time = DatabaseManager.TechnologyDatabase.endTimer - DatabaseManager.SysTime;
            maintainIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
            maintainIcon.spriteName = DatabaseManager.BuildingDatabase.laboratoryTime.icon;
        }
        else if ((info.worktype == (int)eWorkType.Barrack && armyData != null && armyData.trainEndTime >= DatabaseManager.SysTime))
        {
            time = armyData.trainEndTime - DatabaseManager.SysTime;
            maintainIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
            // Searches the training time list for this building's entry to take its icon, looking
            // the building up again on each pass.
            for (int i = 0; i < DatabaseManager.BuildingDatabase.trainingTimeList.Count; i++)
            {
                BuildingData curBuilingData = DatabaseManager.BuildingDatabase.GetBuilding(info.areaid);
                if (DatabaseManager.BuildingDatabase.trainingTimeList[i].buildingId == curBuilingData.buildingID)
                {
                    maintainIcon.spriteName = DatabaseManager.BuildingDatabase.trainingTimeList[i].icon;
                    maintainIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
                }
            }
        }
        else if (info.worktype == (int)eWorkType.WallHefu && DatabaseManager.SiegeDataBase.MakeTime >= DatabaseManager.SysTime)
        {
            time = DatabaseManager.SiegeDataBase.MakeTime - DatabaseManager.SysTime;
            maintainIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
            maintainIcon.spriteName = DatabaseManager.BuildingDatabase.siegeMakeTime.icon;
        }
        else if (info.worktype == (int)eWorkType.WallUpLv && DatabaseManager.SiegeDataBase.UpTime >= DatabaseManager.SysTime)
        {
            time = DatabaseManager.SiegeDataBase.UpTime - DatabaseManager.SysTime;
            maintainIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
            maintainIcon.spriteName = DatabaseManager.BuildingDatabase.siegeUpTime.icon;
        }
        // Progress is (needtime - time) / needtime. Example: needtime 600 with 150 seconds left
        // fills the slider to 0.75.
        if (time > 0 && info.worktype != (int)eWorkType.Idle && info.worktype != (int)eWorkType.CityState)
        {
            timeLab.gameObject.SetActive(true);
            timeLab.text = TimerUtil.SecondsToFormatDayTime(time);
            _slider.value = (float)(info.needtime - time) / (float)info.needtime;
            buildingDes.text = string.Empty;
            if (info.worktype == (int)eWorkType.MainBuild
                || info.worktype == (int)eWorkType.LaboratoryHuang
                || info.worktype == (int)eWorkType.LaboratoryDi
                || info.worktype == (int)eWorkType.LaboratoryXuan)
            {
                // Only building and research teams switch to the free button once time is at or
                // below freeTime, for example 299 against 300; the activeSelf check makes the swap
                // one-way until SetData resets it.
                if (time <= DatabaseManager.PlayerDatabase.freeTime && FreeBtn.activeSelf == false)
                {
                    FreeBtn.SetActive(true);
                    Addspeed.SetActive(false);
                }
            }
        }
        else
        {
            // With no running timer the description comes back and the timer registered under
            // timeCode is removed; a MainBuild team whose info.time is 0 also hides the whole row.
            timeLab.text = string.Empty;
            buildingDes.gameObject.SetActive(true);
            timeLab.gameObject.SetActive(false);
            TimerManager.instance.Remove(timeCode);
            if (info.worktype == (int)eWorkType.MainBuild && info.time == 0)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Time left here comes from info.time rather than the per-type end times Update reads. Each
    /// branch opens ItemAccView and sends SEND_ACCINFO with a type, a total, an end time, an item
    /// callback taking (id, num, isfree), a callback taking a bool, and the building.
    /// </summary>
    void AddspeedCallBack(GameObject go)
    {
        int time = info.time - DatabaseManager.SysTime;
        if (time > 0 && info.worktype == (int)eWorkType.MainBuild)
        {
            // Both callbacks go through ReqsBuildItemAcc; only the item callback passes the chosen
            // item.
            int buildNumber = DatabaseManager.BuildingDatabase.GetBuildQueueAllTime(buildingData);
            UIManager.Instance.ShowView("ItemAccView");
            Message.instance.Send(MessageID.SEND_ACCINFO, eAccType.BuildAcc, buildNumber, buildingData.lastTime, new System.Action<int, int, bool>((id, num, isfree) => {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildingData, isfree, NewItem(id, num));
            }), new Action<bool>((isfree) =>
            {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildingData, isfree);
            }), buildingData);
        }
        else if (time > 0 && (info.worktype == (int)eWorkType.LaboratoryHuang || info.worktype == (int)eWorkType.LaboratoryDi || info.worktype == (int)eWorkType.LaboratoryXuan))
        {
            int allTime = DatabaseManager.TechnologyDatabase.curUpgradeAmountTimer;
            int endTimer = DatabaseManager.TechnologyDatabase.endTimer;
            UIManager.Instance.ShowView("ItemAccView");
            // The request follows techType: normal, skill or wall tech. Mode 1 carries no item and
            // serves the free case and the second callback; mode 2 carries the item built from id
            // and num.
            Message.instance.Send(MessageID.SEND_ACCINFO, eAccType.TechnologyAcc, allTime, endTimer, new Action<int, int, bool>((id, num, isfree) =>
            {
                if (isfree == true)
                {
                    if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Normal)
                    {
                        Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
                    } else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill) {
                        Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
                    }else if(DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech){
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1,null);
                    }
                }
                else
                {
                    if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Normal)
                    {
                        Client.Instance.ClientSender.TechnologyAccUpgrade(2, NewItem(id, num));
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                    {
                        Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(2, NewItem(id, num));
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech) {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(2, NewItem(id, num));
                    }
                }

            }), new Action<bool>((isDiamond) =>
            {
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Normal)
                {
                    Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                }

            }), buildingData);
        }
        else if (time > 0 && (info.worktype == (int)eWorkType.Barrack))
        {
            ArmyData armyData = null;
            // Uses the last training entry for this building, as Update does, and every request
            // also carries the building's id.
            for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
            {
                if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildingData.buildingID)
                {
                    armyData = DatabaseManager.ArmyDatabase.trainingArmyList[i];
                }
            }
            if (armyData.trainEndTime > DatabaseManager.SysTime)
            {
                UIManager.Instance.ShowView("ItemAccView");
                Message.instance.Send(MessageID.SEND_ACCINFO, eAccType.ArmyAcc, armyData.trainAllTime, armyData.trainEndTime, new Action<int, int, bool>((id, num, isfree) =>
                {
                    // Training uses mode 2 with an item and mode 1 without one.
                    Client.Instance.ClientSender.AccTrainSoldier(2, NewItem(id, num), buildingData.buildingID);
                }), new Action<bool>((isfree) =>
                {
                    Client.Instance.ClientSender.AccTrainSoldier(1, null, buildingData.buildingID);
                }), buildingData);
            }
        }
        else if (time > 0 && (info.worktype == (int)eWorkType.WallHefu || info.worktype == (int)eWorkType.WallUpLv))
        {
            int id;
            int endTime;
            // The make team accelerates the make timer and the upgrade team the upgrade timer.
            if (info.worktype == (int)eWorkType.WallHefu)
            {
                // In this branch the value passed in the slot where other branches put the total
                // duration is maketimeNum for the make timer and UpTimeNum for the upgrade timer.
                id = DatabaseManager.SiegeDataBase.maketimeNum;
                endTime = DatabaseManager.SiegeDataBase.MakeTime;
                UIManager.Instance.ShowView("ItemAccView");
                Message.instance.Send(MessageID.SEND_ACCINFO, eAccType.SiegeAcc, id, endTime, new Action<int, int, bool>((id1, num, isfree) =>
                {
                    // Siege codes run the other way: 1 carries the chosen item and 2 carries none,
                    // and the no-item path also hides ItemAccView itself.
                    Client.Instance.ClientSender.UserAddMakeApparatusReq(1, NewItem(id1, num));
                }), new Action<bool>((isDiamond) =>
                {
                    Client.Instance.ClientSender.UserAddMakeApparatusReq(2, null);
                    UIManager.Instance.HideView("ItemAccView");
                }), buildingData);
            }
            else
            {
                id = DatabaseManager.SiegeDataBase.UpTimeNum;
                endTime = DatabaseManager.SiegeDataBase.UpTime;
                UIManager.Instance.ShowView("ItemAccView");
                Message.instance.Send(MessageID.SEND_ACCINFO, eAccType.SiegeAcc, id, endTime, new Action<int, int, bool>((id1, num, isfree) =>
                {
                    Client.Instance.ClientSender.UserAddUpLvApparatusReq(1, NewItem(id1, num));
                }), new Action<bool>((isDiamond) =>
                {
                    Client.Instance.ClientSender.UserAddUpLvApparatusReq(2, null);
                    UIManager.Instance.HideView("ItemAccView");
                }), buildingData);
            }
        }
    }

    void FreeCallBack(GameObject go)
    {
        // Checks the time from the last Update against freeTime again; a MainBuild team with a
        // building asks for a free build, and any other team sends the mode 1 research request by
        // techType, as the free path in AddspeedCallBack does.
        if (time <= DatabaseManager.PlayerDatabase.freeTime)
        {
            BuildingData data = DatabaseManager.BuildingDatabase.GetBuilding(info.areaid);
            if (data != null && info.worktype == (int)eWorkType.MainBuild)
            {
                DatabaseManager.BuildingDatabase.ReqsBuildFree(data);
            }
            else
            {
                if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Normal)
                {
                    Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                {
                    Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
                }
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                }
            }
          
        }

    }

    /// <summary>
    /// Opens MaintainFarmerView with this team as its argument unless the team is in the Maintain
    /// state.
    /// </summary>
    void ChangeCallBack(GameObject go)
    {
        if (info.param == (int)eWorkerMaintainState.Maintain)
            return;
        UIManager.Instance.ShowView("MaintainFarmerView", new object[] { this.info });
    }

    void GoToBuildCallBack(GameObject go)
    {
        if (info != null)
        {
            // Asks the map to jump to the team's building area.
            Message.instance.Send(MessageID.SEND_MAP_JUMP_TO, info.areaid, true);
        }
    }

    /// <summary>
    /// Hides the row and drops the team, so Update does nothing until the next SetData.
    /// </summary>
    public override void Clear()
    {
        this.gameObject.SetActive(false);
        this.info = null;
        base.Clear();
    }

    /// <summary>
    /// Packs an item id and count for the acceleration requests.
    /// </summary>
    private Dragon.Item NewItem(int id, int num)
    {
        return new Dragon.Item() { item_id = id, item_num = num };
    }
}

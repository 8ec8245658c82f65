/*
 * Drives one cell of the technology list UI. SetTechData stores a TechnologyData and picks a lock
 * or unlock overload by techType and config type. Those overloads set the icon's atlas, sprite,
 * position and scale, and choose whether LockTip or MaxTip shows, and with what text. Awake must
 * run first because it caches the child widgets and hooks the click handlers. SetTechData
 * registers the item for message 9058, which RecvMsg passes to AddFinger to add a guide finger,
 * and Clear undoes that registration. Clicks hide TechnologyView, show another view and send the
 * stored data with message 8006 or 8004.
 */
using System.Collections.Generic;
using UnityEngine;

public class TechnologyItemController : MonoBehaviour,IMessage{

    /// <summary>
    /// Set only by SetTechData and nulled by Clear. Every Set* overload, AddFinger and both click
    /// handlers read it, so SetTechData must have run before any of them.
    /// </summary>
    private TechnologyData data;
    private Transform trans;
    private Player playerProperty;
    private UISprite img_Icon;
    private UILabel LockTip;
    private UILabel MaxTip;
    private UILabel Lbl_Level;
    /// <summary>
    /// Written only on the LockByArsenal path of SetItemLock(ArmyConfig), where it is formatted
    /// into the tip straight away.
    /// </summary>
    private string arsenalName;

	private void Awake()
    {
        trans = transform;
        playerProperty=DatabaseManager.PlayerDatabase.Player;
        // Each child is found by its exact name. If a child is renamed in the prefab, Find returns
        // null and the GetComponent call throws.
        img_Icon = trans.Find("ImgIcon").GetComponent<UISprite>();
        LockTip = trans.Find("LockTip").GetComponent<UILabel>();
        MaxTip = trans.Find("MaxTip").GetComponent<UILabel>();
        Lbl_Level = trans.Find("Lbl_Level").GetComponent<UILabel>();
        // onClick is assigned, not added to, so it replaces any earlier handler. The info button
        // opens details, and a click anywhere else on the item goes to OnclickResearch.
        UIEventListener.Get(trans.Find("BtnInfo").gameObject).onClick = OnclickDetail;
        UIEventListener.Get(gameObject).onClick = OnclickResearch;
    }
    /// <summary>
    /// 接收指引消息
    /// </summary>
    /// <param name="cmd">消息指令</param>
    /// <param name="data">消息数据</param>
    public void RecvMsg(int cmd,params object[] data)
    {
        // Any other cmd is ignored. For 9058, data[0] must be a boxed int, or the cast throws
        // InvalidCastException.
        switch (cmd)
        {
            case 9058://添加指引图片
                int type=(int)data[0];
                AddFinger(type);
                break;
        }
    }
    /// <summary>
    /// 添加指引
    /// </summary>
    private void AddFinger(int type)
    {   //如果兵种类型对的上 且 被激活 添加指引
        // The item matches if either its army config's armyType or its skill config's type equals
        // the requested type. An item whose armyConfig and skillConfig are both null never gets a
        // finger.
        if ((this.data.armyConfig != null && this.data.armyConfig.armyType == type) || (this.data.skillConfig != null && this.data.skillConfig.type == type))
        {
            // Inactive items are skipped, so a hidden cell in the list does not get a finger.
            if (gameObject.activeInHierarchy)
            {
               GuideManager.instance.AddFinger(trans, false, DirectionType.LU, 0.4f, 20f, 0);//添加手指指引
            }
        }
    }

    //设置item
    public void SetTechData(TechnologyData data)
    {
        this.data = data;
        // Each case reads the level from the config that matches techType and calls the overload
        // for that config type. A techType outside these four cases leaves the label and icon
        // unchanged, but the item still registers for 9058.
        switch (data.techType)
        {
            //兵种科技
            case TechnologyType.Army:
                Lbl_Level.text = "Lv."+data.armyConfig.level;
                if (data.isUnLock)
                {
                    SetItemUnlock(data.armyConfig);
                }
                else
                {
                    SetItemLock(data.armyConfig);
                }
                break;
                //球员技能
            case TechnologyType.Skill:
                Lbl_Level.text = "Lv." + data.skillConfig.level;
                if (data.isUnLock)
                {
                    SetItemUnlock(data.skillConfig);
                }
                else
                {
                    SetItemLock(data.skillConfig);
                }
                break;
                //城墙科技
            case TechnologyType.WallTech:
                Lbl_Level.text = "Lv." + data.wallTechConfig.level;
                if (data.isUnLock)
                {
                    SetItemUnlock(data.wallTechConfig);
                }
                else
                {
                    SetItemLock(data.wallTechConfig);
                }
                break;

            //科技
            case TechnologyType.Tech:
                Lbl_Level.text = "Lv." + data.techConfig.level;
                if (data.isUnLock)
                {
                    SetItemUnlock(data.techConfig);
                }
                else
                {
                    SetItemLock(data.techConfig);
                }
                break;
        }
        // Registration happens for every techType, after the display is set. Clear is the matching
        // removal.
        Message.instance.Add(9058,this);//添加消息监听
    }
    //设置item为未解锁状态  兵种科技
    public void SetItemLock(ArmyConfig config)
    {
        float scale = 0.9f;
        // nextConfig holds the passed config, which is data.armyConfig when called from
        // SetTechData. curConfig holds data.nextArmyConfig. The two limits below and the level > 1
        // branch read from curConfig.
        ArmyConfig nextConfig=config;
        ArmyConfig curConfig=data.nextArmyConfig;
        // Locked items take their sprite from the grey variant of the NArmy atlas. The sprite name
        // comes from the same ArtsConfig lookup as the unlocked state.
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmyGrey");
        img_Icon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(nextConfig.icon).pathWithName;
        img_Icon.transform.localPosition=new Vector3(1,20,0);
        img_Icon.transform.localScale = Vector3.one * scale;
        img_Icon.color = Color.white;
        LockTip.enabled = true;
        MaxTip.enabled = false;
        int unLockLimit =curConfig.unLockLimit;
        int upgradeLimit = curConfig.upgradeLimit;
        // Both limits are passed by ref, so GetUnlockLimit can overwrite the values read from
        // curConfig before they are formatted into the tip.
        DatabaseManager.TechnologyDatabase.GetUnlockLimit(ref unLockLimit,ref upgradeLimit);
        // Stays empty when armyTechState matches none of the four lock states. LockTip then shows
        // only the empty colour tag.
        string info = string.Empty;
        //如果未解锁兵种科技的兵种 兵种科技
        if (data.armyTechState == ArmyTechnologyState.LockByArsenal)
        {
            //获得对应ID的配置
            BuildingConfig config2 = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.RochetModelFactory);
            // The building name comes from the RochetModelFactory building config. It is localized
            // and inserted into the NotFindThisBuild text.
            arsenalName = LanguageManager.Instance.GetLanguage(config2.name.ToString());

            info = string.Format(LanguageManager.Instance.GetLanguage("NotFindThisBuild"), arsenalName);
        }
        else if (data.armyTechState == ArmyTechnologyState.LockByBarrack)
        {
            info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_TRAINING"),unLockLimit);
        }
        else if (data.armyTechState == ArmyTechnologyState.LockByLaboratory)
        {
            info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_LABORATORY"), upgradeLimit);
        }
        else if (data.armyTechState == ArmyTechnologyState.LockByTechnology)
        {
            string armyName = string.Empty;
            int levelLimit = 0;
            // The required army comes from curConfig when the passed config's level is above 1. At
            // level 1 it comes from the passed config's own unLockArmyLimit. For example, at level
            // 3 the name and level of GetArmyCfg(curConfig.unLockArmyLimit) fill
            // TECHNOLOGY_LOCK_Army.
            if (nextConfig.level > 1)
            {
                armyName = LanguageManager.Instance.GetLanguage(DatabaseManager.ArmyDatabase.GetArmyCfg(curConfig.unLockArmyLimit).name.ToString());
                levelLimit = DatabaseManager.ArmyDatabase.GetArmyCfg(curConfig.unLockArmyLimit).level;
            }
            else
            {
                armyName = LanguageManager.Instance.GetLanguage(DatabaseManager.ArmyDatabase.GetArmyCfg(nextConfig.unLockArmyLimit).name.ToString());
                levelLimit = DatabaseManager.ArmyDatabase.GetArmyCfg(nextConfig.unLockArmyLimit).level;
            }
            info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_Army"), armyName, levelLimit);
        }
       // Every locked tip is wrapped in the [ad2c26] NGUI colour tag at font size 16. The unlocked
       // hint uses [ffffffff] at size 22.
       LockTip.text = string.Format("[ad2c26]{0}[-]",info);
       LockTip.fontSize = 16;
    }
    //设置item为解锁状态 兵种科技
    public void SetItemUnlock(ArmyConfig config)
    {
        float scale = 0.9f;
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        // If no ArtsConfig is found, spriteName is left unchanged, so the icon keeps whatever
        // sprite the cell showed before.
        ArtsConfig armyConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
        if (armyConfig != null)
        {
            img_Icon.spriteName = armyConfig.pathWithName;
        }
        img_Icon.transform.localScale = Vector3.one * scale;
        img_Icon.transform.localPosition=new Vector3(1,20,0);
        img_Icon.color = Color.white;
        // A maxed item first gets the normal atlas and then switches to the grey one, so the icon
        // is drawn greyed. MaxTip replaces LockTip.
        if (data.armyTechState == ArmyTechnologyState.Max)
        {
            LockTip.enabled = false;
            MaxTip.enabled = true;
            img_Icon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmyGrey");
           MaxTip.text=string.Format("[f0d700]{0}[-]",LanguageManager.Instance.GetLanguage("Max Level"));
        }
        else
        {
           LockTip.enabled = true;
           MaxTip.enabled = false;
           string info = LanguageManager.Instance.GetLanguage("TechnologyIdlePaoInfo");
           LockTip.text = string.Format("[ffffffff]{0}[-]", info);
           LockTip.fontSize = 22;
        }
    }
    //设置球员技能解锁配置
    public void SetItemUnlock(PlayerSkillConfig skillConfig)
    {
       img_Icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
       // The icon id is read from data.skillConfig rather than the parameter. From SetTechData
       // these are the same object.
       img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetPlayerSkillIconById(this.data.skillConfig.id);
       img_Icon.transform.localPosition=new Vector3(0,19,0);
       float scale = 1f;
       img_Icon.transform.localScale = Vector3.one * scale;
       // Max level is decided by data.nextSkillConfig being null, not by any field of the passed
       // config.
       if (data.nextSkillConfig==null)
       {
           LockTip.enabled = false;
           MaxTip.enabled = true;
           MaxTip.text = string.Format("[f0d700]{0}[-]", LanguageManager.Instance.GetLanguage("Max Level"));
       }
       else
       {
           LockTip.enabled = true;
           MaxTip.enabled = false;
           string info = LanguageManager.Instance.GetLanguage("TechnologyIdlePaoInfo");
           LockTip.text = string.Format("[ffffffff]{0}[-]", info);
           LockTip.fontSize=22;
       }
    }
    //设置球员技能未解锁配置
    public void SetItemLock(PlayerSkillConfig skillConfig)
    {
        //图标配置
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
        img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetPlayerSkillIconById(data.skillConfig.id);
        img_Icon.transform.localPosition = new Vector3(0, 19, 0);
        float scale = 1f;
        img_Icon.transform.localScale = Vector3.one * scale;
        LockTip.enabled = true;
        MaxTip.enabled = false;
        string info=string.Empty;
        // With no next skill, the max text already has its own colour tag. It is then wrapped
        // again in the lock tag below, so the tip carries nested tags.
        if (data.nextSkillConfig==null)
        {
            info = string.Format("[f0d700]{0}[-]", LanguageManager.Instance.GetLanguage("Max Level"));
        }
        else
        {
            // SKILL_LOCKED is formatted with the unlock value of the next skill level.
            info = string.Format(LanguageManager.Instance.GetLanguage("SKILL_LOCKED"), this.data.nextSkillConfig.unlock);
           
        }
        LockTip.text = string.Format("[ad2c26]{0}[-]", info);
        LockTip.fontSize = 16;
    }
    //设置城墙科技未解锁状态
    public void SetItemLock(WallTechConfig wallTechConfig)
    {
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
        img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetWallTechIconById(data.wallTechConfig.id);
        float scale = 0.86f;
        img_Icon.transform.localPosition=new Vector3(1.6f,20,0);
        img_Icon.transform.localScale = Vector3.one * scale;
        // The next level is looked up by wallTechConfig.nextLevel. A null result means max level
        // and gives TECHNOLOGY_MAX_TIP with the localized tech name.
        WallTechConfig nextWallTechConfig = DatabaseManager.TechnologyDatabase.GetWallTechById(wallTechConfig.nextLevel);
        LockTip.enabled = true;
        MaxTip.enabled = false;
        int siegeLimit = 0;
        int laboratoryLimit = 0;
        string info = string.Empty;
        int type=wallTechConfig.type;
        if (nextWallTechConfig == null)
        {
           info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_MAX_TIP"),
                LanguageManager.Instance.GetLanguage(wallTechConfig.name.ToString()));
        }
        else
        {
            // TryGetValue sets the out value to 0 when a key is absent. A missing condition
            // therefore never blocks, because a building's Level is compared with 0. Example: with
            // {"120":5} and Siege level 3, the tip is NeedSiegeLevel with 5; at level 5 the
            // laboratory check runs next.
            nextWallTechConfig.condition.TryGetValue("120", out siegeLimit);
            nextWallTechConfig.condition.TryGetValue("107", out laboratoryLimit);

            // Both buildings are dereferenced below without a null check, unlike the
            // GatePortcullis lookup further down.
            BuildingData siegeBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Siege);
            BuildingData labBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);
            if (siegeBuilding.Level < siegeLimit)
            {
                info = string.Format(LanguageManager.Instance.GetLanguage("NeedSiegeLevel"), siegeLimit);
            }
            else if (labBuilding.Level < laboratoryLimit)
            {
                info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_LABORATORY"), laboratoryLimit);
            }
            // For types 3 and 4, siegeLimit is re-read from key "121" and checked against
            // GatePortcullis, overwriting info from the checks above. A missing gate building
            // gives TheTypeUnlock with 1. If none of the three branches applies, the earlier info
            // stays.
            if (type == 3 || type == 4)
            {
                nextWallTechConfig.condition.TryGetValue("121", out siegeLimit);
                siegeBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.GatePortcullis);
                if (siegeBuilding == null)
                {
                    info = string.Format(LanguageManager.Instance.GetLanguage("TheTypeUnlock"), 1);
                }
                else if (siegeBuilding.Level < siegeLimit)
                {
                    info = string.Format(LanguageManager.Instance.GetLanguage("TheTypeUnlock"), siegeLimit);
                }
                else if (labBuilding.Level < laboratoryLimit)
                {
                    info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_LABORATORY"), laboratoryLimit);
                }
            }
        }
        LockTip.text = string.Format("[ad2c26]{0}[-]", info);
        LockTip.fontSize = 16;
    }
    //设置城墙科技解锁状态
    public void SetItemUnlock(WallTechConfig wallTechConfig)
    {
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetWallTechIconById(data.wallTechConfig.id);
        float scale = 0.86f;
        img_Icon.transform.localPosition=new Vector3(1.6f,20,0);
        img_Icon.transform.localScale = Vector3.one * scale;
        // Max state here depends on data.nextWallTechConfig. The locked overload instead looks up
        // the next level through GetWallTechById.
        if (data.nextWallTechConfig == null)
        {
            LockTip.enabled = false;
            MaxTip.enabled = true;
            MaxTip.text = string.Format("[f0d700]{0}[-]", LanguageManager.Instance.GetLanguage("Max Level"));
        }
        else
        {
            LockTip.enabled = true;
            MaxTip.enabled = false;
            string info = LanguageManager.Instance.GetLanguage("TechnologyIdlePaoInfo");
            LockTip.text = string.Format("[ffffffff]{0}[-]", info);
            LockTip.fontSize = 22;
        }
    }
    //设置科技未解锁状态
    public void SetItemLock(TechConfig wallTechConfig)
    {
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIconGrey");
        // Like SetItemUnlock(TechConfig), this reads the icon id from the TechConfig parameter.
        img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetWallTechIconById(wallTechConfig.id);
        float scale = 0.86f;
        img_Icon.transform.localPosition = new Vector3(1.6f, 20, 0);
        img_Icon.transform.localScale = Vector3.one * scale;
        // The next level is the TechConfig's own next level (data.nextTechConfig). A null next
        // level is treated as the max level.
        TechConfig nextWallTechConfig = data.nextTechConfig;
        LockTip.enabled = true;
        MaxTip.enabled = false;
        int siegeLimit = 0;
        int laboratoryLimit = 0;
        string info = string.Empty;
        if (nextWallTechConfig == null)
        {
            info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_MAX_TIP"),
                LanguageManager.Instance.GetLanguage(wallTechConfig.name.ToString()));
        }
        else
        {
          

            // Same Siege and Laboratory checks as the wall tech version, with the same behaviour
            // when a key is missing. There is no type-specific gate check.
            nextWallTechConfig.condition.TryGetValue("120", out siegeLimit);
            nextWallTechConfig.condition.TryGetValue("107", out laboratoryLimit);

            BuildingData siegeBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Siege);
            BuildingData labBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);
            if (siegeBuilding.Level < siegeLimit)
            {
                info = string.Format(LanguageManager.Instance.GetLanguage("NeedSiegeLevel"), siegeLimit);
            }
            else if (labBuilding.Level < laboratoryLimit)
            {
                info = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_LABORATORY"), laboratoryLimit);
            }
        }
        LockTip.text = string.Format("[ad2c26]{0}[-]", info);
        LockTip.fontSize = 16;
    }
    //设置科技解锁状态
    public void SetItemUnlock(TechConfig wallTechConfig)
    {
        // Uses the same NIcon atlas, position and scale as the wall tech items, so both kinds of
        // cell line up the same way.
        img_Icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        img_Icon.spriteName = DatabaseManager.TechnologyDatabase.GetWallTechIconById(wallTechConfig.id);
        float scale = 0.86f;
        img_Icon.transform.localPosition=new Vector3(1.6f,20,0);
        img_Icon.transform.localScale = Vector3.one * scale;
        // Max state here depends on data.nextTechConfig, the next level of the TechConfig.
        if (data.nextTechConfig == null)
        {
            LockTip.enabled = false;
            MaxTip.enabled = true;
            MaxTip.text = string.Format("[f0d700]{0}[-]", LanguageManager.Instance.GetLanguage("Max Level"));
        }
        else
        {
            LockTip.enabled = true;
            MaxTip.enabled = false;
            string info = LanguageManager.Instance.GetLanguage("TechnologyIdlePaoInfo");
            LockTip.text = string.Format("[ffffffff]{0}[-]", info);
            LockTip.fontSize = 22;
        }
    }
    //点击事件
    private void OnclickDetail(GameObject go)
    {
        // TechnologyInfoView is shown and TechnologyView hidden before the item's data goes out
        // with message 8006.
        UIManager.Instance.ShowView<TechnologyInfoView>("TechnologyInfoView");
        UIManager.Instance.HideView<TechnologyView>("TechnologyView");
        Message.instance.Send(8006, data);
    }
    //点击事件
    private void OnclickResearch(GameObject go)
    {
        // The three branches are identical. An item of TechnologyType.Tech falls through all of
        // them, so clicking it does nothing.
        if (data.techType == TechnologyType.Army)
        {
            UIManager.Instance.ShowView<TechnologyResearchView>("TechnologyResearchView");
            UIManager.Instance.HideView<TechnologyView>("TechnologyView");
            Message.instance.Send(8004, data);
        }
        else if (data.techType == TechnologyType.Skill)
        {
            UIManager.Instance.ShowView<TechnologyResearchView>("TechnologyResearchView");
            UIManager.Instance.HideView<TechnologyView>("TechnologyView");
            Message.instance.Send(8004, data);
        }
        else if (data.techType == TechnologyType.WallTech)
        {
            UIManager.Instance.ShowView<TechnologyResearchView>("TechnologyResearchView");
            UIManager.Instance.HideView<TechnologyView>("TechnologyView");
            Message.instance.Send(8004, data);
        }
    }

    public void Clear()
    {
        // Removing the 9058 listener keeps RecvMsg from reaching AddFinger, which reads data, once
        // data is null. The click handlers stay hooked and also read data, so the item needs
        // SetTechData again before it is clicked.
        data = null;
        Message.instance.Remove(9058, this);//移除消息监听
    }
}

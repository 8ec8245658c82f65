/*
 * Fills one pooled army slot widget with an icon, a level label, a count label and a wall marker,
 * from several kinds of army records. The constructor caches the child widgets and resets their
 * visibility. Each SetData overload then picks a config, an icon atlas and sprite, and the label
 * texts. Dispose hands the GameObject back to the pool. In most overloads, types above 300 hide
 * the level label, and which atlas they use differs by overload.
 */
using Dragon;
using UnityEngine;

public class ArmyItem
{
    public GameObject gameObject;
    public Transform transform;
    private UISprite mSprIcon;
    private UILabel mLabLevel;
    private UILabel mLabNum;
    private GameObject spr_iswall;

    /// <summary>
    /// Expects children named Icon, Lab_Lv, Lab_Num and Spr_iswall under go; if one is missing,
    /// Find returns null and the GetComponent call throws. Showing both labels and hiding the wall
    /// marker gives a reused pooled object a known starting state.
    /// </summary>
    public ArmyItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mSprIcon = transform.Find("Icon").GetComponent<UISprite>();
        mLabLevel = transform.Find("Lab_Lv").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        spr_iswall=transform.Find("Spr_iswall").gameObject;
        mLabLevel.gameObject.SetActive(true);
        mLabNum.gameObject.SetActive(true);
        spr_iswall.SetActive(false);
    }
    /// <summary>
    /// Uses GetArmyCfgByType and always the NArmy atlas. Ids up to 300 show "Lv. n" and
    /// soldier_num. Ids 301 to 400 hide the level and show soldier_num. Ids above 400 show 0 when
    /// either check is true and 1 otherwise, never soldier_num.
    /// </summary>
    public void SetData(Soldier army)
    {
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)army.soldier_id);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        mSprIcon.spriteName = GetArmyIcon(cfg);
        if (army.soldier_id > 300)
        {
            mLabLevel.gameObject.SetActive(false);
            if (army.soldier_id > 400)
            {
                if (DatabaseManager.SiegeDataBase.GetRecoveTime(1030401) ||
                    DatabaseManager.BattleDatabase.isHaveBattleSiegeData())//恢复时间 或者是已经在攻占的路上
                {
                    mLabNum.text = MathUtil.SetDiamondNum(0);
                    return;
                }
            }
            // For ids above 400 this point is reached only when both checks were false, because
            // the true case already returned. For example, id 401 with neither condition shows 1.
            if (army.soldier_id > 400 && !DatabaseManager.SiegeDataBase.GetRecoveTime(1030401) &&
                    !DatabaseManager.BattleDatabase.isHaveBattleSiegeData())//不恢复时间 或者这个还没不是行军状态
            {
                mLabNum.text = MathUtil.SetDiamondNum(1);//显示个1
            }
            else
                mLabNum.text = MathUtil.SetDiamondNum(army.soldier_num);

        }
        else
        {
            mLabLevel.gameObject.SetActive(true);
            mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
            mLabNum.text = MathUtil.SetDiamondNum(army.soldier_num);
        }
    }

    /// <summary>
    /// The atlas comes from the config's armyType, but level visibility comes from the id argument.
    /// For example, id 120 shows "Lv. " plus the config level, and num as the count.
    /// </summary>
    public void SetData(int id, int num)
    {
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)id);
        if (cfg.armyType > 300)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NMain5", "NMain5");
        }
        else
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        }

        mSprIcon.spriteName = GetArmyIcon(cfg);
        if (id > 300)
        {
            mLabLevel.gameObject.SetActive(false);
        }
        else
        {
            mLabLevel.gameObject.SetActive(true);
            mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
        }

        mLabNum.text = MathUtil.SetDiamondNum(num);
    }

    public void SetData(BattleSoldier army)
    {
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg(army.armyID);
        if (cfg.armyType > 300)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NMain5", "NMain5");
        }
        else
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        }

        mSprIcon.spriteName = GetArmyIcon(cfg);
        mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
        mLabLevel.gameObject.SetActive(cfg.armyType <= 300);
        mLabNum.text = MathUtil.SetDiamondNum(army.armyNum);
    }
    /// <summary>
    /// Types 0 and 1 are army rows and type 2 is a building row. Any other type leaves the icon and
    /// level untouched but still writes the count and the wall marker.
    /// </summary>
    public void SetData(BattleArmiesInfo info)
    {
        switch (info.type)
        {
            case 0:
                ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg(info.army_id);
                if (cfg.armyType == 207)
                {
                    mSprIcon.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
                }
                else
                {
                    mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
                }
                mSprIcon.spriteName = GetArmyIcon(cfg);
                mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
                mLabLevel.gameObject.SetActive(cfg.armyType <= 300);
                break;
            case 1:
                ArmyConfig cg = DatabaseManager.ArmyDatabase.GetArmyCfg(info.army_id);
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("NTask", "NTask");
                mSprIcon.spriteName = GetArmyIcon(cg);
                mLabLevel.text = string.Format("{0} {1}", "Lv.", cg.level);
                mLabLevel.gameObject.SetActive(cg.armyType <= 300);
                break;
            case 2:
                BuildingConfig buildCfg = DatabaseManager.BuildingDatabase.GetBuildingConfig(info.army_id);
                // A missing building config returns before the count and wall marker are written,
                // so they keep what an earlier call set. Building rows never change the level
                // label's visibility.
                if (buildCfg == null)
                    return;
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlas");
                mSprIcon.spriteName = GetbuildIcon(buildCfg);
                mLabLevel.text = string.Format("{0} {1}", "Lv.", buildCfg.level);
                break;
        }

        // Shows remaining/total in NGUI color markup. At zero or below, the remaining number gets
        // its own color tag. For example, last_num 0 and total_num 500 renders the 0 in the second
        // color and "/500" in the first.
        if (info.last_num > 0)
        {
            mLabNum.text = string.Format("[3E1A05]{0}/{1}[-]", MathUtil.SetDiamondNum(info.last_num), MathUtil.SetDiamondNum(info.total_num));
        }
        else
        {
            mLabNum.text = string.Format("[F21E1EFF]{0}[-][3E1A05]/{1}[-]", MathUtil.SetDiamondNum(info.last_num), MathUtil.SetDiamondNum(info.total_num));
        }


        spr_iswall.SetActive(info.on_the_wall);

    }

    public void SetData(SoldierDetail detail)
    {
        if (detail.config.armyType > 300)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NMain5", "NMain5");
        }
        else
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        }

        mSprIcon.spriteName = GetArmyIcon(detail.config);
        mLabLevel.text = string.Format("{0} {1}", "Lv.", detail.config.level);
        mLabLevel.gameObject.SetActive(detail.config.armyType <= 300);
        mLabNum.text = MathUtil.SetDiamondNum(detail.armyCount);
    }

    /// <summary>
    /// Own troops show everything. For others, level 7 or more reveals the level label and 9 or
    /// more the count, so level 8 shows levels without counts. Only the constructor re-shows the
    /// count label, so once hidden it stays hidden for later overloads on this instance.
    /// </summary>
    public void SetData(BattleSoldier army, int overlookLevel, bool isOneSelf)
    {
        SetData(army);
        if (!isOneSelf)//非本人
        {
            mLabLevel.gameObject.SetActive(overlookLevel >= 7);
            mLabNum.gameObject.SetActive(overlookLevel >= 9);
        }
    }

    /// <summary>
    /// Looks up the art config by res2 and returns an empty sprite name when there is none.
    /// </summary>
    private string GetArmyIcon(ArmyConfig cfg)
    {
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res2);
        if (art != null)
        {
            return art.pathWithName;
        }
        else
            return string.Empty;
    }
    private string GetbuildIcon(BuildingConfig cfg)
    {
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (art != null)
        {
            return art.pathWithName;
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// The wrapper keeps its widget references after pooling the object.
    /// </summary>
    public void Dispose()
    {
        PoolManager.Instance.AddToPool("ArmyItem", gameObject);
    }

}

/*
 * Scroll row showing one troop type in a battle report. Awake caches all child widgets and sets
 * the fixed HP title. SetData first hides every optional widget, then takes one of three layouts.
 * A dragon fight shows the monster icon, level and an HP bar. A siege weapon shows only the death
 * count. Other troops show the four status icons with dispatch, death, wound and revival counts.
 */
using UnityEngine;

public class BattleDetail_SoldierInfo : ScrollItem {
    /// <summary>
    /// Hidden from the inspector; Awake assigns these from the child hierarchy.
    /// </summary>
    [HideInInspector]
    public UISprite Img_Soldier;
    [HideInInspector]
    public UILabel Lbl_Level;
    [HideInInspector]
    public UILabel Lbl_Dispatch;
    [HideInInspector]
    public UILabel Lbl_Die;
    [HideInInspector]
    public UILabel Lbl_Hurt;
    [HideInInspector]
    public UILabel Lbl_Revival;
    UILabel Lbl_BloodTitle;
    UILabel Lbl_BloodValue;

    UIProgressBar ProgBar_BloodyProgress;
    GameObject ImgDispatch;
    GameObject ImgDie;
    GameObject ImgHurt;
    GameObject ImgRevival;
    GameObject siegeInfoPanel;
    UILabel Lbl_SiegeNum;
    UISprite ImgSiegeNum;

    void Awake () {
        Transform ImgProfile = transform.Find("ImgProfile");
        Transform ArmyInfo = transform.Find("ArmyInfo");
        Transform BloodyProgress = transform.Find("BloodyProgress");
        Img_Soldier = ImgProfile.Find("Img_Soldier").GetComponent<UISprite>();
        ImgDispatch = ArmyInfo.Find("ImgDispatch").gameObject;
        ImgDie = ArmyInfo.Find("ImgDie")      .gameObject;
        ImgHurt = ArmyInfo.Find("ImgHurt")     .gameObject;
        ImgRevival = ArmyInfo.Find("ImgRevival") .gameObject;
        Lbl_Level = ImgProfile.Find("BgLevel").Find("Lbl_Level").GetComponent<UILabel>();
        Lbl_Dispatch = ArmyInfo.Find("Lbl_Dispatch").GetComponent<UILabel>();
        Lbl_Die = ArmyInfo.Find("Lbl_Die")     .GetComponent<UILabel>();
        Lbl_Hurt = ArmyInfo.Find("Lbl_Hurt")    .GetComponent<UILabel>();
        Lbl_Revival = ArmyInfo.Find("Lbl_Revival").GetComponent<UILabel>();
        siegeInfoPanel = transform.Find("SiegeInfo").gameObject;
        Lbl_SiegeNum = transform.Find("SiegeInfo/Lbl_SiegeNum").GetComponent<UILabel>();
        ImgSiegeNum = transform.Find("SiegeInfo/ImgSiegeNum").GetComponent<UISprite>();
        ProgBar_BloodyProgress = BloodyProgress.GetComponent<UIProgressBar>();
        Lbl_BloodTitle = BloodyProgress.Find("Lbl_BloodTitle").GetComponent<UILabel>();
        Lbl_BloodValue = BloodyProgress.Find("Lbl_BloodValue").GetComponent<UILabel>();
        Lbl_BloodTitle.text = LanguageManager.Instance.GetLanguage("FightDragonHpTitle");
    }
    
    public override void SetData(ScrollData data) {
        gameObject.SetActive(true);
        BattleDetailSoldiers soidierInfo = data.data as BattleDetailSoldiers;
#region ArmyInfo
        //默认赋值
        ImgDispatch.SetActive(false);
        ImgDie.SetActive(false);
        ImgHurt.SetActive(false);
        ImgRevival.SetActive(false);

        // Labels are disabled rather than deactivated. Every layout starts hidden, so a reused row
        // shows only what the current data turns back on.
        Lbl_Dispatch.enabled = false;
        Lbl_Die.enabled = false;
        Lbl_Hurt.enabled = false;
        Lbl_Revival.enabled = false;
        ProgBar_BloodyProgress.gameObject.SetActive(false);
        ImgSiegeNum.gameObject.SetActive(false);
        siegeInfoPanel.SetActive(false);
        Lbl_SiegeNum.enabled = false; 
        
        // The army atlas is the default; the dragon branch swaps it for the monster atlas.
        Img_Soldier.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NARMY_ATLAS, R.AtlasName.NARMY_ATLAS);
#endregion
        if (soidierInfo.isFightDraon) {
            Img_Soldier.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN4_ATLAS, R.AtlasName.NMAIN4_ATLAS);
            ArtsConfig iconArt = ConfigManager.Instance.GetConfig<ArtsConfig>(soidierInfo.data.monsterConfig.icon);
            if (iconArt != null) {
                Img_Soldier.spriteName = iconArt.pathWithName;
            }
            Lbl_Level.text = "Lv." + soidierInfo.data.monsterConfig.level;
            ProgBar_BloodyProgress.gameObject.SetActive(true);
            Lbl_BloodValue.text = soidierInfo.data.dragonCurlHP+ "/" + soidierInfo.data.dragonOriginalHP;
            // The float casts give a fraction for the bar; for example, 300 of 1200 HP gives 0.25.
            ProgBar_BloodyProgress.value = (float)soidierInfo.data.dragonCurlHP / (float)soidierInfo.data.dragonOriginalHP;
            return;
        }

        // Non-dragon rows look the troop up by army id to get the icon and level.
        ArmyConfig army = DatabaseManager.ArmyDatabase.GetArmyCfg(soidierInfo.armyId);
        Img_Soldier.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(army.icon).pathWithName;
        Lbl_Level.text = "Lv." + army.level;
        if (DatabaseManager.ArmyDatabase.isWeaponSiege(army)) {
            siegeInfoPanel.SetActive(true);
            ImgSiegeNum.gameObject.SetActive(true);
            Lbl_SiegeNum.enabled = true;
            // Siege weapons show only the count at the DIE index and return before the status
            // widgets are turned on.
            Lbl_SiegeNum.text = soidierInfo.armyStatusList[(int)AttackInAssemblyArmyState.DIE].ToString();
            return;
        }
        
        ImgDispatch.SetActive(true);
        ImgDie.SetActive(true);
        ImgHurt.SetActive(true);
        ImgRevival.SetActive(true);

        Lbl_Dispatch.enabled = true;
        Lbl_Die.enabled = true;
        Lbl_Hurt.enabled = true;
        Lbl_Revival.enabled = true;

        // armyStatusList is indexed by the AttackInAssemblyArmyState values, holding one count per
        // state.
        Lbl_Dispatch.text = soidierInfo.armyStatusList[(int)AttackInAssemblyArmyState.DISPATCH].ToString();
        Lbl_Die.text = soidierInfo.armyStatusList[(int)AttackInAssemblyArmyState.DIE].ToString();
        Lbl_Hurt.text = soidierInfo.armyStatusList[(int)AttackInAssemblyArmyState.HURT].ToString();
        Lbl_Revival.text = soidierInfo.armyStatusList[(int)AttackInAssemblyArmyState.REVIVAL].ToString();
    }

    /// <summary>
    /// Hides the row only.
    /// </summary>
    public override void Clear () {
        gameObject.SetActive(false);
    }
    
    public override void Dispose () {
        base.Dispose();
    }
}

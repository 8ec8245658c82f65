/*
 * Shows one requirement row for upgrading an alliance building and reports whether the player
 * meets it. The constructor binds the row's icon, text, status mark and action button from a
 * pooled GameObject. Either SetAlliScore or SetPreviaBuild then fills the row. Each returns an
 * empty string when the requirement is met, or a localized tip describing what is missing. Dispose
 * hands the GameObject back to the pool under the same key it is expected to be fetched with.
 */
using System;
using UnityEngine;
using Dragon;

public class AllianceBuildConditionItem
{
    GameObject gameObject;

    Transform transform;

    UISprite conditionIcon;
    UILabel conditionLab;

    UISprite state;
    GameObject btn;
    UILabel btnLab;

    /// <summary>
    /// Expects children named icon, num, state, btn_go and btn_go/btn_label; a missing child fails
    /// here with a null reference.
    /// </summary>
    public AllianceBuildConditionItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        conditionIcon = transform.Find("icon").GetComponent<UISprite>();
        conditionLab = transform.Find("num").GetComponent<UILabel>();
        state = transform.Find("state").GetComponent<UISprite>();
        btn = transform.Find("btn_go").gameObject;
        btnLab = transform.Find("btn_go/btn_label").GetComponent<UILabel>();
    }

    /// <summary> 设置联盟评分 </summary>
    public string SetAlliScore(int needScore)
    {
        // The player's AllianceCredits property is cast to int and compared with the required
        // score, so exactly equal counts as reached.
        var currentScore = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits);
        bool reached = currentScore >= needScore;
        btnLab.text = LanguageManager.Instance.GetLanguage("DONATE");
        btn.SetActive(!reached);
        state.spriteName = reached ? "ico_right" : "ico_wrong";
        conditionIcon.spriteName = "juanxian_jifen";
        conditionLab.text = string.Format("{0}  {1}", LanguageManager.Instance.GetLanguage("AllianceScoreTitle"), needScore);
        // Assigning onClick replaces any earlier handler, so a pooled row reused for a building
        // condition does not keep the donate action.
        UIEventListener.Get(btn).onClick = OnClickDonate;
        return reached ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("AlliBuildLevelUpTip1"), needScore);
    }

    void OnClickDonate(GameObject go)
    {
        // Opens the alliance view first, then closes the level-up view that hosts these rows.
        UIManager.Instance.GotoAllianceView();
        UIManager.Instance.HideView("AllianceBuildLevelUpView");
    }

    /// <summary> 设置联盟建筑条件 </summary>
    public string SetPreviaBuild(int buildType, int buildLevel)
    {
        AllianceBuildDatabase database = DatabaseManager.AllianceBuildDatabase;
        // The int building type is narrowed through Int16 before the enum cast. If no config
        // exists, the label and icon keep their previous contents and typeStr stays empty.
        AllianceBuildingConfig config = database.GetBuildConfig((eAlliBuildType)(Int16)buildType);
        AllianceBuildData previaBuild = null;
        string typeStr = string.Empty;
        if (config != null)
        {
            typeStr = LanguageManager.Instance.GetLanguage(config.name.ToString());
            conditionLab.text = String.Format("{0}  {1}{2}", typeStr, LanguageManager.Instance.GetLanguage("LEVEL"), buildLevel);
            ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
            if (art != null)
                conditionIcon.spriteName = art.pathWithName;
            previaBuild = database.GetSuperBuid((eAlliBuildType)(Int16)buildType);
        }
        // The condition is unmet when the alliance has no building of that type, or when that
        // building's configured level is below buildLevel.
        bool reached = (previaBuild != null && previaBuild.config.level >= buildLevel);
        btnLab.text = LanguageManager.Instance.GetLanguage("SKIP");
        btn.SetActive(!reached);
        state.spriteName = reached ? "ico_right" : "ico_wrong";
        UIEventListener.Get(btn).onClick = OnClickSkip;
        return reached ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), buildLevel, typeStr);
    }

    void OnClickSkip(GameObject go)
    {

    }

    public void Dispose()
    {
        // Only returns the GameObject to the pool; the wrapper itself is not reset.
        PoolManager.Instance.AddToPool("AllianceBuildConditionItem", gameObject);
    }
}

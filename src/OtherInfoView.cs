using UnityEngine;

/// <summary>
/// 其他信息: more about what the screen below shows, given as a ConfigInfo: a soldier type's name,
/// description and numbers (TrainSoldierView's info button), or a market level's transport rows
/// (BuildingDetailsView's second button on the market). Its close button or a tap beside it closes it;
/// the market's details, which that button closed, come back.
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class OtherInfoView : View
{
    private UILabel mLabTitle;
    private UILabel mLabDesc;
    private UILabel mLabInfo;
    private bool mFromDetails;

    protected override void Start()
    {
        mLabTitle = GetChild("Center/Lab_Title").GetComponent<UILabel>();
        mLabDesc = GetChild("Center/Lab_Desc").GetComponent<UILabel>();
        mLabInfo = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Mask")).onClick = OnClickClose;
    }

    /// <summary>data[0] is the ConfigInfo; its army config, else its transport config, is shown.</summary>
    protected override void Enable(params object[] data)
    {
        ConfigInfo info = (ConfigInfo)data[0];
        mFromDetails = info.armyConfig == null;
        LanguageManager language = LanguageManager.Instance;
        mLabTitle.text = string.Empty;
        mLabDesc.text = string.Empty;
        mLabInfo.text = string.Empty;
        if (info.armyConfig != null)
        {
            ArmyConfig cfg = info.armyConfig;
            mLabTitle.text = language.GetLanguage(cfg.name.ToString());
            mLabDesc.text = language.GetLanguage(cfg.description.ToString()).Replace("<br>", "\n");
            mLabInfo.text = string.Format("{0} {1}\n{2} {3}\n{4} {5}\n{6} {7}\n{8} {9}",
                language.GetLanguage("ATK"), cfg.atk, language.GetLanguage("DEFENCEMINE"), cfg.def,
                language.GetLanguage("HP"), cfg.hp, language.GetLanguage("MOVESPEED"), cfg.speed,
                language.GetLanguage("LOAD"), cfg.weight);
        }
        else if (info.transportConfig != null)
        {
            for (int i = 0; i < info.transportConfig.info.Count; i++)
            {
                mLabInfo.text += (i > 0 ? "\n" : string.Empty) + language.GetLanguage(info.transportConfig.info[i]);
            }
        }
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("OtherInfoView");
        if (mFromDetails) UIManager.Instance.ShowView("BuildingDetailsView");
    }
}

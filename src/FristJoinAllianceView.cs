using UnityEngine;

/// <summary>
/// Shown instead of the alliance screen to a lord who has never joined an alliance: the diamonds
/// the first join gives, and the way to the alliances to join.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class FristJoinAllianceView : View
{
    protected override void Start()
    {
        GetChild("Center/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");
        GetChild("Center/Lbl_Tip").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("FristJoinAllianceTip"), DatabaseManager.AllianceDatabase.getJoinReward());
        GetChild("Center/Btn_Join/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Center/Btn_Join")).onClick = OnClickJoin;
    }

    void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("FristJoinAllianceView");
    }

    //去加入联盟
    void OnClickJoin(GameObject go)
    {
        UIManager.Instance.HideView("FristJoinAllianceView");
        UIManager.Instance.GotoAllianceView();
    }
}

using Dragon;
using UnityEngine;

/// <summary>
/// Another alliance, opened from a row of the alliance finder (JoinAllianceItem): its name and tag,
/// leader, members, power required, and the declaration it shows to lords outside (its inside
/// declaration where it has none). The finder's search by id (2004, isScOpenAlView) fills it
/// through OtherAllianceViewCommand, as does a look-up from another screen (a lord's profile); Back returns to the finder or the main screen.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true, CommandType = typeof(OtherAllianceViewCommand))]
public class OtherAllianceView : View
{
    // As many members as an alliance takes (JoinAllianceItem's limit).
    private const int MEMBER_LIMIT = 100;

    private UILabel mLabName;
    private UILabel mLabLeader;
    private UILabel mLabMembers;
    private UILabel mLabPower;
    private UILabel mLabDeclaration;
    private UISprite mFlag;

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mFlag = GetChild("Center/Flag").GetComponent<UISprite>();
        mLabName = GetChild("Center/Name").GetComponent<UILabel>();
        mLabLeader = GetChild("Center/Leader").GetComponent<UILabel>();
        mLabMembers = GetChild("Center/Members").GetComponent<UILabel>();
        mLabPower = GetChild("Center/PowerRequired").GetComponent<UILabel>();
        mLabDeclaration = GetChild("Center/Declaration").GetComponent<UILabel>();
    }

    protected override void Enable(params object[] data)
    {
        mLabName.text = string.Empty;
        mLabLeader.text = string.Empty;
        mLabMembers.text = string.Empty;
        mLabPower.text = string.Empty;
        mLabDeclaration.text = string.Empty;
    }

    public void ShowAlliance(AllianceInfo info)
    {
        mFlag.spriteName = info.flag.ToString();
        mLabName.text = string.Format("({0}){1}", GameUtils.BytesToString(info.short_name), GameUtils.BytesToString(info.a_name));
        mLabLeader.text = LanguageManager.Instance.GetLanguage("LEADER") + " : " + GameUtils.BytesToString(info.leader.name);
        mLabMembers.text = LanguageManager.Instance.GetLanguage("ALLIANCE_PEOPLE_COUNT") + " : " + info.member_info.Count + "/" + MEMBER_LIMIT;
        mLabPower.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17") + ":" + MathUtil.SetDiamondNum(info.apply_power);
        string declaration = GameUtils.BytesToString(info.foreignManifesto);
        if (string.IsNullOrEmpty(declaration))
        {
            declaration = GameUtils.BytesToString(info.declaration);
        }
        mLabDeclaration.text = string.IsNullOrEmpty(declaration) ? LanguageManager.Instance.GetLanguage("ALLIANCE_DECLAR_DEFAULT") : declaration;
    }

    private void OnClickBack(GameObject go)
    {
        // Back to the finder; from another screen's look-up (allianceInviteView), to the main screen,
        // as the lord's profile's own Back goes.
        bool fromFinder = string.IsNullOrEmpty(DatabaseManager.AllianceDatabase.allianceInviteView);
        DatabaseManager.AllianceDatabase.allianceInviteView = null;
        UIManager.Instance.HideView("OtherAllianceView");
        UIManager.Instance.ShowView(fromFinder ? "JoinAllianceView" : "MainUIView");
    }
}

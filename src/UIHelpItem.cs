/*
 * Alliance help-request row. SetData fills the name, count, description, progress bar and head
 * from one request and prepares an AllianceHelpInfo copy of it. Tapping the help button stores
 * that copy in the alliance database, sends the help request by its id and returns the row to the
 * pool. A request that has already reached its limit is pooled straight away.
 */
using UnityEngine;
using Dragon;

public class UIHelpItem : MonoBehaviour
{
    [SerializeField]
    private GameObject _HeadIcon;
    [SerializeField]
    private UILabel _Name;
    [SerializeField]
    private UILabel _HelpDes;
    [SerializeField]
    private UILabel _HelpCount;
    [SerializeField]
    private GameObject _BtnHelp;
    [SerializeField]
    private UIProgressBar _HelpValue;
    /// <summary>
    /// Empty until SetData runs, and OnClickHelp sends nothing while it is empty.
    /// </summary>
    private string _Hid = string.Empty;

    private AllianceHelpInfo _helpInfo;
    void Start()
    {
        UIEventListener.Get(_BtnHelp).onClick = OnClickHelp;
    }

    public void SetData(string hid, long uid, string pName, int helpId, int helpType, int helpTimes, int helpBid ,int toLv ,int maxTime, int icon)
    {
        _Hid = hid;
        _Name.text = pName;
        _HelpCount.text = string.Format("{0}/{1}", helpTimes, maxTime);
        string strType = helpType == 1 ? LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG19") : LanguageManager.Instance.GetLanguage("TECHNOLOGY");
        string name = string.Empty;
        // Types 1 and 4 use localized config names, while types 2 and 3 take their names straight
        // from their databases. Any other type leaves name empty, so the description shows a blank
        // name.
        switch (helpType)
        {
            case 1://建筑
                name = LanguageManager.Instance.GetLanguage(DatabaseManager.BuildingDatabase.GetBuildingConfig(helpBid).name.ToString());
                break;
            case 2:
                name = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)helpId);
                break;
            case 3://玩家技能
                string skillName = DatabaseManager.TechnologyDatabase.GetPlayerSkillNameByType(helpId);
                if (skillName != null)
                    name = skillName;
                else
                    name = string.Empty;
                break;
            case 4://城墙科技
                WallTechConfig wallConfig = DatabaseManager.TechnologyDatabase.GetCurrentwall((WallTechType)helpId);
                if (wallConfig != null)
                {
                    
                    string configName = wallConfig.name.ToString();
                    name = LanguageManager.Instance.GetLanguage(configName);
                }
                else
                    name = string.Empty;
                break;
        }
        _HelpDes.text = string.Format(LanguageManager.Instance.GetLanguage("2050002"),name,toLv);
       

        // Example: helpTimes 3 and maxTime 5 fill the bar to 0.6, and the count label above reads
        // 3/5.
        _HelpValue.value = (float)helpTimes / (float)maxTime;
        // The button is hidden when the request's uid is the local player's, so a player's own
        // request gets no help button.
        _BtnHelp.SetActive(uid != DatabaseManager.PlayerDatabase.Player.uid);
        // A new info object each time, so the one a click stored keeps describing its own request
        // after the pooled row is reused.
        _helpInfo = new AllianceHelpInfo();
        _helpInfo.name = GameUtils.StringToBytes(pName);
        _helpInfo.help_id = helpId;
        _helpInfo.help_type = helpType;
        _helpInfo.icon = icon;
        _helpInfo.uid = uid;

        _BtnHelp.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HELP");

        GameUtils.SetHead(_helpInfo.icon, _helpInfo.uid, _HeadIcon, 98, true, 0, 0, false);
        // Checked last, after every widget is filled, so a full request leaves the view by being
        // pooled.
        if (helpTimes >= maxTime)
        {
            PoolManager.Instance.PoolGo(this.gameObject);
        }
    }


    private void OnClickHelp(GameObject go)
    {
        if (!string.IsNullOrEmpty(_Hid))
        {
            DatabaseManager.AllianceDatabase.CurrentHelpInfo = _helpInfo;
            Client.Instance.ClientSender.RequestHelpAlliancePlayer(_Hid);
            PoolManager.Instance.PoolGo(this.gameObject);
        }
    }
}

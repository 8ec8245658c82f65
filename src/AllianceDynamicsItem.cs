/*
 * Fills one row of a scrolling alliance news list from an AllianceNewsInfo record. Awake resolves
 * the labels under the Panel child, so it must run before SetData. SetData reads the local
 * player's alliance position, chooses a localized template from the record's news type, and fills
 * it with byte-decoded names and other record fields. It then writes the entry's name, a time
 * string and the built message to three labels, and shows the row. Clear hides the row before the
 * base clean-up, and OnClickAgree and OnClickRefuse send the join decision for a_uid.
 */
using UnityEngine;
using Dragon;

public class AllianceDynamicsItem : ScrollItem
{
    GameObject mGameObject;

    UILabel _TimeText;
    UILabel _NewsText;
    UILabel _LabEventDes;
    UIWidget _widget;
    BoxCollider _collider;

    Transform _Panel;
    AllianceNewsInfo info;

    /// <summary>
    /// Transform.Find returns null for a missing path, so a prefab without TimeLab, NewsLabel or
    /// NewsDesLabel makes the following .gameObject access throw. TimeLab is found by its full path
    /// from the row, while the other two labels are found relative to _Panel.
    /// </summary>
    void Awake()
    {
        _Panel = transform.Find("Panel");
        mGameObject = gameObject;
        _collider = transform.gameObject.GetComponent<BoxCollider>();
        _TimeText = transform.Find("Panel/TimeLab").gameObject.GetComponent<UILabel>();
        _NewsText = _Panel.Find("NewsLabel").gameObject.GetComponent<UILabel>();
        _LabEventDes = _Panel.Find("NewsDesLabel").gameObject.GetComponent<UILabel>();
    }

    /// <summary>
    /// Both click handlers read info from the most recent SetData, so a click before any data is
    /// set would dereference a null info.
    /// </summary>
    void OnClickRefuse(GameObject go)
    {
        Client.Instance.ClientSender.RequestAllowAllianceApply(info.a_uid, false);
    }

    void OnClickAgree(GameObject go)
    {
        Client.Instance.ClientSender.RequestAllowAllianceApply(info.a_uid, true);
    }

    public override void SetData(ScrollData data)
    {
        info = data.data as AllianceNewsInfo;

        // Any position value other than Member counts as an owner here, so every non-Member rank
        // qualifies.
        eAllianceStatus selfIDuty = (eAllianceStatus)(DatabaseManager.AllianceDatabase.getMyAlliancePosition());
        bool isOwner = (selfIDuty != eAllianceStatus.Member);

        int type = info.new_type;
        bool isShowApplyBtn = (type == (int) NewType.Other_Apply) && info.apply_res == 0 && isOwner;
        bool isBattleSuccess = info.battle_res;

        // msg starts empty, so a type that reaches the default branch, or a Tech_Upgrade that adds
        // nothing, leaves the description label blank.
        string msg = string.Empty;
        // The headline label gets a_name for every news type, whatever the switch adds below.
        _NewsText.text = GameUtils.BytesToString(info.a_name);
        switch (type)
        {
            case (int) NewType.Other_Apply:
                {
                    // An apply_res of 0 gives "name MSG1" with a space between them. Any other
                    // value puts b_name first, then MSG2 when it is 1 or MSG3 otherwise, then
                    // a_name and MSG4, joined with no separators.
                    if (info.apply_res == 0)
                    {
                        msg += string.Format("{0} {1}", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG1"));
                    }
                    else
                    {
                        string language = info.apply_res == 1 ? LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG2") : LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG3");
                        msg += string.Format("{0}{1}{2}{3}", GameUtils.BytesToString(info.b_name),
                            language, GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG4"));
                    }
                    break;
                }
            case (int) NewType.Agree_Apply:
                {
                    // Agree_Apply and Apply_Exchange both append a comma, then an honor line whose
                    // template gets the JoinAllianceHonor parameter as {0}. Agree_Apply uses the
                    // ADD template and Apply_Exchange uses the REDUCE one.
                    msg += string.Format("{0} {1},", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG5"));
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_ADD"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                    break;
                }
            case (int) NewType.Apply_Exchange:
                {
                    msg += string.Format("{0} {1},", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG6"));
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_REDUCE"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                    break;
                }
            case (int) NewType.Battle:
                {
                    // In the Battle case, a true battle_res selects MSG9 and a false one selects
                    // MSG8 for the last slot.
                    msg += string.Format("{0} {1} {2} {3}", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG7"),
                        GameUtils.BytesToString(info.b_name), info.battle_res ? LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG9") : LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG8"));
                    break;
                }
            case (int) NewType.NewAllianceLeager:
                {
                    // From this case on, the language string is itself the format template, with
                    // a_name as {0} and b_name as {1}.
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG10"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                    break;
                }
            //新内部助手任命
            case (int) NewType.NewAlliancemgr:
                {
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG11"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                    break;
                }
            case (int) NewType.Quit:
                {
                    // Quit joins two formatted parts with a literal comma: the MSG12 sentence and
                    // the honor-reduce line.
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG12"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name)) + "," + 
                        string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_REDUCE"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                    break;
                }
            case (int) NewType.Kickmember:
                {                    
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG13"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                    break;
                }
            //解除内部助手
            case (int) NewType.Removealliancemgr:
                {
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG14"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                    break;
                }
            case (int)NewType.Authority:
                {
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG15"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                    break;
                }
            case (int) NewType.BeKicked:
                {
                    // BeKicked fills its template with a_name only, then appends a comma and the
                    // honor-add line.
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG16"), GameUtils.BytesToString(info.a_name)) + "," + 
                        string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_ADD"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                    break;
                }
            case (int) NewType.Other_Agree_Apply:
                {
                    // Other_Agree_Apply ignores b_name and formats only a_name into the
                    // replace-leader template.
                    msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_REPLACE_LEADER_SUC"), GameUtils.BytesToString(info.a_name));
                    break;
                }
            case (int) NewType.Battle_Info:
                {
                    // Four templates are chosen by battle_res and by whether btype is 0. Each gets
                    // a_name, shortname, b_name, x and y, and only INFO1 (win, btype 0) and INFO4
                    // (loss, btype non-zero) also receive honor as a sixth argument. For example,
                    // a loss with btype 2 uses INFO4 with honor.
                    if (isBattleSuccess)
                    {
                        if (info.btype == 0)
                        {
                            msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO1"), 
                                GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name),
                                info.x,info.y,info.honor);
                        }
                        else
                        {
                            msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO2"),
                                GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name),
                                info.x,info.y);
                        }
                    }
                    else
                    {
                        if (info.btype == 0)
                        {
                            msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO3"), 
                                GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name),
                                info.x,info.y);
                        }
                        else
                        {
                            msg += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO4"),
                                GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name),
                                info.x,info.y, info.honor);
                        }
                    }
                    break;
                }
            case (int) NewType.Tech_Upgrade:
                {
                    // A techID of 0 produces no text. Otherwise the record's tech config is loaded
                    // and its next config supplies the level shown beside the current tech's name.
                    // If next is 0, nothing is added.
                    if (info.techID != 0)
                    {
                        var old = ConfigManager.Instance.GetConfig<AllianceTechConfig>(info.techID);
                        if (old.next != 0)
                        {
                            var cur = ConfigManager.Instance.GetConfig<AllianceTechConfig>(old.next);
                            msg += string.Format(LanguageManager.Instance.GetLanguage("AllianceTechNotifyTip"), LanguageManager.Instance.GetLanguage(old.name.ToString()), cur.level);
                        }
                    }
                    break;
                }
            case (int) NewType.Build_Upgrade:
                {
                    // The building's display name comes from its config name key, and
                    // COMPLETED_BUILDING is appended directly with no space.
                    string bname = LanguageManager.Instance.GetLanguage(DatabaseManager.AllianceBuildDatabase.GetBuildConfig(info.iBuildID).name.ToString());
                    msg += bname + LanguageManager.Instance.GetLanguage("COMPLETED_BUILDING");
                    break;
                }
            default:
                break;
        }

        // The time and description labels are written after the switch for every type, and the row
        // is activated only after both are set.
        _TimeText.text = TimerUtil.SecondsToNowTime(info.time);
        _LabEventDes.text = msg;
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        // The row is hidden first, then the base ScrollItem clean-up runs.
        gameObject.SetActive(false);
        base.Clear();
    }
}

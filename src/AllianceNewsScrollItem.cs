/*
 * Renders one row of the alliance join-request list from an AllianceNewsInfo record. Awake
 * resolves the widgets and wires the Agree and Refuse buttons, which send
 * RequestAllowAllianceApply for a_uid with true or false. SetData draws the applicant's head and
 * name and, for a pending Other_Apply seen by a non-Member, shows both buttons and the applicant's
 * message. Otherwise it hides the buttons and the message label.
 */
using UnityEngine;
using Dragon;

public class AllianceNewsScrollItem : ScrollItem
{
    GameObject mGameObject;
    GameObject mMemberIcon;

    UILabel _TimeText;
    UILabel _NewsText;
    UILabel _LabApplyDes;
    GameObject _BtnRefuse;
    GameObject _BtnAgree;
    UIWidget _widget;
    BoxCollider _collider;

    Transform _Panel;
    AllianceNewsInfo info;

    void Awake()
    {
        _Panel = transform.Find("Panel");
        mGameObject = gameObject;
        mMemberIcon = transform.Find("iconPlayer").gameObject;
        _collider = transform.gameObject.GetComponent<BoxCollider>();
        _NewsText = _Panel.Find("NewsLabel").gameObject.GetComponent<UILabel>();
        _LabApplyDes = _Panel.Find("NewsDesLabel").gameObject.GetComponent<UILabel>();
        _BtnAgree = _Panel.Find("Btn_Agree").gameObject;
        _BtnRefuse = _Panel.Find("Btn_Refuse").gameObject;

        // The handlers are added with += in Awake, so they are attached once per component
        // instance rather than on each SetData.
        UIEventListener.Get(_BtnAgree).onClick += OnClickAgree;
        UIEventListener.Get(_BtnRefuse).onClick += OnClickRefuse;
    }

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

        eAllianceStatus selfIDuty = (eAllianceStatus)(DatabaseManager.AllianceDatabase.getMyAlliancePosition());

        // The head image is built on the iconPlayer child from the applicant's icon and uid before
        // any text is set.
        GameUtils.SetHead(
            info.a_icon, 
            info.a_uid, 
            mMemberIcon, 110, true);

        // Any position other than Member counts as an owner, so every non-Member rank sees the
        // buttons.
        bool isOwner = (selfIDuty != eAllianceStatus.Member);

        int type = info.new_type;
        // The buttons appear only when all three hold: the type is Other_Apply, apply_res is 0,
        // and the viewer is not a plain Member.
        bool isShowApplyBtn = (type == (int) NewType.Other_Apply) && info.apply_res == 0 && isOwner;
        bool isBattleSuccess = info.battle_res;

        _BtnAgree.SetActive(isShowApplyBtn);
        _BtnRefuse.SetActive(isShowApplyBtn);

        string msg = string.Empty;
        _NewsText.text = GameUtils.BytesToString(info.a_name);
        switch (type)
        {
            // Only Other_Apply builds text here, using the same apply_res branching as the news
            // row: MSG1 when it is 0, otherwise MSG2 or MSG3 followed by MSG4.
            case (int) NewType.Other_Apply:
                {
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
            default:
                break;
        }
        if (isShowApplyBtn)
        {
            _LabApplyDes.gameObject.SetActive(true);
            _LabApplyDes.text = GameUtils.BytesToString(info.apply_msg);
            // The button captions are set on each button's second child, so each button's UILabel
            // must sit at child index 1.
            _BtnAgree.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AGREE");
            _BtnRefuse.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("REFUSE");
        }
        else
        {
            // Without the buttons, the applicant's message is hidden as well.
            _LabApplyDes.gameObject.SetActive(false);
        }

        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}

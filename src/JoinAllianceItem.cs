/*
 * Shows one alliance in the list of alliances a player can join, and handles its buttons. Init
 * caches the widgets and wires the click handlers. SetData stores the AllianceInfo and fills the
 * labels, flag animation and button state through SetInfo. Clicking the row opens the alliance's
 * detail view. The join and apply buttons check the member cap and the player's battle power, then
 * join a public alliance directly or hand a closed one on through message 7125.
 */
using UnityEngine;
using Dragon;

public class JoinAllianceItem : ScrollItem
{
    private UILabel _AllianceName;
    private UILabel _LeaderName;
    private UILabel _AllianceCount;
    private UISprite _AllianceIcon;
    private UILabel _PowerLab;
    private UILabel _LabApply;
    private UILabel _LabJoin;
    private UILabel _LabApplyGrey;
    private UISpriteAnimation _IconAni;

    private string _LeaderStr;
    private AllianceInfo _AllianceInfo;
    private GameObject btnClick;
    private GameObject btnApply;
    private GameObject btnJoin;
    private GameObject btnApplyGrey;
    private AllianceInfo _CurrentInfo; 
    /// <summary>
    /// Member cap checked in JoinOrApply against member_info.Count. It is separate from the
    /// AllianceMaxMembers parameter shown in the member label.
    /// </summary>
    private int ALLIANCE_LIMIT_MEMBER_COUNT = 100;
    
    public JoinAllianceItem()
    {
    }

    public override void Init(ScrollController scrollCtl)
    {
        // Widgets and buttons are located by child name, so these children must exist before
        // base.Init runs.
        _AllianceName = transform.Find("NameLab").GetComponent<UILabel>();
        _LeaderName = transform.Find("LeaderLab").GetComponent<UILabel>();
        _AllianceCount = transform.Find("MemberLab").GetComponent<UILabel>();
        _LabApply = transform.Find("Btn_Apply/Label").GetComponent<UILabel>();
        _LabJoin = transform.Find("Btn_Join/Label").GetComponent<UILabel>();
        _LabApplyGrey = transform.Find("Btn_ApplyGrey/Label").GetComponent<UILabel>();
        _AllianceIcon = transform.Find("Icon").GetComponent<UISprite>();
        _PowerLab = transform.Find("PowerLab").GetComponent<UILabel>();

        btnClick = transform.Find("Sprite").gameObject;
        btnApply = transform.Find("Btn_Apply").gameObject;
        btnJoin = transform.Find("Btn_Join").gameObject;
        btnApplyGrey = transform.Find("Btn_ApplyGrey").gameObject;


        UIEventListener.Get(btnClick).onClick += OnClickItem;
        UIEventListener.Get(btnApply).onClick += OnClickApply;
        UIEventListener.Get(btnJoin).onClick += OnClickJoin;
        UIEventListener.Get(btnApplyGrey).onClick += OnClickApplyGrey;

        // Button captions are localized once here, since they do not change with the data.
        _LabJoin.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_6");
        _LabApply.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_7");
        _LabApplyGrey.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_1");
        base.Init(scrollCtl);
    }

    public override void Dispose()
    {
        UIEventListener.Get(btnClick).onClick -= OnClickItem;
        base.Dispose();
    }

    public override void SetData(ScrollData data)
    {
        // The direct cast throws if data.data is not an AllianceInfo.
        _AllianceInfo = (AllianceInfo)data.data;

        SetInfo(_AllianceInfo);

        // extraInfo is unboxed as int, so it must hold a boxed int. A value of 1 disables
        // drag-scrolling on the clickable area, and anything else enables it.
        if (((int)data.extraInfo).Equals(1))
        {
            btnClick.GetComponent<UIDragScrollView>().enabled = false;
        }
        else {
            btnClick.GetComponent<UIDragScrollView>().enabled = true;
        }

    }

    public void SetInfo(AllianceInfo data)
    {
        _LeaderStr = LanguageManager.Instance.GetLanguage("LEADER") + ": ";
        _AllianceName.text = GameUtils.BytesToString(data.a_name);
        // Without a leader the label is not touched, so a reused item keeps the previous
        // alliance's leader text.
        if (data.leader != null)
        {
            _LeaderName.text = string.Format("{0}{1}", _LeaderStr, GameUtils.BytesToString(data.leader.name));
        }
        _AllianceIcon.spriteName = data.flag.ToString();
        // The flag animation is fetched by child index 6, so it depends on the sibling order in
        // the prefab.
        _IconAni = transform.GetChild(6).gameObject.GetComponent<UISpriteAnimation>();
        int iconId = DatabaseManager.AllianceDatabase.getFlagIdx(data.flag);
        // The prefix is "0" followed by the flag index. For example, index 3 gives "03" and index
        // 12 gives "012".
        _IconAni.namePrefix = "0" + iconId;

        // int.Parse throws if the parameter text is not a whole number.
        int maxMembers = int.Parse(LanguageManager.Instance.GetParameter("AllianceMaxMembers"));
        // When the alliance reports 0 members, the length of member_info is shown instead. For
        // example, 5 entries with a max of 50 shows "5/50".
        if (data.alliance_member_num.Equals(0))
        {
            _AllianceCount.text = string.Format("{0}/{1}", data.member_info.Count, maxMembers);
        }
        else
        {
            _AllianceCount.text = string.Format("{0}/{1}", data.alliance_member_num, maxMembers);
        }

        _PowerLab.text = data.apply_power.ToString();

        gameObject.SetActive(true);

        // The buttons are set from the _AllianceInfo field, not the data parameter, so SetInfo
        // expects _AllianceInfo to be assigned first, as SetData does.
        if (_AllianceInfo.is_public_apply)
        {
            btnJoin.SetActive(true);
            btnApply.SetActive(false);
            btnApplyGrey.SetActive(false);
        }
        else 
        {
            btnJoin.SetActive(false);
            // A closed alliance the player has already applied to shows the grey button, and the
            // other two are hidden.
            if (_AllianceInfo.applied)
            {
                btnApplyGrey.SetActive(true);
                btnApply.SetActive(false);
            }
            else {
                btnApply.SetActive(true);
                btnApplyGrey.SetActive(false);
            }
        }
    }

    private void OnClickItem(GameObject go)
    {
        UIManager.Instance.ShowView("OtherAllianceView");
        // The flag is set before the search request, so it is in place before any reply is
        // handled.
        DatabaseManager.AllianceDatabase.isScOpenAlView = true;
        Client.Instance.ClientSender.SearchAlliance(null,_AllianceInfo.a_id);
    }

    private void OnClickApply(GameObject go)
    {
        // The clicked alliance is kept in _CurrentInfo before the join or apply flow runs.
        _CurrentInfo = _AllianceInfo;
        JoinOrApply(_CurrentInfo);
    }

    private void OnClickApplyGrey(GameObject go)
    {
    
    }

    private void OnClickJoin(GameObject go)
    {
        _CurrentInfo = _AllianceInfo;
        JoinOrApply(_CurrentInfo);
    }

    private void JoinOrApply(AllianceInfo info)
    {
        Player ply = DatabaseManager.PlayerDatabase.Player;
        long battle = ply.GetPropertyValue(eProperty.Battle);

        // A full alliance is refused with a dialog before any power check or request.
        if (info.member_info.Count >= ALLIANCE_LIMIT_MEMBER_COUNT)
        {
            string alartString1 = LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED");
            string alartString2 = LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES4");
            string alartString3 = LanguageManager.Instance.GetLanguage("OK");
            UIManager.Dialog(alartString1, alartString2, alartString3);
            return;
        }
        
        // Both kinds of alliance require the player's Battle property to be at least apply_power.
        // For example, 900 against a requirement of 1000 only shows an alert.
        if (info.is_public_apply)
        {
            if (battle < info.apply_power)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES3"));
            }
            else
            {
                // For a public alliance the join request goes straight to the server, with the id
                // converted from bytes and an empty second argument.
                Client.Instance.ClientSender.JoinAlliance(GameUtils.BytesToString(info.a_id), string.Empty, true);
            }
            
        }
        else
        {
            if (battle < info.apply_power)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES3"));
            }
            else
            {
                // Closed alliances are not sent to the server from here; message 7125 passes the
                // info on to the finder (JoinAllianceView), which sends the application.
                Message.instance.Send(7125, new object[] { info });
            }
            
        }
    }

    public void SetTouchable(bool touchable)
    {
        // Turns the item's BoxCollider on or off; it assumes the item has one, because
        // GetComponent returns null otherwise.
        GetComponent<BoxCollider>().enabled = touchable;
    }
}

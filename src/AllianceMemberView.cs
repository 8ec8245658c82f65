/*
 * Builds a full-screen list of an alliance's members, grouped into leader, assistant and member
 * sections, and shows a pop-up menu of actions for the member the player taps. Enable takes an
 * alliance record and a flag saying whether it is the player's own alliance, then ShowMember fills
 * the three grids with pooled items. Each item reports taps to OnSelectedMember. That method asks
 * ShowOperateWnd which buttons fit the player's own rank and the tapped member's rank, then places
 * the menu next to the item. The button handlers act on the stored selection, mostly through
 * confirm dialogs that send requests to the server. Message 3002 redraws the list while the view
 * is active.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;
using static UnityEngine.Object;

/// <summary>
/// Each collapsible section is a child of the table named "1", "2" or "3". The same numbers are the
/// rank values in the member data and are cast to eAllianceStatus, so these names must stay in step
/// with that enum.
/// </summary>
[UI(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceMemberView : View, IMessage
{
    private GameObject _BtnBack;
    private UITable mTable;
    private UILabel mLabTitle;

    private UIGrid mGridMember;
    private UIGrid mGridLeader;
    private UIGrid mGridAssistant;
    /// <summary>
    /// Holds every action button so ShowOperateWnd can hide the ones not chosen for the current
    /// selection. Init fills it once, from Start.
    /// </summary>
    private List<GameObject> _AllOpBtnList = new List<GameObject>();
    private GameObject _OperateBtns;
    /// <summary>
    /// Fetched in Start but not otherwise used in this class; only tweenScale drives the menu's
    /// pop-in.
    /// </summary>
    private TweenAlpha tweenAlpha;
    private TweenScale tweenScale;

    private GameObject _BtnAppoint;
    private GameObject _BtnDemotion;
    private GameObject _BtnTransfer;
    private GameObject _BtnMsg;
    private GameObject _BtnAccess;
    private GameObject _BtnKick;
    private GameObject _BtnReplace;

    private UILabel _LabAppoint;
    private UILabel _LabDemotion;
    private UILabel _LabTransfer;
    private UILabel _LabAccess;
    private UILabel _LabKick;
    private UILabel _LabMsg;
    private UILabel _LabReplace;
    private UIScrollView _ScrollView;
    private UIPanel _ScrollViewPanel;

    private List<GameObject> memberObjs;
    private List<GameObject> leaderObjs;
    private List<GameObject> assistantObjs;

    /// <summary>
    /// The viewing player's own rank, found in ShowMember. It picks which of IamLeader,
    /// IamAssistant or IamMember builds the menu. It keeps its old value if the player is not in
    /// the list.
    /// </summary>
    private eAllianceStatus _MyPosition = eAllianceStatus.Member;

    private UISprite _BtnBackground;
    private GameObject _BtnsBgArrow;

    private AllianceInfo _CurrentInfo;
    /// <summary>
    /// -1 means nothing is selected yet. Appoint, Transfer, Kick, Replace and Demotion return early
    /// while the id is negative; Msg and Access do not check it.
    /// </summary>
    private long _SelectedMemberId = -1;
    private string _SelectedMemberName;
    /// <summary>
    /// Map coordinates of the selected member. Both x and y being -1 marks a member with no map
    /// position, which OnClickAccess reports as exiled.
    /// </summary>
    private Position _selectMemberPos;
    /// <summary>
    /// Tapping an item does nothing when this is false, so players viewing another alliance get no
    /// action menu.
    /// </summary>
    private bool _isMyAlliance = true;

    /// <summary>
    /// Keeps the last alliance record and flag passed to Enable. When the view is enabled again
    /// without data, the list is rebuilt from these.
    /// </summary>
    private AllianceInfo _AllianceInfoTemp;
    private bool isMyAllianceTemp = true;

    /// <summary>
    /// Resolves every child widget by path and wires the click handlers. It ends with Init, which
    /// fills _AllOpBtnList and hides each button. Setting the section titles by casting 1..3 to
    /// eAllianceStatus relies on the folder names described above.
    /// </summary>
    protected override void Start()
    {
        memberObjs = new List<GameObject>();
        leaderObjs = new List<GameObject>();
        assistantObjs = new List<GameObject>();

        _BtnBack = GetChild("Top/Btn_Back");

        _OperateBtns = GetChild("Center/OperateBtns");
        tweenAlpha = _OperateBtns.GetComponent<TweenAlpha>();
        tweenScale = _OperateBtns.GetComponent<TweenScale>();
        mLabTitle = GetChild("Top/Title").GetComponent<UILabel>();
        _BtnAppoint = GetChild("Center/OperateBtns/Btn_Appoint");
        _BtnDemotion = GetChild("Center/OperateBtns/Btn_Demotion");
        _BtnTransfer = GetChild("Center/OperateBtns/Btn_Transfer");
        _BtnMsg = GetChild("Center/OperateBtns/Btn_Msg");
        _BtnAccess = GetChild("Center/OperateBtns/Btn_Access");
        _BtnKick = GetChild("Center/OperateBtns/Btn_Kick");
        _BtnReplace = GetChild("Center/OperateBtns/Btn_Replace");

        _ScrollView = GetChild("Top/ScrollView").GetComponent<UIScrollView>();
        _ScrollViewPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
        _LabAppoint = GetChild<UILabel>("Lab_Appoint");
        _LabDemotion = GetChild<UILabel>("Lab_Demotion");
        _LabTransfer = GetChild<UILabel>("Lab_Transfer");
        _LabMsg = GetChild<UILabel>("Lab_Msg");
        _LabAccess = GetChild<UILabel>("Lab_Access");
        _LabKick = GetChild<UILabel>("Lab_Kick");
        _LabReplace = GetChild<UILabel>("Lab_Replace");

        _BtnBackground = GetChild<UISprite>("BtnsBg");
        _BtnsBgArrow = GetChild("Center/OperateBtns/BtnsBgArrow");

        mTable = GetChild("Top/ScrollView/Table").GetComponent<UITable>();
        mGridMember = GetChild("Top/ScrollView/Table/3/Grid").GetComponent<UIGrid>();
        mGridLeader = GetChild("Top/ScrollView/Table/1/Grid").GetComponent<UIGrid>();
        mGridAssistant = GetChild("Top/ScrollView/Table/2/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(_BtnBack).onClick += OnClickBack;
        UIEventListener.Get(_OperateBtns).onClick += OnClickOpBtns;
        UIEventListener.Get(_BtnAppoint).onClick += OnClickAppoint;
        UIEventListener.Get(_BtnTransfer).onClick += OnClickTransfer;
        UIEventListener.Get(_BtnMsg).onClick += OnClickMsg;
        UIEventListener.Get(_BtnAccess).onClick += OnClickAccess;
        UIEventListener.Get(_BtnKick).onClick += OnClickKick;
        UIEventListener.Get(_BtnReplace).onClick += OnClickReplace;
        UIEventListener.Get(_BtnDemotion).onClick += OnClickDemotion;

        for (int i = 1; i <= 3; i++)
        {
            UILabel labTitle = GetChild("Top/ScrollView/Table/" + i + "/LabTitle").GetComponent<UILabel>();
            labTitle.text = SetLab((eAllianceStatus)i);
        }

        InitText();
        Init();
    }

    /// <summary>
    /// Runs each time the view opens. It hides any leftover menu, scrolls back to the top and
    /// listens for message 3002 until Dormancy removes it. When data is given, data[0] must be an
    /// AllianceInfo and data[1] a bool, or the casts throw. With no data, the record stored by an
    /// earlier call is reused. On a first open without data, that record is null and ShowMember
    /// fails.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        _OperateBtns.SetActive(false);
        _ScrollView.ResetPosition();

        Message.instance.Add(3002, this);
        // Each section's toggle is forced open so every group shows on entry. OnChange is then
        // attached to its change event.
        for (int i = 1; i <= 3; i++)
        {
            UIToggle toggle = GetChild("Top/ScrollView/Table/" + i + "/BtnPopup").GetComponent<UIToggle>();
            toggle.value = true;
            EventDelegate.Add(toggle.onChange, OnChange);
        }

        if (data.Length > 0)
        {
            _AllianceInfoTemp = (AllianceInfo) data[0];
            _CurrentInfo = _AllianceInfoTemp;
            isMyAllianceTemp = (bool) data[1];
            _isMyAlliance = isMyAllianceTemp;
            ShowMember(_CurrentInfo, _isMyAlliance);
        }
        else
        {
            ShowMember(_AllianceInfoTemp, isMyAllianceTemp);
        }
    }

    /// <summary>
    /// Stretches the scroll panel by however much the screen is taller than the design height,
    /// keeping it centred. For example, a device height of 1334 and a design height of 1280 give
    /// 54: the panel's centre moves down by 27 and its height grows by 54.
    /// </summary>
    protected override void Adaptive()
    {
        var deviceHeight = GameMain.deviceHeight - GameMain.designHeight;
        _ScrollViewPanel.SetRect(0, -deviceHeight * 0.5f, _ScrollViewPanel.width, _ScrollViewPanel.height + deviceHeight);
    }

    /// <summary>
    /// Stops listening for 3002 and destroys every item, so a later Enable starts from empty grids.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove(3002, this);
        ClearItem();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 3002)
        {
            ReceiveNewNews((AllianceNewsInfo) data[0]);
        }
    }

    /// <summary>
    /// The news payload is not read. Any 3002 message just redraws the current record as the
    /// player's own alliance.
    /// </summary>
    private void ReceiveNewNews(AllianceNewsInfo info)
    {
        ShowMember(_CurrentInfo, true);
    }

    private void InitText()
    {
        mLabTitle.text = LanguageManager.Instance.GetLanguage("AllianceMember");
        _LabAppoint.text = LanguageManager.Instance.GetLanguage("ALLIANCE_PROMOTE_COLEADER");
        _LabDemotion.text = LanguageManager.Instance.GetLanguage("ALLIANCE_DEMOTION_COLEADER");
        _LabTransfer.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_10");
        _LabMsg.text = LanguageManager.Instance.GetLanguage("CHAT");
        _LabAccess.text = LanguageManager.Instance.GetLanguage("ALLIANCE_VISIT");
        _LabKick.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_12");
        _LabReplace.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_14");
    }

    /// <summary>
    /// Collects the action buttons in one list and hides the menu and every button until a member
    /// is tapped.
    /// </summary>
    private void Init()
    {
        _OperateBtns.SetActive(false);
        _AllOpBtnList.Add(_BtnKick);
        _AllOpBtnList.Add(_BtnAppoint);
        _AllOpBtnList.Add(_BtnDemotion);
        _AllOpBtnList.Add(_BtnTransfer);
        _AllOpBtnList.Add(_BtnMsg);
        _AllOpBtnList.Add(_BtnAccess);
        _AllOpBtnList.Add(_BtnReplace);
        for (int i = 0; i < _AllOpBtnList.Count; i++)
        {
            _AllOpBtnList[i].SetActive(false);
        }
    }

    private List<AllianceMemberInfo> memberList = new List<AllianceMemberInfo>();
    private List<AllianceMemberInfo> assistantList = new List<AllianceMemberInfo>();

    /// <summary>
    /// Rebuilds all three sections from scratch. ClearItem runs first so items and the cached lists
    /// from the last call do not pile up. Leaders (rank 1) are placed in data order. Assistants (2)
    /// and members (3) are first collected into assistantList and memberList so they can be sorted.
    /// Entries with any other rank value are skipped.
    /// </summary>
    private void ShowMember(AllianceInfo info, bool isMyAlliance)
    {
        ClearItem();
        // Finds the viewer's own rank by matching their uid against the member list.
        foreach (var member in info.member_info)
        {
            if (member.uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                _MyPosition = (eAllianceStatus) member.position;
            }
        }
        for (int i = 0; i < info.member_info.Count; i++)
        {
            if (info.member_info[i].position == 1)
            {
                GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridLeader.transform);
                UIMemberItem item = goItem.GetComponent<UIMemberItem>();
                item.SetInfo(info.member_info[i], goItem, isMyAlliance);
                item.onSelectedMember = OnSelectedMember;
                leaderObjs.Add(goItem);
            }
            else if (info.member_info[i].position == 2)
            {
                assistantList.Add(info.member_info[i]);
            }
            else if (info.member_info[i].position == 3)
            {
                memberList.Add(info.member_info[i]);
            }
        }

        // Highest power first, with ties broken by lower uid. For example, powers 300 and 500 give
        // 500 then 300; two members at 400 with uids 9 and 4 give uid 4 first. The members list
        // below uses the same order.
        assistantList.Sort((x, y) =>
        {
            if (x.power == y.power)
            {
                return x.uid.CompareTo(y.uid);
            }
            return y.power.CompareTo(x.power);
        });

        for (int i = 0; i < assistantList.Count; i++)
        {
            GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridAssistant.transform);
            UIMemberItem item = goItem.GetComponent<UIMemberItem>();
            item.SetInfo(assistantList[i], goItem, isMyAlliance);
            item.onSelectedMember = OnSelectedMember;
            assistantObjs.Add(goItem);

        }

        memberList.Sort((x, y) =>
        {
            if (x.power == y.power)
            {
                return x.uid.CompareTo(y.uid);
            }
            return y.power.CompareTo(x.power);
        });

        for (int i = 0; i < memberList.Count; i++)
        {
            GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridMember.transform);
            UIMemberItem item = goItem.GetComponent<UIMemberItem>();
            item.SetInfo(memberList[i], goItem, isMyAlliance);
            item.onSelectedMember = OnSelectedMember;
            memberObjs.Add(goItem);
        }

        // Each grid is laid out before the table, because the table stacks the sections using
        // their new sizes.
        mGridLeader.Reposition();
        mGridAssistant.Reposition();
        mGridMember.Reposition();
        mTable.Reposition();
    }

    /// <summary>
    /// Maps a rank to its localised section title. Any value other than the three ranks yields an
    /// empty string.
    /// </summary>
    private string SetLab(eAllianceStatus pos)
    {
        string lab = string.Empty;
        switch (pos)
        {
            case eAllianceStatus.Leader:
                lab = LanguageManager.Instance.GetLanguage("LEADER");
                break;
            case eAllianceStatus.Assistant:
                lab = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_2");
                break;
            case eAllianceStatus.Member:
                lab = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_3");
                break;
        }
        return lab;
    }

    /// <summary>
    /// Handles a section's fold toggle. The section number comes from the name of the toggle's
    /// parent ("1", "2" or "3"), and int.Parse throws if that name is not numeric. Opening resets
    /// the arrow's scale and rebuilds that section. Closing mirrors the arrow on x and empties the
    /// section. The table is laid out again either way so the sections below move up or down.
    /// </summary>
    private void OnChange()
    {
        Transform childTran = UIToggle.current.transform;
        int pos = int.Parse(UIToggle.current.transform.parent.name);
        if (UIToggle.current.value == true)
        {
            childTran.localScale = Vector3.one;
            ShowMemberItem(_isMyAlliance, pos);
        }
        else
        {
            childTran.localScale = new Vector3(-1, 1, 1);
            HideMemberItem(pos);
        }
        mTable.Reposition();
    }

    /// <summary>
    /// Empties one section by handing its items back to the pool, then forgets them. The cached
    /// sorted lists stay, so ShowMemberItem can rebuild the section without sorting again.
    /// </summary>
    private void HideMemberItem(int pos)
    {
        switch (pos)
        {
            case 1:
                for (int i = 0; i < leaderObjs.Count; i++)
                {
                    PoolManager.Instance.AddToPool("MemberItem", leaderObjs[i]);
                }
                leaderObjs.Clear();
                break;
            case 2:
                for (int i = 0; i < assistantObjs.Count; i++)
                {
                    PoolManager.Instance.AddToPool("MemberItem", assistantObjs[i]);
                }
                assistantObjs.Clear();
                break;
            case 3:
                for (int i = 0; i < memberObjs.Count; i++)
                {
                    PoolManager.Instance.AddToPool("MemberItem", memberObjs[i]);
                }
                memberObjs.Clear();
                break;
        }
    }

    /// <summary>
    /// Refills one section. Leaders are taken again from _CurrentInfo, while assistants and members
    /// come from the lists ShowMember last sorted. Any items still tracked for that section are
    /// destroyed first so none are doubled. A pos outside 1..3 only lays out the table again.
    /// </summary>
    private void ShowMemberItem(bool isMyAlliance, int pos = 0)
    {
        switch (pos)
        {
            case 1:
                for (int i = 0; i < leaderObjs.Count; i++)
                {
                    DestroyImmediate(leaderObjs[i]);
                }
                leaderObjs.Clear();
                for (int i = 0; i < _CurrentInfo.member_info.Count; i++)
                {
                    if (_CurrentInfo.member_info[i].position == 1)
                    {
                        GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridLeader.transform);
                        UIMemberItem item = goItem.GetComponent<UIMemberItem>();
                        item.SetInfo(_CurrentInfo.member_info[i], goItem, isMyAlliance);
                        item.onSelectedMember = OnSelectedMember;
                        leaderObjs.Add(goItem);
                    }
                }
                mGridLeader.Reposition();
                break;
            case 2:
                for (int i = 0; i < assistantObjs.Count; i++)
                {
                    DestroyImmediate(assistantObjs[i]);
                }
                assistantObjs.Clear();
                for (int i = 0; i < assistantList.Count; i++)
                {
                    GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridAssistant.transform);
                    UIMemberItem item = goItem.GetComponent<UIMemberItem>();
                    item.SetInfo(assistantList[i], goItem, isMyAlliance);
                    item.onSelectedMember = OnSelectedMember;
                    assistantObjs.Add(goItem);
                }
                mGridAssistant.Reposition();
                break;
            case 3:
                for (int i = 0; i < memberObjs.Count; i++)
                {
                    DestroyImmediate(memberObjs[i]);
                }
                memberObjs.Clear();
                for (int i = 0; i < memberList.Count; i++)
                {
                    GameObject goItem = PoolManager.Instance.GetAtPool("View", "MemberItem", mGridMember.transform);
                    UIMemberItem item = goItem.GetComponent<UIMemberItem>();
                    item.SetInfo(memberList[i], goItem, isMyAlliance);
                    item.onSelectedMember = OnSelectedMember;
                    memberObjs.Add(goItem);
                }
                mGridMember.Reposition();
                break;
        }
        mTable.Reposition();
    }

    /// <summary>
    /// Opens the action menu beside the tapped item. The menu is first parented to the item, so the
    /// local offset is measured from the item. SetParent then moves it back under Center, and
    /// Unity's default keeps its world position. The vertical offset grows as the menu has fewer
    /// buttons: 5 buttons give (180, -100), and 2 buttons give 25 * 3 = 75, so (180, -25). The
    /// selection is stored last for the button handlers.
    /// </summary>
    private void OnSelectedMember(GameObject go, long memberId, eAllianceStatus position, string memberName, Position pos)
    {
        if (!_isMyAlliance)
        {
            return;
        }
        int count = ShowOperateWnd(position, memberId);
        var tempPos = go.transform.localPosition;
        _OperateBtns.transform.parent = go.transform;

        float y = 25f*(5 - count);
        _OperateBtns.transform.localPosition = new Vector2(180, -100+y);
        _OperateBtns.transform.SetParent(GetChild("Center").transform);
        _SelectedMemberId = memberId;
        _SelectedMemberName = memberName;
        _selectMemberPos = pos;
    }

    /// <summary>
    /// Builds the button list for the viewer's rank and the tapped member's rank, then lays it out.
    /// The menu is only switched on, with its scale tween replayed, when it was hidden. A tap while
    /// it is already open just relayouts it. Buttons stack upward 80 units apart from y = 80, and
    /// the background is 80 per button plus 30. For example, 3 buttons sit at 80, 160 and 240 on a
    /// 270-high background, with the arrow at 270 / 2 - 50 = 85. Returns the button count for the
    /// offset in OnSelectedMember.
    /// </summary>
    private int ShowOperateWnd(eAllianceStatus lookPos, long memberUid)
    {
        List<GameObject> opBtnList = new List<GameObject>();
        switch (_MyPosition)
        {
            case eAllianceStatus.Leader:
                opBtnList = IamLeader(lookPos);
                break;
            case eAllianceStatus.Assistant:
                opBtnList = IamAssistant(lookPos);
                break;
            case eAllianceStatus.Member:
                opBtnList = IamMember(lookPos, memberUid);
                break;
        }

        // With an empty list, a hidden menu stays hidden.
        if (_OperateBtns.activeSelf == false)
        {
            _OperateBtns.SetActive(opBtnList.Count > 0);
            
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        int count = opBtnList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = opBtnList[i];
            go.transform.localPosition = new Vector3(0, 80*i + 80, 0);
            go.transform.localScale = Vector3.one;
        }
        _BtnBackground.height = count * 80 + 30;
        _BtnsBgArrow.transform.localPosition = new Vector3(-97.5f, _BtnBackground.height / 2f - 50, 0);

        // Shows exactly the chosen buttons and hides all the others, since the buttons are reused
        // between selections.
        for (int i = 0; i < _AllOpBtnList.Count; i++)
        {
            GameObject go = _AllOpBtnList[i];
            go.SetActive(opBtnList.Contains(go));
        }

        return count;
    }

    /// <summary>
    /// The leader gets no actions on a leader entry, which includes their own. On an assistant or
    /// member they get kick, visit, chat and transfer, plus demote for assistants or appoint for
    /// members.
    /// </summary>
    private List<GameObject> IamLeader(eAllianceStatus lookPos)
    {
        List<GameObject> btnsList = new List<GameObject>();
        switch (lookPos)
        {
            case eAllianceStatus.Leader:
                break;
            case eAllianceStatus.Assistant:
                btnsList.Add(_BtnKick);
                btnsList.Add(_BtnAccess);
                btnsList.Add(_BtnMsg);
                btnsList.Add(_BtnTransfer);
                btnsList.Add(_BtnDemotion);
                break;
            case eAllianceStatus.Member:
                btnsList.Add(_BtnKick);
                btnsList.Add(_BtnAccess);
                btnsList.Add(_BtnMsg);
                btnsList.Add(_BtnTransfer);
                btnsList.Add(_BtnAppoint);
                break;
        }
        return btnsList;
    }

    /// <summary>
    /// An assistant can chat with and visit the leader, and can replace the leader only while
    /// leader_absence is set. They can visit and chat with assistants, and can also kick members.
    /// Tapping their own assistant entry also yields visit and chat, since no uid check is made
    /// here.
    /// </summary>
    private List<GameObject> IamAssistant(eAllianceStatus lookPos)
    {
        List<GameObject> btnsList = new List<GameObject>();
        switch (lookPos)
        {
            case eAllianceStatus.Leader:
                btnsList.Add(_BtnMsg);
                btnsList.Add(_BtnAccess);
                if (_CurrentInfo.leader_absence == true)
                {
                    btnsList.Add(_BtnReplace);
                }
                break;
            case eAllianceStatus.Assistant:
                btnsList.Add(_BtnAccess);
                btnsList.Add(_BtnMsg);
                break;
            case eAllianceStatus.Member:
                btnsList.Add(_BtnKick);
                btnsList.Add(_BtnAccess);
                btnsList.Add(_BtnMsg);
                break;
        }
        return btnsList;
    }

    /// <summary>
    /// A member sees the same leader and assistant options as an assistant. For other members they
    /// get visit and chat, and tapping their own entry yields nothing.
    /// </summary>
    private List<GameObject> IamMember(eAllianceStatus lookPos, long memberUid)
    {
        List<GameObject> btnsList = new List<GameObject>();
        switch (lookPos)
        {
            case eAllianceStatus.Leader:
                btnsList.Add(_BtnMsg);
                btnsList.Add(_BtnAccess);
                if (_CurrentInfo.leader_absence == true)
                {
                    btnsList.Add(_BtnReplace);
                }
                break;
            case eAllianceStatus.Assistant:
                btnsList.Add(_BtnAccess);
                btnsList.Add(_BtnMsg);
                break;
            case eAllianceStatus.Member:
                if (memberUid != DatabaseManager.PlayerDatabase.Player.uid)
                {
                    btnsList.Add(_BtnAccess);
                    btnsList.Add(_BtnMsg);
                }
                break;
        }
        return btnsList;
    }


    #region OnClick

    /// <summary>
    /// Returns to the previous view through the UI manager.
    /// </summary>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    /// <summary>
    /// Asks for confirmation before sending the appoint request for the selected member, whose name
    /// fills the dialog text. The menu closes as soon as the dialog opens. The request is only sent
    /// from the OK callback, and cancel just hides the dialog. Transfer, Kick and Demotion follow
    /// the same pattern with their own request and texts.
    /// </summary>
    private void OnClickAppoint(GameObject go)
    {
        if (_SelectedMemberId < 0)
        {
            return;
        }

        UIManager.DialogCallBack okCallBack = delegate
        {
            Client.Instance.ClientSender.AppointViceLeader(_SelectedMemberId);
        };

        UIManager.DialogCallBack cancelCallBack = delegate
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        };

        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_8");
        var mag = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_9"), _SelectedMemberName);
        var btnOK = LanguageManager.Instance.GetLanguage("OK");
        var cancel = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIManager.Dialog(title, mag, btnOK, okCallBack, cancel, cancelCallBack);
        _OperateBtns.SetActive(false);
    }

    private void OnClickTransfer(GameObject go)
    {
        if (_SelectedMemberId < 0)
        {
            return;
        }

        UIManager.DialogCallBack okCallBack = delegate
        {
            Client.Instance.ClientSender.TransferLeader(_SelectedMemberId);
        };

        UIManager.DialogCallBack cancelCallBack = delegate
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        };

        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_10");
        var mag = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_11"), _SelectedMemberName);
        var btnOK = LanguageManager.Instance.GetLanguage("OK");
        var cancel = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIManager.Dialog(title, mag, btnOK, okCallBack, cancel, cancelCallBack);
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// Switches chat to private mode before opening the chat view, so the view opens on a private
    /// conversation with the selected member's id and name.
    /// </summary>
    private void OnClickMsg(GameObject go)
    {
        DatabaseManager.ChatDatabase.nowType = ChatType.Private;
        UIManager.Instance.ShowView("ChatView", _SelectedMemberId, _SelectedMemberName);
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// Closes the menu and opens the main view, then jumps the map to the selected member. When the
    /// world map is in cross-server mode, the jump goes through the map database using the player's
    /// own server id. Otherwise, message 2008 carries the coordinates as strings.
    /// </summary>
    private void OnClickAccess(GameObject go)
    {
        if ((_selectMemberPos.x == -1) && (_selectMemberPos.y == -1))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MEMBER_EXILED"),260);
        }
        else
        {
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, _selectMemberPos.x, _selectMemberPos.y);
            }
            else
            {
                 Message.instance.Send(2008, JumpType.MapPos, _selectMemberPos.x.ToString(), _selectMemberPos.y.ToString());
            }
        }
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// After the confirm dialog opens, the list also scrolls back to the top.
    /// </summary>
    private void OnClickKick(GameObject go)
    {
        if (_SelectedMemberId < 0)
        {
            return;
        }

        UIManager.DialogCallBack okCallBack = delegate
        {
            Client.Instance.ClientSender.KickOutAlliance(_SelectedMemberId);
        };

        UIManager.DialogCallBack cancelCallBack = delegate
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        };

        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_12");
        var mag = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_13"), _SelectedMemberName);
        var btnOK = LanguageManager.Instance.GetLanguage("OK");
        var cancel = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIManager.Dialog(title, mag, btnOK, okCallBack, cancel, cancelCallBack);
        _OperateBtns.SetActive(false);
        _ScrollView.ResetPosition();
    }

    /// <summary>
    /// Checks leader_absence again at click time. Only if the leader is still absent does it go on
    /// to the cost prompt; otherwise it just shows an information dialog with no request.
    /// </summary>
    private void OnClickReplace(GameObject go)
    {
        if (_SelectedMemberId < 0)
        {
            return;
        }

        if (_CurrentInfo.leader_absence == true)
        {
            SendReplaceCmd();
        }
        else
        {
            var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_14");
            var mag = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_15");
            var btnOK = LanguageManager.Instance.GetLanguage("OK");
            UIManager.Dialog(title, mag, btnOK);
        }
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// Shows a resource-cost prompt, and the replace request is only sent from its OK action. The
    /// cost is the "replaceGuildOwner" parameter converted with Convert.ToInt32, which throws if
    /// the text is not a whole number.
    /// </summary>
    private void SendReplaceCmd()
    {
        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_14");
        var mag = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_16");
        System.Action okAction = delegate
        {
            Client.Instance.ClientSender.ReplaceLeader(_SelectedMemberId);
        };
        int value = System.Convert.ToInt32(LanguageManager.Instance.GetParameter("replaceGuildOwner"));
        UIManager.CostResTip(title, mag, value, okAction);
    }

    private void OnClickDemotion(GameObject go)
    {
        if (_SelectedMemberId < 0)
        {
            return;
        }

        UIManager.DialogCallBack okCallBack = delegate
        {
            Client.Instance.ClientSender.DemotedToMember(_SelectedMemberId);
        };

        UIManager.DialogCallBack cancelCallBack = delegate
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        };

        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_18");
        var mag = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_19"), _SelectedMemberName);
        var btnOK = LanguageManager.Instance.GetLanguage("OK");
        var cancel = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIManager.Dialog(title, mag, btnOK, okCallBack, cancel, cancelCallBack);
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// A tap on the menu's own background closes it without acting.
    /// </summary>
    private void OnClickOpBtns(GameObject go)
    {
        _OperateBtns.SetActive(false);
    }

    /// <summary>
    /// Destroys every item in all three sections and empties both sorted lists. ShowMember relies
    /// on this before refilling, and Dormancy calls it to leave nothing behind.
    /// </summary>
    void ClearItem()
    {
        for (int i = 0; i < memberObjs.Count; i++)
        {
            DestroyImmediate(memberObjs[i]);
        }
        memberObjs.Clear();

        for (int i = 0; i < leaderObjs.Count; i++)
        {
            DestroyImmediate(leaderObjs[i]);
        }
        leaderObjs.Clear();

        for (int i = 0; i < assistantObjs.Count; i++)
        {
            DestroyImmediate(assistantObjs[i]);
        }
        assistantObjs.Clear();

        memberList.Clear();
        assistantList.Clear();
    }

    #endregion
}

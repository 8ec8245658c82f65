/*
 * Drives the alliance screen, which shows either the player's own alliance or another alliance the
 * player may apply to join. Start caches the child widgets, wires the click, input and drag
 * handlers, writes the fixed localized labels and builds three track points. Enable asks the
 * server for alliance info and subscribes to six messages, and Dormancy removes those same
 * subscriptions. ShowView is the main render path: it picks the data source, calls ShowIsApply and
 * then ShowAllianceInfo, sorts the members and stores _CurrentInfo. The click handlers and
 * ShowSettingInfo read the state that ShowView leaves behind (_CurrentInfo, _IsApply, _IsOpenCall,
 * _RequiredPower), so ShowView must run before them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

/// <summary>
/// The view implements IMessage so that RecvMsg receives the server messages registered in Enable
/// while the view is active.
/// </summary>
[UI(Layer = UILayer.Default, CommandType = typeof(AllianceViewCommand), IsFull = true)]
public class AllianceView : View, IMessage
{
    #region UI参数
    //我的联盟
    private GameObject _MyAllianceBg;
    //返回按钮
    private GameObject _BtnReturn;

    //bottom按钮组
    private GameObject _BtnShop;
    private GameObject _BtnMail;
    private GameObject _BtnGift;
    private GameObject _BtnManage;
    private GameObject _BtnApply;
    private GameObject _Btns;

    //Top
    private GameObject _BtnModifyFlag;
    private GameObject _BtnModifyLanguage;
    private UISprite _BtnModifyDes;

    private GameObject _BtnMass;
    private GameObject _BtnReinforce;
    private GameObject _BtnMassGo;
    private GameObject _BtnReinforceGo;
    private GameObject _massPoint;
    private GameObject _reinforcePoint;
    private UILabel _massPointlab;
    private UILabel _reinforcePointlab;

    private UISprite _BtnMailBG;
    private UILabel _labMember;
    private UILabel _labGift;
    private UILabel _labManage;
    private UILabel _HadApplayLab;
    private UILabel _BtnApplyLab;
    private UILabel _labShop;
    private UILabel _labMass;
    private UILabel _labReinforce;

    //联盟标志
    private UISprite _FlagIcon;
    private UILabel _TitleLab;
    private UILabel _AllianceName;
    private UILabel _Description;
    private UIInput _InputModifyDes;

    private UILabel _JoinRequiredLab;
    private UILabel _AllianceTypeLab;
    private UILabel _JoinRequiredValue;
    private UILabel _AllianceTypeValue;
    private UILabel _AllianceShowNews;
    private UILabel _allianceShowNewsTimeLabel;
    private UILabel _MemberCount;
    private UILabel _LabMemberTitle;
    private UILabel _LabLeadTitle;
    private UILabel _LabLeadName;
    private UILabel _LabPowerValue;
    private UILabel _LabLanguageTitle;
    private UILabel _LabLanguage;
    private UIScrollView scrollView;
    #endregion

    #region 成员变量
    /// <summary>
    /// Starts as Member and changes only when ShowAllianceInfo finds the player's uid among the
    /// shown members. It is never reset, so if no member matches, the value from an earlier render
    /// stays and still decides whether the edit controls are visible.
    /// </summary>
    private eAllianceStatus _MyPosition = eAllianceStatus.Member;
    /// <summary>
    /// Set by ShowIsApply. True means the screen shows another alliance as an applicant. It selects
    /// where OnClickReturn goes, gates the ShowNews dialog, and is passed back into ShowView when
    /// an update arrives.
    /// </summary>
    private bool _IsApply = false;
    private List<GameObject> _MemberObjs = new List<GameObject>();
    private string _AllianceNewsStr = null;
    /// <summary>
    /// 显示的联盟信息
    /// </summary>
    private AllianceInfo _CurrentInfo = null;

    /// <summary>
    /// Written by both ShowAllianceInfo and ShowSettingInfo. OnClickApply reads it to choose join
    /// or apply, and OnClickManage forwards it.
    /// </summary>
    private bool _IsOpenCall = false;//是否开放加入
    /// <summary>
    /// Copied from the alliance's apply_power and forwarded unchanged to the manage view in the
    /// Show_Alliance_Set notification.
    /// </summary>
    private int _RequiredPower = 0;//限制
    private int _NewsCount = 0;//联盟信息数
    private readonly List<ScrollData> _NewsList = new List<ScrollData>();
    /// <summary>
    /// Updated only in own-alliance mode, so after an apply-mode render it still holds the last
    /// own-alliance member count.
    /// </summary>
    private int _MemberCurCount = 0;
    private int _ApplyBattleLimit = 0;//加入联盟权限限制
    /// <summary>
    /// Parsed once when the view is constructed; int.Parse throws if the parameter is not an
    /// integer string. It is the denominator of the member label and the cap checked in
    /// OnClickApply.
    /// </summary>
    private int ALLIANCE_LIMIT_MEMBER_COUNT = int.Parse(LanguageManager.Instance.GetParameter("AllianceMaxMembers"));
    private long _SelectedMemberId = -1;//选中成员Id
    private int _ShowUnderAtkMemberIndex = 0;
    private string _AllianceLanguage = null;
    #endregion

    public AllianceView()
    {
    }

    protected override void Start()
    {
        // Every widget below is found by its path or name under the view root. All later methods
        // use these cached fields, so Start has to complete before the first ShowView.
        _MyAllianceBg = GetChild("Bottom/MyAllianceBg");
        _bgJoin = GetChild("Bottom/SpriteBgJoin").GetComponent<UISprite>();
        _Btns = GetChild("Bottom/Btns");
        _BtnWeal = GetChild("Bottom/Btns/Btn_Weal");
        _BtnShop = GetChild("Bottom/Btns/Btn_Shop");
        _BtnMail = GetChild("Bottom/Btns/Btn_Mail");
        _BtnGift = GetChild("Bottom/Btns/Btn_Gift");
        _massPoint = GetChild("Center/BtnMass/Goto/Sprite");
        _massPointlab = GetChild("Center/BtnMass/Goto/Sprite/Label").GetComponent<UILabel>();
        _reinforcePoint = GetChild("Center/BtnReinforce/Goto/Sprite");
        _reinforcePointlab = GetChild("Center/BtnReinforce/Goto/Sprite/Label").GetComponent<UILabel>();
        _BtnMailBG = GetChild("Bottom/Btns/Btn_Mail/Background").GetComponent<UISprite>();
        _BtnManage = GetChild("Bottom/Btns/Btn_Manage");
        _BtnApply = GetChild("Bottom/Btn_Apply");
        _BtnApplyGrey = GetChild("Bottom/Btn_Apply_Grey");
        _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
        _BtnModifyFlag = GetChild("Top/Info/FlagIcon/ModifyFlag");
        _BtnModifyLanguage = GetChild("Top/Info/Lab_Language/ModifyLanguage");
        _BtnModifyDes = GetChild("Center/DescriptionBg/ModifyDes").GetComponent<UISprite>();
        _BtnApplyLab = GetChild("Bottom/Btn_Apply/Lab").GetComponent<UILabel>();
        _HadApplayLab = GetChild<UILabel>("HadApplyLab");
        _BtnMass = GetChild("Center/BtnMass");
        _BtnMassGo = GetChild("Center/BtnMass/Goto");
        _BtnReinforce = GetChild("Center/BtnReinforce");
        _BtnReinforceGo = GetChild("Center/BtnReinforce/Goto");

        _FlagIcon = GetChild<UISprite>("FlagIcon");
        _TitleLab = GetChild("Top/TitleInfo/Title").GetComponent<UILabel>();
        _AllianceName = GetChild<UILabel>("Name");
        _Description = GetChild("Center/DescriptionBg/ScrollView/Description").GetComponent<UILabel>();
        scrollView = GetChild("Center/DescriptionBg/ScrollView").GetComponent<UIScrollView>();
        _MemberCount = GetChild("Top/Info/Label_MemberCount/MemberCount").GetComponent<UILabel>();
        _LabMemberTitle = GetChild("Top/Info/Label_MemberCount").GetComponent<UILabel>();
        _FlagAni = GetChild("Top/Info/FlagAni").GetComponent<UISpriteAnimation>();
        _JoinRequiredLab = GetChild("Top/Info/JoinLimitLab").GetComponent<UILabel>();
        _AllianceTypeLab = GetChild("Top/Info/TypeLab").GetComponent<UILabel>();
        _JoinRequiredValue = GetChild("Top/Info/JoinLimitValue").GetComponent<UILabel>();
        _AllianceTypeValue = GetChild("Top/Info/TypeValue").GetComponent<UILabel>();
        _TestLabel = GetChild("Center/TestLabel").GetComponent<UILabel>();
        _LabLeadTitle = GetChild("Top/Info/Lab_Leader").GetComponent<UILabel>();
        _LabLeadName = GetChild("Top/Info/Lab_Leader/LeaderName").GetComponent<UILabel>();
        _LabPowerValue = GetChild("Top/Info/PowerValue").GetComponent<UILabel>();
        _LabLanguageTitle = GetChild("Top/Info/Lab_Language").GetComponent<UILabel>();
        _labMember = GetChild("Bottom/Btns/Btn_Mail/LabMail").GetComponent<UILabel>();
        _labGift = GetChild("Bottom/Btns/Btn_Gift/LabGift").GetComponent<UILabel>();
        _labManage = GetChild("Bottom/Btns/Btn_Manage/LabManage").GetComponent<UILabel>();
        _labShop = GetChild("Bottom/Btns/Btn_Shop/LabManage").GetComponent<UILabel>();
        _labMass = GetChild("Center/BtnMass/Label").GetComponent<UILabel>();
        _labReinforce = GetChild("Center/BtnReinforce/Label").GetComponent<UILabel>();

        _LabWeal = GetChild("Bottom/Btns/Btn_Weal/LabWeal").GetComponent<UILabel>();
        _InputModifyDes = GetChild("Center/DescriptionBg/ModifyDes/Input_Short").GetComponent<UIInput>();

        // The Mass and Reinforce buttons and their Goto children route to the same handlers, so
        // tapping the label area or the badge opens the same view.
        UIEventListener.Get(_BtnWeal).onClick += OnClickWeal;
        UIEventListener.Get(_BtnShop).onClick += OnClickShop;
        UIEventListener.Get(_BtnMail).onClick += OnClickMail;
        UIEventListener.Get(_BtnGift).onClick += OnClickGift;
        UIEventListener.Get(_BtnManage).onClick += OnClickManage;
        UIEventListener.Get(_BtnApply).onClick += OnClickApply;
        UIEventListener.Get(_BtnApplyGrey).onClick += OnClickApplyGrey;
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;
        UIEventListener.Get(_BtnModifyFlag).onClick += OnClickModifyFlag;
        UIEventListener.Get(_BtnModifyLanguage).onClick += OnClickModifyLanguage;
        UIEventListener.Get(_BtnModifyDes.gameObject).onClick += OnClickModifyDes;

        UIEventListener.Get(_BtnMass).onClick += OnClickMass;
        UIEventListener.Get(_BtnReinforce).onClick += OnClickReinforce;
        UIEventListener.Get(_BtnMassGo).onClick += OnClickMass;
        UIEventListener.Get(_BtnReinforceGo).onClick += OnClickReinforce;

        // Submit sends the new declaration to the server, and change trims the text to the input's
        // byte limit.
        EventDelegate.Add(_InputModifyDes.onSubmit, OnSubmitInput);
        EventDelegate.Add(_InputModifyDes.onChange, OnChangeInput);

        // While the description scrolls, the edit icon fades to 0.3 alpha; it returns to full
        // opacity when the drag ends.
        scrollView.onDragStarted += OnDragStarted;
        scrollView.onDragFinished += OnDragFinished;

        // InitText needs the labels cached above. Init makes the bottom group visible until
        // ShowIsApply sets it by mode.
        InitText();
        Init();
        NewsScrollviewAdaptive();

        // Slots 0 to 2 hold the gift, weal and apply track points, filling the three-element
        // trackPoint array. Enable and Dormancy switch all three on or off together.
        Transform giftTrack = GetChild("Bottom/Btns/Btn_Gift/Spr_TrackPoint").transform as Transform;
        trackPoint[0] = new TrackPoint(ePointType.AllianceGift, giftTrack.gameObject);

        Transform wealTrack = GetChild("Bottom/Btns/Btn_Weal/Spr_TrackPoint").transform as Transform;
        trackPoint[1] = new TrackPoint(ePointType.AllianceWealCount, wealTrack.gameObject);

        Transform applyTrack = GetChild("Bottom/Btns/Btn_Manage/Spr_TrackPoint").transform as Transform;
        trackPoint[2] = new TrackPoint(ePointType.AllianceApply, applyTrack.gameObject);
    }

    /// <summary>
    /// Resets _MoveChangeIdx, asks the server for alliance info and registers for six message
    /// codes. It then seeds the mass and reinforce badges from MilitaryDatabase, so counts show
    /// before any MSG_SC_HAVE_MASS_ASSIGN arrives.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        _MoveChangeIdx = 0;
        Client.Instance.ClientSender.RequestAllianceInfo();
        // The result of the request above comes back as MSG_SC_GET_ALLIANCE_INFO_RESULT and is
        // handled in RecvMsg.
        Message.instance.Add(MessageCode.MSG_SC_GET_ALLIANCE_INFO_RESULT, this);
        Message.instance.Add(MessageCode.MSG_SC_UPDATE_ALLIANCE_INFO, this);
        Message.instance.Add(MessageCode.MSG_SC_ALLIANCE_NEWS_INFO, this);
        Message.instance.Add(MessageCode.MSG_SC_HAVE_ATTACK_WAR_URGENCE, this);
        Message.instance.Add(MessageCode.MESSAGE_MOVING_CHANGED, this);
        Message.instance.Add(MessageCode.MSG_SC_HAVE_MASS_ASSIGN, this);
        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoint, true);
        var db = DatabaseManager.MilitaryDatabase;
        SetSituationStatus(db.Alliance_MassNum, db.Alliance_Reinforce);
    }

    /// <summary>
    /// Mirrors Enable by removing the same six registrations, so a hidden view gets no messages. It
    /// also switches the track points off and clears the downloaded texture cache.
    /// </summary>
    protected override void Dormancy()
    {
        base.Dormancy();

        Message.instance.Remove(MessageCode.MSG_SC_GET_ALLIANCE_INFO_RESULT, this);
        Message.instance.Remove(MessageCode.MSG_SC_UPDATE_ALLIANCE_INFO, this);
        Message.instance.Remove(MessageCode.MSG_SC_ALLIANCE_NEWS_INFO, this);
        Message.instance.Remove(MessageCode.MSG_SC_HAVE_ATTACK_WAR_URGENCE, this);
        Message.instance.Remove(MessageCode.MESSAGE_MOVING_CHANGED, this);
        Message.instance.Remove(MessageCode.MSG_SC_HAVE_MASS_ASSIGN, this);
        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoint, false);
        AsyncImageDownload.Instance.ClearTextureCache();
    }

    private void NewsScrollviewAdaptive()
    {
        var sizeH = GameMain.deviceHeight - GameMain.designHeight;
    }

    private void OnDragStarted()
    {
        _BtnModifyDes.alpha = 0.3f;
    }

    private void OnDragFinished()
    {
        _BtnModifyDes.alpha = 1;
    }

    /// <summary>
    /// The grey button is the one ShowIsApply shows when the player's battle power is below the
    /// join limit, so tapping it only raises an alert.
    /// </summary>
    void OnClickApplyGrey(GameObject go)
    {
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES3"), 260);
    }

    public void RefreshApplyBtn(AllianceInfo info)
    {
    }

    /// <summary>
    /// Refreshes the header from a settings response after the alliance settings change. It also
    /// clears the declaration input and stores languageIndex for OnClickModifyLanguage. It reads
    /// _CurrentInfo.leader, so a prior ShowView must have set _CurrentInfo. The name uses "({0})
    /// {1}" with a space, while ShowAllianceInfo uses "({0}){1}": a short name "ABC" and name
    /// "Dragons" give "(ABC) Dragons" here and "(ABC)Dragons" there.
    /// </summary>
    public void ShowSettingInfo(AllianceSettingResponse info)
    {
        string allianceName = GameUtils.BytesToString(info.a_name);
        string shortName = GameUtils.BytesToString(info.a_short_name);

        string allianceStr = string.Format("({0}) {1}", shortName, allianceName);
        _InputModifyDes.value = string.Empty;
        _AllianceName.text = allianceStr;
        string leaderName = GameUtils.BytesToString(_CurrentInfo.leader.name);
        string desLstLng = GameUtils.BytesToString(info.declaration);
        // A decoded declaration of length zero is replaced by the localized default text.
        if (desLstLng.Length == 0)//default
        {
            desLstLng = LanguageManager.Instance.GetLanguage("ALLIANCE_DECLAR_DEFAULT");
        }
        _Description.text = string.Format("{0}", desLstLng);
        languageIndex = info.languageType;
        // Language type 0 shows the "all languages" text; any other value is looked up by id in
        // LanguageDatabase.
        if (info.languageType == 0)
        {
            _LabLanguageTitle.text = LanguageManager.Instance.GetLanguage("MainlyLanguage") + " : " + LanguageManager.Instance.GetLanguage("AllLanguage");
        }
        else
        {
            _LabLanguageTitle.text = LanguageManager.Instance.GetLanguage("MainlyLanguage") + " : " + DatabaseManager.LanguageDatabase.Getlanguagetype(info.languageType).name;
        }

        var isOpen = info.is_public_apply;
        if (isOpen)
        {
            _AllianceTypeValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_2");
        }
        else
        {
            _AllianceTypeValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_3");
        }
        _IsOpenCall = isOpen;
        _FlagIcon.spriteName = info.flag.ToString();
        int idx = DatabaseManager.AllianceDatabase.getFlagIdx(info.flag);
        var required = info.apply_power;
        _RequiredPower = required;
        // The label is the localized join-limit text, a colon and the apply power formatted by
        // MathUtil.SetDiamondNum.
        _JoinRequiredValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17") + ":" + MathUtil.SetDiamondNum(info.apply_power);
        Debuger.Log("Set my flag is " + info.flag);
    }

    public void ReceiveNewNews(AllianceNewsInfo onenew)
    {
    }

    /// <summary>
    /// Orders news newest first by time. For example, a.time 200 and b.time 100 return -1, so a
    /// comes before b; equal times return 0.
    /// </summary>
    private int compare(AllianceNewsInfo a, AllianceNewsInfo b)
    {
        if (a.time > b.time) return -1;
        if (a.time == b.time) return 0;
        return 1;
    }

    /// <summary>
    /// Builds a new list in two passes. The first pass takes pending join requests (new_type 1 and
    /// apply_res 0); the second takes everything else. Both keep the input order. The two
    /// conditions are exact complements, so each item appears once. For example, [A type 2, B type
    /// 1 res 0, C type 1 res 1] becomes [B, A, C]. Empty input gives an empty list.
    /// </summary>
    private List<AllianceNewsInfo> SortAllianceNewsInfos(IList<AllianceNewsInfo> news)
    {
        var tempList = new List<AllianceNewsInfo>();
        for (var i = 0; i < news.Count; i++)
        {
            if (news[i].apply_res == 0 &&
                news[i].new_type == 1)
                tempList.Add(news[i]);
        }
        for (var i = 0; i < news.Count; i++)
        {
            if (news[i].apply_res != 0 ||
                news[i].new_type != 1)
                tempList.Add(news[i]);
        }

        return tempList;
    }

    /// <summary>
    /// In apply mode it renders the passed info and records its open-join flag in AllianceDatabase.
    /// In own mode the passed info is ignored, and may be null as RecvMsg passes it, and
    /// MyAllianceData.info is used instead. If the player has no alliance data, the method returns
    /// with nothing changed.
    /// </summary>
    public void ShowView(bool isApply, AllianceInfo info)
    {
        if (isApply)
        {
            DatabaseManager.AllianceDatabase.SetIsOpen(info.is_public_apply);
        }
        else
        {
            if (DatabaseManager.AllianceDatabase.MyAllianceData == null)
            {
                return;
            }
            else
            {
                info = DatabaseManager.AllianceDatabase.MyAllianceData.info;
            }
        }

        // ShowIsApply runs first so the button visibility and _IsApply are set before the alliance
        // details are filled in.
        ShowIsApply(isApply, GameUtils.BytesToString(info.a_id), info.applied, info.apply_power);

        ShowAllianceInfo(info);

        if (!isApply)
            _MemberCurCount = info.member_info.Count;

        Debuger.Log("member count " + _MemberCount);

        // uidList is the same list as info.member_info, so List.Sort reorders the alliance's own
        // member list in place, including MyAllianceData's list in own mode. The comparer puts
        // higher power first and breaks ties by ascending uid. For example, (uid 9, 500), (uid 3,
        // 500) and (uid 5, 800) become 5, 3, 9.
        var uidList = info.member_info;

        //列表排序
        uidList.Sort((data1, data2) =>
        {
            if (data1.power == data2.power)
            {
                //ID
                return data1.uid.CompareTo(data2.uid);
            }
            else
            {
                return data2.power.CompareTo(data1.power);
            }
        });

        // Stored last, after sorting. The click handlers, ShowSettingInfo and the update message
        // all read this field.
        _CurrentInfo = info;
    }

    /// <summary>
    /// Fills the header: member count, name, language, leader, total power, declaration, flag, join
    /// limit and type. It also works out the player's rank, which decides whether the edit controls
    /// show. Reading the members is order-independent, so running before ShowView's sort does not
    /// change the result.
    /// </summary>
    private void ShowAllianceInfo(AllianceInfo info)
    {
        int memberCount = info.member_info.Count;
        // For example, 12 members with a limit of 50 shows "12/50".
        _MemberCount.text = string.Format("{0}/{1}", memberCount, ALLIANCE_LIMIT_MEMBER_COUNT);
        string a_name = GameUtils.BytesToString(info.a_name);
        string a_short_name = GameUtils.BytesToString(info.short_name);
        string allianceStr = string.Format("({0}){1}", a_short_name, a_name);
        _AllianceName.text = allianceStr;
        if (info.allianceLanguage == 0)
        {
            _LabLanguageTitle.text = LanguageManager.Instance.GetLanguage("MainlyLanguage") + " : " + LanguageManager.Instance.GetLanguage("AllLanguage");
        }
        else
        {
            _LabLanguageTitle.text = LanguageManager.Instance.GetLanguage("MainlyLanguage") + " : " + DatabaseManager.LanguageDatabase.Getlanguagetype(info.allianceLanguage).name;
        }

        string leaderName = GameUtils.BytesToString(info.leader.name);
        _LabLeadName.text = leaderName;

        // Total power is the int sum of all member powers. Members with 1200 and 800 give 2000,
        // which is formatted into the localized Battlepower template.
        int sumPower = 0;
        for (int loop = 0; loop < info.member_info.Count; loop++)
        {
            sumPower += info.member_info[loop].power;
        }

        _LabPowerValue.text = string.Format(LanguageManager.Instance.GetLanguage("Battlepower"), sumPower);

        // A null or empty decoded declaration falls back to the localized default text.
        if (string.IsNullOrEmpty(GameUtils.BytesToString(info.declaration)))
        {
            _Description.text = LanguageManager.Instance.GetLanguage("ALLIANCE_DECLAR_DEFAULT");
        }
        else
        {
            _Description.text = string.Format("{0}", GameUtils.BytesToString(info.declaration));
        }

        _FlagIcon.spriteName = info.flag.ToString();

        _JoinRequiredValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17") + ":" + MathUtil.SetDiamondNum(info.apply_power);
        var isOpen = info.is_public_apply;
        // An open alliance labels the button as an instant join and a closed one as an
        // application; OnClickApply sends an instant join or an application accordingly.
        if (isOpen)
        {
            _BtnApplyLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_6");
            _AllianceTypeValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_2");
        }
        else
        {
            _BtnApplyLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_7");
            _AllianceTypeValue.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_3");
        }
        var leader = info.leader;
        var viceLeader = info.vice_leader;
        _IsOpenCall = isOpen;
        _RequiredPower = info.apply_power;

        // The loop scans every member, and the last one whose uid equals the player's uid sets the
        // rank.
        foreach (var item in info.member_info)
        {
            if (item.uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                _MyPosition = (Dragon.eAllianceStatus)item.position;
            }
        }
        // Any rank other than Member shows the declaration input and the flag, language and
        // description edit controls. The edit button's height is set to 40 for such ranks and to
        // 160 otherwise.
        _InputModifyDes.gameObject.SetActive(_MyPosition != eAllianceStatus.Member);
        _BtnModifyDes.gameObject.SetActive(_MyPosition != eAllianceStatus.Member);
        _BtnModifyDes.height = _MyPosition != eAllianceStatus.Member ? 40 : 160;
        _BtnModifyFlag.SetActive(_MyPosition != eAllianceStatus.Member);
        _BtnModifyLanguage.SetActive(_MyPosition != eAllianceStatus.Member);
    }

    /// <summary>
    /// Decides which apply button shows. In apply mode it finds the alliance in SearchAllianceData
    /// by comparing id bytes and reads that entry's applied flag. If the player has already
    /// applied, both buttons hide and the label shows the applied text. Otherwise the active button
    /// shows when battle power is at least powerLimit, and the grey one when it is below: power
    /// 5000 against a limit of 6000 shows grey. Own mode hides both buttons.
    /// </summary>
    private void ShowIsApply(bool isApply, string aId, bool hadApply, int powerLimit)
    {
        bool hadApplyAnswer = false;
        if (isApply)
        {
            foreach (var item in DatabaseManager.AllianceDatabase.SearchAllianceData)
            {
                if (GameUtils.BytesEquals(item.a_id, GameUtils.StringToBytes(aId)))
                {
                    hadApplyAnswer = item.applied;
                    break;
                }
            }
        }

        if ((isApply && hadApplyAnswer))
        {
            _BtnApply.SetActive(false);
            _BtnApplyGrey.SetActive(false);
            _HadApplayLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_1");
        }
        else
        {
            if (isApply) //是申请
            {
                if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle) >= powerLimit)
                {
                    _BtnApply.SetActive(true);
                    _BtnApplyGrey.SetActive(false);
                }
                else
                {
                    _BtnApply.SetActive(false);
                    _BtnApplyGrey.SetActive(true);
                }
            }
            else
            {
                _BtnApply.SetActive(false);
                _BtnApplyGrey.SetActive(false);
            }
            _HadApplayLab.text = string.Empty;
        }
        if (!isApply)
        {
            _HadApplayLab.text = string.Empty;
        }
        // The bottom button group and the my-alliance background appear only for the player's own
        // alliance, and news is requested only in that mode.
        _Btns.SetActive(!isApply);
        _IsApply = isApply;
        if (!isApply)
        {
            Client.Instance.ClientSender.RequestAllianceNews();
        }
        // The limit and the id string are kept in fields for later use.
        _ApplyBattleLimit = powerLimit;
        _ApplyAid = aId;

        _MyAllianceBg.SetActive(!isApply);
        Adaptive();
    }

    /// <summary>
    /// Writes the localized text that does not depend on the shown alliance. The grey button's
    /// label is taken from its child at index 1, so the order of that button's children matters.
    /// </summary>
    private void InitText()
    {
        //Title
        _TitleLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        _BtnApplyGrey.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_7");
        _LabMemberTitle.text = LanguageManager.Instance.GetLanguage("ALLIANCE_PEOPLE_COUNT") + " : ";
        _JoinRequiredLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17");
        _AllianceTypeLab.text = LanguageManager.Instance.GetLanguage("TYPE");
        _LabLeadTitle.text = LanguageManager.Instance.GetLanguage("LEADER") + " : ";
        _labMember.text = LanguageManager.Instance.GetLanguage("AllianceMember");
        _labGift.text = LanguageManager.Instance.GetLanguage("AllianceGift");
        _labShop.text = LanguageManager.Instance.GetLanguage("AllianceShop");
        _labManage.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MANAGE");
        _LabWeal.text = LanguageManager.Instance.GetLanguage("AllianceWeal");
        _labMass.text = LanguageManager.Instance.GetLanguage("Mass");
        _labReinforce.text = LanguageManager.Instance.GetLanguage("Reinforce");
    }

    /// <summary>
    /// Shows the bottom button group by default; ShowIsApply later hides it in apply mode.
    /// </summary>
    private void Init()
    {
        var sh = false;
        _Btns.SetActive(!sh);
    }

    #region Callback

    /// <summary>
    /// Sends only when the text has at least one non-whitespace character, so "   " sends nothing.
    /// ShowSettingInfo clears the input once the new settings come back.
    /// </summary>
    private void OnSubmitInput()
    {
        if (_InputModifyDes.value.Trim().Length > 0 && !string.IsNullOrEmpty(_InputModifyDes.value))
        {
            Client.Instance.ClientSender.AllianceModifyDeclaration(_InputModifyDes.value);
        }
    }

    /// <summary>
    /// characterLimit is compared with the byte length from GameUtils.StringToBytes, not the
    /// character count. A limit of 0 or less turns the check off. Over the limit, one character at
    /// a time is cut from the end until the bytes fit. With a limit of 10 and a 12-byte text whose
    /// last character takes 3 bytes, one cut leaves 9 bytes.
    /// </summary>
    private void OnChangeInput()
    {
        string tempStr = _InputModifyDes.value;
        if (_InputModifyDes.characterLimit > 0 && GameUtils.StringToBytes(tempStr).Length > _InputModifyDes.characterLimit)
        {
            do
            {
                tempStr = tempStr.Substring(0, tempStr.Length - 1);
            } while (GameUtils.StringToBytes(tempStr).Length > _InputModifyDes.characterLimit);
            _InputModifyDes.value = tempStr;
        }
    }

    //联盟福利
    private void OnClickWeal(GameObject go)
    {
        // The weal, shop and gift handlers only send requests and open no view themselves. The
        // weal handler sets isOpenWealView on AllianceDatabase before it sends.
        DatabaseManager.AllianceDatabase.isOpenWealView = true;
        Client.Instance.ClientSender.RequestAllianceWeal();
    }

    //联盟商店
    private void OnClickShop(GameObject go)
    {
        Client.Instance.ClientSender.SendAllianceShopInfo();
    }

    //联盟邮箱
    private void OnClickMail(GameObject go)
    {
        // Passes the current alliance and true to the member view, so _CurrentInfo must already be
        // set by ShowView.
        UIManager.Instance.ShowView("AllianceMemberView", _CurrentInfo, true);
    }

    //联盟礼物
    private void OnClickGift(GameObject go)
    {
        Client.Instance.ClientSender.AllianceBoxInfoReq();
    }

    //联盟管理
    private void OnClickManage(GameObject go)
    {
        // Swaps this view for the manage view. The notification then sends the player's position
        // together with the open flag, power limit and member count cached by the last render.
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
        UIManager.Instance.HideView<AllianceView>("AllianceView");
        int position = DatabaseManager.AllianceDatabase.getMyAlliancePosition();
        UIManager.Instance.SendNotification("Show_Alliance_Set", position, _IsOpenCall, _RequiredPower, _MemberCurCount);
    }

    //申请按钮
    private void OnClickApply(GameObject go)
    {
        Debuger.Log("Apply");
        // A full alliance stops the join. With 50 members and a limit of 50, the dialog shows and
        // nothing is sent.
        if (_CurrentInfo.member_info.Count >= ALLIANCE_LIMIT_MEMBER_COUNT)
        {
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED"), LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES4"),
                 LanguageManager.Instance.GetLanguage("OK"), null, true);
            return;
        }
        // For a closed alliance an application is sent instead of an instant join.
        if (_IsOpenCall)
        {
            //自动加入
            Client.Instance.ClientSender.JoinAlliance(GameUtils.BytesToString(_CurrentInfo.a_id), string.Empty, true);
        }
        else
        {
            Client.Instance.ClientSender.JoinAlliance(GameUtils.BytesToString(_CurrentInfo.a_id), string.Empty, false);
        }
    }

    //退出联盟按钮
    private void OnClickReturn(GameObject go)
    {
        // An applicant goes back to the join list. Otherwise the target is the cross-server view,
        // or the main UI, which first requests map data when the state machine is in the jointSvr
        // state.
        UIManager.Instance.HideView<AllianceView>("AllianceView");
        if (_IsApply)
        {
            UIManager.Instance.ShowView<JoinAllianceView>("JoinAllianceView");
        }
        else
        {
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                UIManager.Instance.ShowView("CrossServerView");
            }
            else
            {
                if (GameMain.instance.fsm.State == (int)GameState.jointSvr)
                {
                    DatabaseManager.MapDatabase.ReqMapData();
                }
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
            }
        }
    }

    //修改标志
    private void OnClickModifyFlag(GameObject go)
    {
        // The flag view is shown first, and then the Show_Alliance_Set-style notification
        // Show_Alliance_Flag is sent to it.
        UIManager.Instance.ShowView<AllianceModifyFlagView>("AllianceModifyFlagView");
        UIManager.Instance.SendNotification("Show_Alliance_Flag");
    }

    //修改语种
    private void OnClickModifyLanguage(GameObject go)
    {
        // Opens the language view with the index saved by the last ShowSettingInfo, or 0 if that
        // has not run yet.
        UIManager.Instance.ShowView("AllianceLanguageView", languageIndex);
    }

    //修改宣言
    private void OnClickModifyDes(GameObject go)
    {
    }

    private void OnClickMass(GameObject go)
    {
        UIManager.Instance.ShowView("MassInfoView");
    }

    private void OnClickReinforce(GameObject go)
    {
        UIManager.Instance.ShowView("ReinforceInfoView");
    }
    #endregion

    protected override void Adaptive()
    {
        base.Adaptive();
    }

    /// <summary>
    /// Holds three entries, filled in Start at indexes 0 to 2 and toggled as a group in Enable and
    /// Dormancy.
    /// </summary>
    TrackPoint[] trackPoint = new TrackPoint[3];
    Dragon.Position _selectMemberPos = null;
    /// <summary>
    /// Set back to 0 each time the view is enabled.
    /// </summary>
    private int _MoveChangeIdx = 0;
    string _ApplyAid = string.Empty;
    Dictionary<string, bool> _HadApplyDic = new Dictionary<string, bool>();
    private GameObject _BtnApplyGrey;
    string _SelectedMemberName = string.Empty;
    private int _timerCode;
    /// <summary>
    /// Written by ShowSettingInfo and passed to the language view.
    /// </summary>
    private int languageIndex = 0;
    private UISpriteAnimation _FlagAni;
    private GameObject _BtnWeal;
    private UILabel _LabWeal;
    private int _limitIndex;
    private UILabel _TestLabel;
    private UISprite _bgJoin;
    /// <summary>
    /// Handles the six subscribed codes. An alliance info result hides this view and shows the main
    /// UI. An update finds the shown alliance in SearchAllianceData by its name bytes and
    /// re-renders it in the current mode; with no match the view stays as it is. News passes
    /// data[0] to ReceiveNewNews and sets the AllianceApply track point again from its current
    /// value with 0 as the last argument. MESSAGE_MOVING_CHANGED does nothing here.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MessageCode.MSG_SC_GET_ALLIANCE_INFO_RESULT:
                Hiding();
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
                break;
            case MessageCode.MSG_SC_UPDATE_ALLIANCE_INFO:
                foreach (var item in DatabaseManager.AllianceDatabase.SearchAllianceData)
                {
                    if (GameUtils.BytesEquals(item.a_name, _CurrentInfo.a_name))
                    {
                        _CurrentInfo = item;
                        ShowView(_IsApply, _CurrentInfo);
                        break;
                    }
                }
                break;
            case MessageCode.MSG_SC_ALLIANCE_NEWS_INFO:
                ReceiveNewNews((AllianceNewsInfo)data[0]);
                DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceApply, DatabaseManager.TrackPointDatabase.GetPoint(ePointType.AllianceApply), 0);
                break;
            // Marks each of the player's alliance members as under attack when their uid is in the
            // alliance defender list, then re-renders the own alliance from MyAllianceData.
            case MessageCode.MSG_SC_HAVE_ATTACK_WAR_URGENCE:

                var aInfo = DatabaseManager.AllianceDatabase.MyAllianceData;
                foreach (var item in aInfo.info.member_info)
                {
                    item.under_atk = HasWarInfo(item.uid);
                }

                ShowView(false, null);
                break;
            case MessageCode.MSG_SC_HAVE_MASS_ASSIGN:
                // data[0] and data[1] are unboxed as int, so any other boxed type throws
                // InvalidCastException.
                SetSituationStatus((int)data[0], (int)data[1]);
                break;
            case MessageCode.MESSAGE_MOVING_CHANGED:
                break;
        }
    }

    /// <summary>
    /// A badge is visible only for a count above zero, but its label is written in every case. A
    /// count of 0 hides the badge, which still holds "0".
    /// </summary>
    void SetSituationStatus(int assembledNum, int reinforceNum)
    {
        _massPoint.SetActive(assembledNum > 0);
        _massPointlab.text = assembledNum.ToString();
        _reinforcePoint.SetActive(reinforceNum > 0);
        _reinforcePointlab.text = reinforceNum.ToString();
    }

    /// <summary>
    /// A linear scan of the defender list. It is called once per member, so the work grows with
    /// members times defenders.
    /// </summary>
    bool HasWarInfo(long uid)
    {
        var list = DatabaseManager.MilitaryDatabase.GetAllianceDefencerList();
        foreach (var item in list)
        {
            if (item.uid == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds AllianceDatabase.ApplyList from scratch with every type-1 news item, whatever its
    /// apply_res. An empty news list leaves ApplyList empty.
    /// </summary>
    public void ReceiveNews(List<AllianceNewsInfo> news)
    {
        DatabaseManager.AllianceDatabase.ApplyList.Clear();
        for (int i = 0; i < news.Count; i++)
        {
            if (news[i].new_type == 1)
            {                
                DatabaseManager.AllianceDatabase.ApplyList.Add(news[i]);                
            }
        }
    }

    /// <summary>
    /// Works out a news row's height by writing its text into the hidden _TestLabel and reading
    /// back the label's height. A pending request shown to someone whose rank is not Member gets a
    /// fixed 170, for the accept and reject buttons. Any other row gets the label height plus 45.
    /// Both lose 15 when the time is not shown. For example, a label height of 60 without time
    /// gives 60 + 45 - 15 = 90. An unknown new_type leaves the text empty.
    /// </summary>
    private float CalculateNewItemHeight(AllianceNewsInfo info, bool isShowTime)
    {
        Dragon.eAllianceStatus allianceStatus = (Dragon.eAllianceStatus)DatabaseManager.AllianceDatabase.getMyAlliancePosition();
        bool isLeader = !(allianceStatus == Dragon.eAllianceStatus.Member);
        int newsType = info.new_type;
        bool newsTypeIs1 = newsType == 1;
        bool isShowAllianceApplyOptionButton = (info.apply_res == 0 && isLeader && newsTypeIs1);
        bool isShowBattleRet = info.battle_res;
        var str = string.Empty;
        switch (newsType)
        {
            case 1:
                //申请消息 str="xx申请加入我们联盟/对方同意/拒绝了你们的申请"
                if (info.apply_res == 0)
                {
                    str += string.Format("{0} {1}", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG1"));
                }
                else
                {
                    // For an answered request, apply_res 1 picks the ALLIANCE_NEWS_MSG2 text and
                    // any other value picks ALLIANCE_NEWS_MSG3.
                    string tempStr = info.apply_res == 1 ? LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG2") : LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG3");
                    str += string.Format("{0}{1}{2}{3}", GameUtils.BytesToString(info.b_name), tempStr, GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG4"));
                }
                break;
            case 2:
                str += string.Format("{0} {1},", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG5")) +
                    string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_ADD"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                break;
            case 3:
                str += string.Format("{0} {1},", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG6")) +
                    string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_REDUCE"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                break;
            case 4:
                str += string.Format("{0} {1} {2} {3}", GameUtils.BytesToString(info.a_name), LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG7"),
                            GameUtils.BytesToString(info.b_name), info.battle_res ? LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG9") : LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG8"));
                break;
            case 5:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG10"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                break;
            case 6:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG11"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                break;
            case 7:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG12"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name))
                    + "," + string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_REDUCE"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                break;
            case 8:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG13"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                break;
            case 9:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG14"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                break;
            case 10:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG15"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.b_name));
                break;
            case 11:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG16"), GameUtils.BytesToString(info.a_name))
                     + "," + string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HONOR_ADD"), LanguageManager.Instance.GetParameter("JoinAllianceHonor"));
                break;
            case 12:
                str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_REPLACE_LEADER_SUC"), GameUtils.BytesToString(info.a_name));
                break;
            // Battle news picks one of four templates from battle_res and btype. Only the INFO1
            // and INFO4 templates receive the honor value as an extra argument.
            case 13:
                if (isShowBattleRet)
                {
                    if (info.btype == 0)
                    {
                        str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO1"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name), info.x, info.y, info.honor);
                    }
                    else
                    {
                        str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO2"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name), info.x, info.y);
                    }
                }
                else
                {
                    if (info.btype == 0)
                    {
                        str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO3"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name), info.x, info.y);
                    }
                    else
                    {
                        str += string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_BATTLE_INFO4"), GameUtils.BytesToString(info.a_name), GameUtils.BytesToString(info.shortname), GameUtils.BytesToString(info.b_name), info.x, info.y, info.honor);
                    }
                }
                break;

        }

        _TestLabel.text = str;
        int height2;
        if (isShowTime)
            height2 = 0;
        else
            height2 = 15;

        // The fixed 170 ignores the measured label height, so long text in a row with buttons does
        // not make the row taller.
        if (isShowAllianceApplyOptionButton == true)
            return 170 - height2;
        else
            return _TestLabel.height + 45 - height2;
    }

    /// <summary>
    /// Only in apply mode with show set to true does it raise the dialog and return; every other
    /// case does nothing.
    /// </summary>
    void ShowNews(bool show)
    {
        if (_IsApply && show)
        {
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_4"), LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_5"),
             LanguageManager.Instance.GetLanguage("OK"), null, true);
            return;
        }
    }
}

/*
 * Drives the six-day activity screen: a paged personal reward panel on the left, a paged alliance
 * reward panel on the right, a ranking list, a countdown and a context button. Enable takes the
 * activity id, data and info response, builds the award id lists, starts a countdown timer, then
 * renders everything; RecvMsg redraws when the info or reward messages arrive. taskIndex and
 * rewardIndex hold the current page of each panel and are shared by the add/cut buttons, the item
 * click handlers and the hint-finger logic. Dormancy undoes the subscriptions, timer, fingers and
 * pooled rows that Enable and SetRank create.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

[UI(Layer = UILayer.Secondary)]
public class SixDayView : View, IMessage
{
    /// <summary>
    /// Handle of the countdown timer; -1 means none is registered, which TimerBegin checks before
    /// adding one and Dormancy restores.
    /// </summary>
    int TimeCode = -1;
    private UILabel _mTitleLabel;
    private UILabel _mTimeLabel;
    private UILabel _mLeftRewardNameLabel;
    private UILabel _mRightRewardNameLabel;
    private UILabel _mLeftTastNameLabel;
    private UILabel _mRightTastNameLabel;
    private UILabel _mGotoMapLabel;
    private UILabel _mRewardRankLabel;
    private UILabel _mLookRankLabel;
    private UILabel _mAlliancehonorLabel;
    private UIGrid _uiGrid;
    private GameObject Btn_Help;
    private GameObject Btn_GoToMap;
    private GameObject Btn_LeftAdd;
    private GameObject Btn_LeftCut;
    private GameObject Btn_RightAdd;
    private GameObject Btn_RightCut;
    private GameObject Btn_LookRank;
    private GameObject leftGameObjet;
    private GameObject rightGameObjet;
    private GameObject Btn_Back;
    private PropItem leftProp;
    private PropItem rightProp;
    private int id;
    private SixdayData sixdayData;
    private GameObject Drawed1;
    private GameObject Drawed2;
    private GameObject _openActivityBtn;
    private UILabel _openactivityLabel;
    private int activityTime;
    /// <summary>
    /// Target index values copied from the data's user and alliance targets by SetConfig;
    /// SetAddOrCut and SetRewardAddOrCut compare the page indices against their first and last
    /// entries.
    /// </summary>
    private List<int> otherTaskidList = new List<int>();
    private List<int> otherRewardidList = new List<int>();
    /// <summary>
    /// Current page of the left and right panels; Enable seeds them from the database's leftIndex
    /// and rightIndex.
    /// </summary>
    private int taskIndex;
    private int rewardIndex;
    private int itemid;
    private int _itemid;
    private int _type;
    private int count;
    private int type;
    private int _count;
    private int scorecondition;
    private int _level;
    private List<SixDayItem> itemlist = new List<SixDayItem>();
    private GameObject Spr_timepic;
    /// <summary>
    /// own_list and score_list receive the award entry of the shown reward; own_Index and
    /// score_Index hold the award config ids from the activity config, one per page, and bound the
    /// paging clamps.
    /// </summary>
    private List<int> own_list = new List<int>();
    private List<int> score_list = new List<int>();
    private List<int> own_Index = new List<int>();
    private List<int> score_Index = new List<int>();
    private ActivityNewConfig cfg;
    private Dragon.ActivityInfoRes info;
    private bool isrequest = false;

    /// <summary>
    /// Caches every label, button and panel under Center, hides both claimed overlays and the
    /// context button, wraps the two prop slots, and wires all click handlers.
    /// </summary>
    void Init()
    {
        _mTitleLabel = GetChild("Center/Spr_Title1/Label").GetComponent<UILabel>();
        _mTimeLabel = GetChild("Center/Lab_time").GetComponent<UILabel>();
        _mLeftRewardNameLabel = GetChild("Center/spr_left/Lab_RewardName").GetComponent<UILabel>();
        _mRightRewardNameLabel = GetChild("Center/spr_right/Lab_RewardName").GetComponent<UILabel>();
        _mLeftTastNameLabel = GetChild("Center/spr_left/Lab_taskName").GetComponent<UILabel>();
        _mRightTastNameLabel = GetChild("Center/spr_right/Lab_taskName").GetComponent<UILabel>();
        _mGotoMapLabel = GetChild("Center/Btn_gotoMap/Label").GetComponent<UILabel>();
        _mRewardRankLabel = GetChild("Center/Spr_Title2/Lab_reward").GetComponent<UILabel>();
        _mLookRankLabel = GetChild("Center/Spr_Title2/Lab_look").GetComponent<UILabel>();
        _mAlliancehonorLabel = GetChild("Center/Spr_Title2/Lab_honor").GetComponent<UILabel>();
        _uiGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        Btn_Help = GetChild("Center/Btn_Help").gameObject;
        Btn_GoToMap = GetChild("Center/Btn_gotoMap").gameObject;
        Btn_LeftAdd = GetChild("Center/spr_left/Btn_Add").gameObject;
        Btn_LeftCut = GetChild("Center/spr_left/Btn_Cut").gameObject;
        Btn_RightAdd = GetChild("Center/spr_right/Btn_Add").gameObject;
        Btn_RightCut = GetChild("Center/spr_right/Btn_Cut").gameObject;
        Btn_LookRank = GetChild("Center/Spr_Title2/Lab_look").gameObject;
        leftGameObjet = GetChild("Center/spr_left/PropItem").gameObject;
        rightGameObjet = GetChild("Center/spr_right/PropItem").gameObject;
        Drawed1 = GetChild("Center/spr_left/Drawed").gameObject;
        Drawed2 = GetChild("Center/spr_right/Drawed").gameObject;
        Drawed1.SetActive(false);
        Drawed2.SetActive(false);
        Btn_Back = GetChild("Center/Btn_Back").gameObject;

        _openActivityBtn = GetChild("Center/Btn_Open").gameObject;
        Spr_timepic = GetChild("Center/Lab_time/Spr_timepic").gameObject;

        _openactivityLabel = GetChild("Center/Btn_Open/Label").GetComponent<UILabel>();
        _openActivityBtn.SetActive(false);

        leftProp = new PropItem(leftGameObjet);
        rightProp = new PropItem(rightGameObjet);

        UIEventListener.Get(Btn_Help).onClick = HelpOnClick;
        UIEventListener.Get(Btn_GoToMap).onClick = GotoMapOnClick;
        UIEventListener.Get(Btn_LeftAdd).onClick = KillAddOnClick;
        UIEventListener.Get(Btn_LeftCut).onClick = KillCutOnClick;
        UIEventListener.Get(Btn_RightAdd).onClick = HonorAddOnClick;
        UIEventListener.Get(Btn_RightCut).onClick = HonorCutOnClick;
        UIEventListener.Get(Btn_LookRank).onClick = LookRankOnClick;
        UIEventListener.Get(Btn_Back).onClick = BackOnClick;
        UIEventListener.Get(_openActivityBtn).onClick = OpenActivityBtnCallback;
    }

    protected override void Start()
    {
        Init();

        // The timer icon sits to the left of the time label for the CN country name and to the
        // right otherwise.
        if (DatabaseManager.RechargeDatabase.GetCountryName() == "CN")
        {
            Spr_timepic.transform.localPosition = new Vector3(-102, -3, 0);

        }
        else
        {
            Spr_timepic.transform.localPosition = new Vector3(120, -3, 0);
        }
        SetLanguage();
    }

    /// <summary>
    /// The order matters: SetOnClickIndex fills the award id lists and ShowInfo, through SetConfig,
    /// fills the target lists before the page methods index into them. Without data, the previous
    /// id, data and config are reused.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.MSG_SIXDAY_INFO, this);
        Message.instance.Add(MessageID.MSG_SIXDAY_INFO, this);
        Message.instance.Add(MessageID.MSG_SIXDAY_REWARD, this);


        // The hand flag is set while this view is open and cleared again in Dormancy.
        TaskSkipLogic.Instance.IsCloseHand = true;
        taskIndex = DatabaseManager.SixdayDatabase.leftIndex;
        rewardIndex = DatabaseManager.SixdayDatabase.rightIndex;
        // A non-empty payload must hold three items: the activity id as int, the SixdayData and
        // the ActivityInfoRes.
        if (data.Length > 0)
        {
            id = (int)data[0];
            sixdayData = (SixdayData)data[1];
            info = (Dragon.ActivityInfoRes)data[2];
            cfg = sixdayData.activityNewConfig;
        }
        SetOnClickIndex();
        TimerBegin();
        ShowInfo();
        SetAddOrCut();
        SetRewardAddOrCut();
        ShowTaskInfo(taskIndex);
        ShowRewardInfo(rewardIndex);
        SetLeftMesk(taskIndex);
        SetRightMesk(rewardIndex);
    }

    /// <summary>
    /// Colours the context button: blue with no alliance; with an alliance, blue with an open
    /// prompt before start, and grey with an ended or running message otherwise.
    /// </summary>
    private void Setinfo()
    {
        SixdayDatabase database = DatabaseManager.SixdayDatabase;
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            _openActivityBtn.GetComponent<UISprite>().spriteName = "Btn_blue";
        }
        else
        {
            if (!database.isOpen && !database.isOver)
            {
                _openactivityLabel.text = LanguageManager.Instance.GetLanguage("TheActivityOpen");
                _openActivityBtn.GetComponent<UISprite>().spriteName = "Btn_blue";
            }
            else if (database.isOver)
            {
                _openactivityLabel.text = LanguageManager.Instance.GetLanguage("TheActivityOpeningTip2");
                _openActivityBtn.GetComponent<UISprite>().spriteName = "Btn_gray";
            }
            else
            {
                _openactivityLabel.text = LanguageManager.Instance.GetLanguage("TheActivityOpeningTip");
                _openActivityBtn.GetComponent<UISprite>().spriteName = "Btn_gray";
            }
        }
    }

    /// <summary>
    /// SetConfig runs first so the target lists match the current data. The missing-alliance case
    /// takes priority over openCondition; condition 3 shows the map button instead of the context
    /// button, and other values leave both buttons unchanged.
    /// </summary>
    void ShowView()
    {
        SetConfig();
        if (cfg.rankingType == 1)
        {
            _mAlliancehonorLabel.text = string.Format(LanguageManager.Instance.GetLanguage("MyScore"), sixdayData.score);
        }
        else
        {
            _mAlliancehonorLabel.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceScoreTitle1"), sixdayData.score);
        }
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage(sixdayData.activityNewConfig.name + "");
        if (cfg.isAlliance == 1 && string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            _openActivityBtn.SetActive(true);
            Btn_GoToMap.SetActive(false);

            _openactivityLabel.text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");
        }
        else if (cfg.openCondition == 2)
        {//开启活动
            _openActivityBtn.SetActive(true);
            Btn_GoToMap.SetActive(false);
        }
        else if (cfg.openCondition == 3)
        {
            _openActivityBtn.SetActive(false);
            Btn_GoToMap.SetActive(true);
        }
        else if (cfg.openCondition == 4)
        {
            _openActivityBtn.SetActive(true);
            Btn_GoToMap.SetActive(false);
            _openactivityLabel.text = LanguageManager.Instance.GetLanguage("GOTO");
        }
        else if (cfg.openCondition == 5)
        {
            _openActivityBtn.SetActive(true);
            Btn_GoToMap.SetActive(false);
            _openactivityLabel.text = LanguageManager.Instance.GetLanguage("BtnEnterAllianceWeal");
        }
    }

    /// <summary>
    /// Rebuilds both target lists from scratch, so repeated info messages do not append duplicates;
    /// empty target lists leave them empty.
    /// </summary>
    private void SetConfig()
    {
        otherTaskidList.Clear();
        otherRewardidList.Clear();

        int UserCount = sixdayData.usertarget.Count();
        if (UserCount > 0)
        {
            for (int i = 0; i < UserCount; i++)
            {
                otherTaskidList.Add(sixdayData.usertarget[i].index);
            }
        }

        int AllianceCount = sixdayData.alliancetarget.Count;
        if (AllianceCount > 0)
        {
            for (int i = 0; i < AllianceCount; i++)
            {
                otherRewardidList.Add(sixdayData.alliancetarget[i].index);
            }
        }
    }

    /// <summary>
    /// Takes a page position: stores that target's index value in taskIndex, looks up the award
    /// config from own_Index at the same position, and reads the entry under key "1", which must
    /// have at least three elements, to fill the left prop slot. The required score comes from
    /// cfg.individualTarget at that position and is shown against info.selfscore.
    /// </summary>
    void ShowTaskInfo(int index)
    {
        taskIndex = otherTaskidList[index];
        AwardConfig _awardConfig = DatabaseManager.SixdayDatabase.GetAwardConfig(own_Index[index]);
        _awardConfig.awardItem.TryGetValue("1", out own_list);
        leftProp.SetItem(own_list[1], own_list[2], own_list[0], OnClickItemLeft);
        _level = cfg.individualTarget[index];
        _mLeftTastNameLabel.text = string.Format(LanguageManager.Instance.GetLanguage("NeedMyScore"), MathUtil.ResourceCountConversion(info.selfscore),
            MathUtil.ResourceCountConversion(_level));
    }

    /// <summary>
    /// Same as ShowTaskInfo for the right panel, using score_Index, cfg.allianceTarget and
    /// info.alliscore.
    /// </summary>
    void ShowRewardInfo(int index)
    {
        rewardIndex = otherRewardidList[index];
        AwardConfig _awardConfig = DatabaseManager.SixdayDatabase.GetAwardConfig(score_Index[index]);
        _awardConfig.awardItem.TryGetValue("1", out score_list);
        rightProp.SetItem(score_list[1], score_list[2], score_list[0], OnClickItem);
        scorecondition = cfg.allianceTarget[index];
        _mRightTastNameLabel.text = string.Format(LanguageManager.Instance.GetLanguage("NeedAllianceScore"), MathUtil.ResourceCountConversion(info.alliscore),
            MathUtil.ResourceCountConversion(scorecondition));
    }

    /// <summary>
    /// Acts as a claim only when taskIndex is in the database's unreceived list; otherwise it just
    /// pages forward. A completed, unclaimed target sends the receive request and an info request,
    /// then moves to the next page or marks the panel claimed on the last one. Receive status 2
    /// shows one alert; anything else shows the target detail with the required score.
    /// </summary>
    void OnClickItemLeft(PropItem obj)
    {
        if (DatabaseManager.SixdayDatabase.noReceiveList.Contains(taskIndex))
        {
            if (sixdayData.usertarget[taskIndex].completestatus == 1 &&
                sixdayData.usertarget[taskIndex].receivestatus == 0)
            {
                Client.Instance.ClientSender.ActivityReceiveRewardReq(id, 1, sixdayData.usertarget[taskIndex].index);

                Client.Instance.ClientSender.ActivityInfoReq(id);
                DatabaseManager.SixdayDatabase.SetTaskState();
                // Example: with 4 award ids, pages 0 to 2 advance; page 3 is the last, so the
                // claimed overlay is shown instead.
                if (taskIndex < own_Index.Count - 1)
                {
                    KillAddOnClick(Btn_LeftAdd);
                }
                else
                {
                    SetCompleted(true);//屏蔽手指
                }

            }
            else if (sixdayData.usertarget[taskIndex].completestatus == 1 && sixdayData.usertarget[taskIndex].receivestatus == 2)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("2208005"), 260);
            }
            else
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage(cfg.targetDetail), _level), 260);
            }
        }
        else
        {
            KillAddOnClick(Btn_LeftAdd);
        }
    }

    /// <summary>
    /// Alliance counterpart of OnClickItemLeft, driven by rewardIndex and the unreceived reward
    /// list.
    /// </summary>
    void OnClickItem(PropItem item)
    {
        if (DatabaseManager.SixdayDatabase.noReceiveRewardList.Contains(rewardIndex))
        {
            if (sixdayData.alliancetarget[rewardIndex].completestatus == 1 && sixdayData.alliancetarget[rewardIndex].receivestatus == 0)
            {
                Client.Instance.ClientSender.ActivityReceiveRewardReq(id, 2, sixdayData.alliancetarget[rewardIndex].index);

                Client.Instance.ClientSender.ActivityInfoReq(id);
                DatabaseManager.SixdayDatabase.SetTaskState();
                if (rewardIndex < score_Index.Count - 1)
                {
                    HonorAddOnClick(Btn_RightAdd);
                }
                else
                {
                    SetCompleted(false);
                }

            }
            else if (sixdayData.alliancetarget[rewardIndex].completestatus == 1 && sixdayData.alliancetarget[rewardIndex].receivestatus == 2)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("2208004"), 260);
            }
            else
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage(cfg.allianceTargetDetail), scorecondition), 260);
            }
        }
        else
        {
            HonorAddOnClick(Btn_RightAdd);
        }

    }

    /// <summary>
    /// Shows the claimed overlay for one side and removes that side's hint finger; finger slot 0 is
    /// the left panel, 1 the right.
    /// </summary>
    void SetCompleted(bool isLeft)
    {
        if (isLeft)
        {
            Drawed1.SetActive(true);
            GuideManager.instance.RemoveFinger(0);
        }
        else
        {
            Drawed2.SetActive(true);
            GuideManager.instance.RemoveFinger(1);
        }
    }

    /// <summary>
    /// Receive status 1 shows the overlay and drops the finger; 0 hides it and adds a finger on the
    /// left prop. The final check removes the finger again when the target is not yet complete, so
    /// a finger stays only for a complete, unclaimed target; other statuses leave the overlay as it
    /// was.
    /// </summary>
    void SetLeftMesk(int index)
    {

        if (sixdayData.usertarget[index].receivestatus == 1)
        {
            Drawed1.SetActive(true);
            GuideManager.instance.RemoveFinger(0);
        }
        else if (sixdayData.usertarget[index].receivestatus == 0)
        {
            Drawed1.SetActive(false);
            GuideManager.instance.AddFinger(leftProp.transform, false, DirectionType.LD, 0.4f, 20,0);
        }

        if (sixdayData.usertarget[index].completestatus == 0 && sixdayData.usertarget[index].receivestatus == 0)
        {
            Drawed1.SetActive(false);
            GuideManager.instance.RemoveFinger(0);
        }

    }

    void CloseFingers()
    {
        GuideManager.instance.RemoveFinger(0);
        GuideManager.instance.RemoveFinger(1);
    }

    /// <summary>
    /// Right-panel counterpart of SetLeftMesk, using finger slot 1.
    /// </summary>
    void SetRightMesk(int index)
    {
        if (sixdayData.alliancetarget[index].receivestatus == 1)
        {
            Drawed2.SetActive(true);
            GuideManager.instance.RemoveFinger(1);
        }
        else if (sixdayData.alliancetarget[index].receivestatus == 0)
        {
            Drawed2.SetActive(false);
            GuideManager.instance.AddFinger(rightProp.transform, false, DirectionType.LD, 0.4f, 20,1);
        }

        if (sixdayData.alliancetarget[index].completestatus == 0 && sixdayData.alliancetarget[index].receivestatus == 0)
        {
            Drawed2.SetActive(false);
            GuideManager.instance.RemoveFinger(1);
        }

    }

    /// <summary>
    /// Hides the cut button on the first page and the add button on the last, by comparing
    /// taskIndex with the first and last target index. Example: with targets [1, 2, 3] and
    /// taskIndex 2 both buttons show. With an empty list nothing changes.
    /// </summary>
    void SetAddOrCut()
    {
        if (otherTaskidList.Count > 0)
        {
            if (otherTaskidList[0] == taskIndex)
            {
                Btn_LeftCut.SetActive(false);
                Btn_LeftAdd.SetActive(true);
            }
            else if (otherTaskidList[otherTaskidList.Count - 1] == taskIndex)
            {
                Btn_LeftAdd.SetActive(false);
                Btn_LeftCut.SetActive(true);
            }
            else
            {
                Btn_LeftAdd.SetActive(true);
                Btn_LeftCut.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Right-panel counterpart of SetAddOrCut, using rewardIndex and the alliance target list.
    /// </summary>
    void SetRewardAddOrCut()
    {
        if (otherRewardidList.Count > 0)
        {
            if (otherRewardidList[0] == rewardIndex)
            {
                Btn_RightCut.SetActive(false);
                Btn_RightAdd.SetActive(true);
            }
            else if (otherRewardidList[otherRewardidList.Count - 1] == rewardIndex)
            {
                Btn_RightAdd.SetActive(false);
                Btn_RightCut.SetActive(true);
            }
            else
            {
                Btn_RightAdd.SetActive(true);
                Btn_RightCut.SetActive(true);
            }

        }
    }

    void SetLanguage()
    {
        _mLeftRewardNameLabel.text = LanguageManager.Instance.GetLanguage("MyScoreReward");
        _mGotoMapLabel.text = LanguageManager.Instance.GetLanguage("GotoMap");
        _mLookRankLabel.text = "[u]" + LanguageManager.Instance.GetLanguage("SixDayLookreward") + "[-]";
    }

    void HelpOnClick(GameObject go)
    {
        // Help text stores line breaks as <br>, which are turned into newlines before
        // SixDayHelpView shows them.
        string msg = LanguageManager.Instance.GetLanguage(cfg.activityHelp).Replace("<br>", "\n");
        string title = LanguageManager.Instance.GetLanguage("HELP");
        UIManager.Instance.ShowView("SixDayHelpView", title, msg);
        CloseFingers();//屏蔽手指
    }

    void GotoMapOnClick(GameObject go)
    {
        var player = DatabaseManager.PlayerDatabase.Player;
        // Jumps the map to the player's own position.
        Message.instance.Send(MessageID.MSG_GAME_JUMP, JumpType.MapPos, player.posX, player.posY);
        CloseFingers();//屏蔽手指
    }

    /// <summary>
    /// Advances the left page by one and clamps it to the last award id. Example: with 4 ids, page
    /// 3 becomes 4 and is clamped back to 3, so the last page just redraws.
    /// </summary>
    void KillAddOnClick(GameObject go)
    {
        taskIndex++;
        taskIndex = taskIndex >= own_Index.Count ? own_Index.Count - 1 : taskIndex;
        SetAddOrCut();
        ShowTaskInfo(taskIndex);
        SetLeftMesk(taskIndex);
    }

    /// <summary>
    /// Steps back one page, clamping at 0, then refreshes buttons, content and overlay in the same
    /// order as KillAddOnClick.
    /// </summary>
    void KillCutOnClick(GameObject go)
    {
        taskIndex--;
        taskIndex = taskIndex < 0 ? 0 : taskIndex;
        SetAddOrCut();
        ShowTaskInfo(taskIndex);
        SetLeftMesk(taskIndex);
    }

    /// <summary>
    /// Right-panel paging; the clamp uses score_Index, so the page count follows the alliance award
    /// list.
    /// </summary>
    void HonorAddOnClick(GameObject go)
    {
        rewardIndex++;
        rewardIndex = rewardIndex >= score_Index.Count ? score_Index.Count - 1 : rewardIndex;
        SetRewardAddOrCut();
        ShowRewardInfo(rewardIndex);
        SetRightMesk(rewardIndex);
    }

    void HonorCutOnClick(GameObject go)
    {
        rewardIndex--;
        rewardIndex = rewardIndex <= 0 ? 0 : rewardIndex;
        SetRewardAddOrCut();
        ShowRewardInfo(rewardIndex);
        SetRightMesk(rewardIndex);

    }

    void LookRankOnClick(GameObject go)
    {
        UIManager.Instance.ShowView("SixdayRankView", info);
        CloseFingers(); //屏蔽手指
    }

    void BackOnClick(GameObject go)
    {
        UIManager.Instance.HideView("SixDayView");

        CloseFingers();//屏蔽手指
    }

    /// <summary>
    /// Registers the repeating countdown callback only when none is active, so re-enabling does not
    /// stack timers.
    /// </summary>
    void TimerBegin()
    {
        if (TimeCode == -1)
        {
            TimeCode = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue);
        }
    }

    /// <summary>
    /// Remaining seconds are lastTime minus the server time. Example: lastTime 5000 and SysTime
    /// 4940 show 60 seconds formatted; exactly 0 sends one info request to refresh, and negative
    /// values leave the label as is.
    /// </summary>
    void TimerCallBack(int value)
    {
        int time = sixdayData.lastTime - DatabaseManager.SysTime;
        var database = DatabaseManager.SixdayDatabase;
        if (time > 0)
        {
            _mTimeLabel.text = string.Format(LanguageManager.Instance.GetLanguage("SixDayTime"), TimerUtil.SecondsToFormatTime(time));
        }
        else if (time == 0)
        {
            Client.Instance.ClientSender.ActivityInfoReq(id);
        }

    }

    /// <summary>
    /// An info message may carry new SixdayData; without a payload the current data is redrawn. A
    /// reward message re-renders both panels at the database's left and right indices.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.MSG_SIXDAY_INFO)
        {
            if (data.Length > 0)
            {
                sixdayData = (SixdayData)data[0];
            }
            ShowInfo();
        }
        else if (cmd == MessageID.MSG_SIXDAY_REWARD)
        {
            ShowTaskInfo(DatabaseManager.SixdayDatabase.leftIndex);
            ShowRewardInfo(DatabaseManager.SixdayDatabase.rightIndex);
            SetLeftMesk(DatabaseManager.SixdayDatabase.leftIndex);
            SetRightMesk(DatabaseManager.SixdayDatabase.rightIndex);
        }
    }

    /// <summary>
    /// SetRank and Setinfo run before ShowView, which then sets the button visibility and label
    /// texts that depend on the config.
    /// </summary>
    void ShowInfo()
    {
        SetRank();
        Setinfo();
        ShowView();
    }

    /// <summary>
    /// Returns the previous rows to the pool, then fills the grid with one pooled row per rank for
    /// ranking types 1 and 2. The type is passed on, so rows show a head for type 1 and a flag for
    /// type 2. Null ranks or another type leave the grid empty.
    /// </summary>
    void SetRank()
    {
        ClearItem();
        if (cfg.rankingType == 1 && sixdayData.ranks != null)
        {
            int conut = sixdayData.ranks.Count;
            for (int i = 0; i < conut; i++)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "SixDayItem", _uiGrid.transform);
                SixDayItem item = go.GetComponent<SixDayItem>();
                itemlist.Add(item);
                item.SetData(sixdayData.ranks[i], cfg.rankingType);
                _uiGrid.repositionNow = true;
            }
            _mRewardRankLabel.text = LanguageManager.Instance.GetLanguage("ScoreReward");
            _mRewardRankLabel.text = LanguageManager.Instance.GetLanguage("ScoreReward");
        }
        else if (cfg.rankingType == 2 && sixdayData.ranks != null)
        {
            int count = sixdayData.ranks.Count;
            for (int i = 0; i < count; i++)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "SixDayItem", _uiGrid.transform);
                SixDayItem itemscrip = go.GetComponent<SixDayItem>();
                itemlist.Add(itemscrip);
                itemscrip.SetData(sixdayData.ranks[i], cfg.rankingType);
                _uiGrid.repositionNow = true;
            }
            _mRewardRankLabel.text = LanguageManager.Instance.GetLanguage("SixDayHonorRank");
        }
        _mRightRewardNameLabel.text = LanguageManager.Instance.GetLanguage("AllianceScore_Rank");
        _uiGrid.Reposition();
    }

    /// <summary>
    /// Each row's Dispose returns it to the pool, so the list is cleared afterwards to drop the
    /// stale references.
    /// </summary>
    void ClearItem()
    {
        int count = itemlist.Count;
        for (int i = 0; i < count; i++)
        {
            itemlist[i].Dispose();
        }
        itemlist.Clear();
    }

    /// <summary>
    /// Undoes Enable: unsubscribes both messages, removes the timer and resets its handle so
    /// TimerBegin can register again, clears both fingers, restores the task-skip flag and returns
    /// all ranking rows to the pool.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.MSG_SIXDAY_INFO, this);
        Message.instance.Remove(MessageID.MSG_SIXDAY_REWARD, this);
        otherTaskidList.Clear();
        TimerManager.instance.Remove(TimeCode);
        TimeCode = -1;
        taskIndex = 1;
        rewardIndex = 1;
        GuideManager.instance.RemoveFinger(0);
        GuideManager.instance.RemoveFinger(1);
        TaskSkipLogic.Instance.IsCloseHand = false;
        ClearItem();
    }

    /// <summary>
    /// Mirrors the branches in ShowView. Without an alliance it opens the join view. For condition
    /// 2 it asks for confirmation before sending the start request, or alerts if the activity has
    /// ended or is running. Condition 4 closes this view for the main UI, and 5 requests the
    /// alliance welfare data with the view flag set.
    /// </summary>
    void OpenActivityBtnCallback(GameObject go)
    {
        SixdayDatabase database = DatabaseManager.SixdayDatabase;

        if (cfg.isAlliance == 1 && string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.Instance.ShowView("JoinAllianceView", 0);
        }
        else if (cfg.openCondition == 2)
        {//开启活动

            if (!database.isOpen && !database.isOver)
            {
                UIManager.DialogCallBack suire = () =>
                {
                    Client.Instance.ClientSender.ActivityStartCommandReq(id);
                    _openactivityLabel.text = LanguageManager.Instance.GetLanguage("TheActivityOpen");
                };
                string message = LanguageManager.Instance.GetLanguage("OpenActivityTip");
                UIManager.Dialog(string.Empty, message, LanguageManager.Instance.GetLanguage("OK"), suire);
            }
            else if (database.isOver)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("TheActivityOpeningTip2"), 260);
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("TheActivityOpeningTip"), 260);
            }

        }
        else if (cfg.openCondition == 4)
        {
            UIManager.Instance.HideView("SixDayView");
            UIManager.Instance.ShowView("MainUIView");
        }
        else if (cfg.openCondition == 5)
        {
            DatabaseManager.AllianceDatabase.isOpenWealView = true;
            Client.Instance.ClientSender.RequestAllianceWeal();
            CloseFingers();
        }

    }

    /// <summary>
    /// Copies the config's individual and alliance award ids into own_Index and score_Index, one
    /// per page; with no config both lists stay empty.
    /// </summary>
    void SetOnClickIndex()
    {
        own_Index.Clear();
        score_Index.Clear();
        if (sixdayData.activityNewConfig == null)
        {
            return;
        }

        List<int> ownList = sixdayData.activityNewConfig.indivAward;
        for (int i = 0; i < ownList.Count; i++)
        {
            own_Index.Add(ownList[i]);
        }
        List<int> scoreList = sixdayData.activityNewConfig.allianceAward;
        for (int i = 0; i < scoreList.Count; i++)
        {
            score_Index.Add(scoreList[i]);
        }
    }
}

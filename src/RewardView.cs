/*
 * Runs the reward-task screen and two shop helpers. RewardView fills a drag list with the mission
 * data that arrives through the OnGetMissionAll message, and shows the selected mission's
 * condition, progress and reward. Its buttons send claim, refresh and quality-upgrade requests
 * through the client sender, and replies come back through RecvMsg. Two TimerManager timers run
 * per second: one counts down the paid-refresh cooldown and the other counts down the automatic
 * mission refresh. ShopItem drives one pooled shop cell and opens the buy dialog with a purchase
 * cap, and ShopPropItem lays out a grid of those cells from scroll data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Screen view that listens for mission messages while enabled, through IMessage.RecvMsg. Start
/// runs once to bind widgets, and Enable and Dormancy pair up to register and unregister listeners
/// and skip buttons each time the view is shown or hidden.
/// </summary>
[UI(Layer = UILayer.Default)]
public class RewardView : View, IMessage
{
    private UITexture mTexture;
    private UILabel _mTitleLabel;
    private UILabel _mTimeLabel;
    private UILabel _mRefreshLabel;
    private UILabel _mUpdataLabel;
    private UILabel _mRefreshDesLabel;
    private UILabel _mTaskNameLabel;
    private UILabel _mTaskDesLabel;
    private UILabel _mTaskCondition; //任务条件
    private UILabel _mTaskRefresh;
    private GameObject _mTaskRefreshDia;
    private UILabel _refreshTimer;//任务刷新的时间

    private GameObject _mPanel;
    private UILabel _mConditionLabel;
    private UILabel _mConditionCountLabel;
    private UILabel _mGetMoreLabel;
    private UILabel _mGetRewordLabel;
    private UILabel _mLab_TodayTaskCount;

    private GameObject _mGetMoreBtn;
    private GameObject _mGetRewordBtn;
    private GameObject _mBackBtn;
    private GameObject _mRefreshTask;
    private GameObject _mUpdateTask;
    private GameObject _middleSprite;
    /// <summary>
    /// Caches one TaskItem wrapper per list GameObject name, so cells that the drag panel reuses
    /// keep the same wrapper instead of getting a new one on each fill.
    /// </summary>
    private Dictionary<string, TaskItem> taskItems = new Dictionary<string, TaskItem>();

    private UISprite _mLeftIcon;
    private UISprite _mLeftIconBg;
    private UISprite _mIcon1BG;
    private UISprite _mIcon1TopSprite;
    private UILabel _mRewardCount;

    private DragPanel dragPanel;

    /// <summary>
    /// Holds the config of each mission currently listed, in list order. SetData rebuilds it, and
    /// the refresh and upgrade checks scan it.
    /// </summary>
    private List<MissionConfig> missionList;

    private UISprite SprIcon;
    private int startTimer;//开时刷新时间
    private int autoDuration;//自动刷新间隔
    private int _mColdTime;//冷却时间
    /// <summary>
    /// Handle of the paid-refresh cooldown timer. TimerBegin replaces it and TimerCallBack removes
    /// it when the cooldown ends.
    /// </summary>
    private int TimeCode = -1;
    private int _mLastColdTime;
    /// <summary>
    /// True while the paid-refresh cooldown runs. RefreshTask reads it to choose between a free
    /// refresh and one that asks for confirmation first.
    /// </summary>
    private bool IsColding = false;
    /// <summary>
    /// Currently selected mission. ShowInfo reads its config directly, so it must be set before
    /// ShowInfo runs.
    /// </summary>
    private MissionData missionData;//任务的数据
    private long number;//任务需求拥有的数量
    private int neednumber;//任务所需要的数量

    private List<object> list;
    private GameObject bg_down;
    private GameObject spr_line;//线
    private GameObject spr_Time;//时间底
    /// <summary>
    /// Handle of the automatic-refresh countdown timer, started by ReTimerBegin and removed on
    /// Dormancy or when the countdown reaches zero.
    /// </summary>
    private int TimeCode1 = -2;//时间
    private int type;
    private int rewardId;
    private int num;
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UILabel _numLab;
    private TweenScale _tweenScale;
    /// <summary>
    /// Set by ShowInfo from the condition type (1 gives true, 2 gives false). GetMoreOnClick uses
    /// it to choose between the fast shop and the item-source view.
    /// </summary>
    private bool isResource;
    /// <summary>
    /// Shortfall for the selected mission (needed minus held), set only when the player is short.
    /// </summary>
    private long needResource;
    private int animCode;

    protected override void Start()
    {
        // InitComponent must run before InitData, because InitData writes text into labels that
        // InitComponent looks up.
        mTexture = GetChild("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;
        InitComponent();
        InitData();
        missionList = new List<MissionConfig>();
    }

    protected override void Enable(params object[] data)
    {
        // Clears leftover drag-item state from the last time the view was shown, before new data
        // arrives.
        dragPanel.ResetDragItem();
        DatabaseManager.MissionDatabase.IsCanReward();
        // The three registrations here are undone in Dormancy. Without them, RecvMsg never gets
        // the mission list, claim or purchase replies.
        Message.instance.Add((int)MessageID.OnGetMissionAll, this);
        Message.instance.Add((int)MessageID.OnMissionComplete, this);
        Message.instance.Add((int)MessageID.OnMissionbuy, this);
        Adaptive();
        TaskSkipLogic.Instance.AddSkipBtn(eTaskSkipBtn.PubGetMore, _mGetMoreBtn.transform);
        TaskSkipLogic.Instance.AddSkipBtn(eTaskSkipBtn.PubReceive, _mGetRewordBtn.transform);
        TaskSkipLogic.Instance.OpenPub();
        // A purchase made while the view was hidden can change the held count, so the selected
        // mission is redrawn. This is skipped on the first show, before anything is selected.
        if (missionData != null)
        {
            RefreshBuyComplted();
        }
        TweenLogic.Instance.PlayAnimForward(animCode,null,string.Empty);
        dragPanel.SetMiddleItemdata();
    }

    protected override void Dormancy()
    {
        // Mirrors Enable by removing the same three listeners, so a hidden view no longer updates
        // its widgets. Only the automatic-refresh timer is stopped here.
        Message.instance.Remove((int)MessageID.OnGetMissionAll, this);
        Message.instance.Remove((int)MessageID.OnMissionComplete, this);
        Message.instance.Remove((int)MessageID.OnMissionbuy, this);
        Message.instance.Send((int)MessageID.OnCloseView);
        DatabaseManager.MissionDatabase.IsCanReward();
        TaskSkipLogic.Instance.RemoveSkipBtn(eTaskSkipBtn.PubGetMore, -1);
        TaskSkipLogic.Instance.RemoveSkipBtn(eTaskSkipBtn.PubReceive, 5);
        TaskSkipLogic.Instance.CloseFinger(false);
        dragPanel.ResetDragItem();
        TimerManager.instance.Remove(TimeCode1);
    }

    private void InitData()
    {
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage("ReWordTask");
        _mRefreshLabel.text = LanguageManager.Instance.GetLanguage("RefreshTask");
        _mUpdataLabel.text = LanguageManager.Instance.GetLanguage("UpdateTask");
        _mRefreshDesLabel.text = LanguageManager.Instance.GetLanguage("RefreshTaskDes");
        _mTaskCondition.text = LanguageManager.Instance.GetLanguage("TaskCondition");
        _mGetMoreLabel.text = LanguageManager.Instance.GetLanguage("DEAILS");
        _mGetRewordLabel.text = LanguageManager.Instance.GetLanguage("GetReword");
        _mTaskRefresh.text = LanguageManager.Instance.GetLanguage("RefreshTask");
        // The cooldown widgets stay hidden until TimerBegin shows them and TimerCallBack hides
        // them again.
        _mTimeLabel.gameObject.SetActive(false);
        spr_Time.SetActive(false);
        _mTaskRefresh.enabled = false;
        _mTaskRefreshDia.SetActive(false);
    }

    private void InitComponent()
    {
        _mTaskRefreshDia = GetChild("Bottom/Prefab_Bottom/Btn_Refresh/Diamond").gameObject;
        _mTaskRefresh = GetChild("Bottom/Prefab_Bottom/Lab_Refesh").GetComponent<UILabel>();
        _refreshTimer = GetChild("Bottom/Lab_RefreshTimer").GetComponent<UILabel>();
        _mTitleLabel = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        _mTimeLabel = GetChild("Bottom/Prefab_Bottom/Lab_Time").GetComponent<UILabel>();
        _mRefreshLabel = GetChild("Bottom/Prefab_Bottom/Btn_Refresh/refresh").GetComponent<UILabel>();
        _mUpdataLabel = GetChild("Bottom/Prefab_Bottom/Lab_Update").GetComponent<UILabel>();
        _mRefreshDesLabel = GetChild("Top/Panel/Lab_refreshDes").GetComponent<UILabel>();
        _middleSprite = GetChild("Top/Panel/Spr_middle").gameObject;
        _mTaskNameLabel = GetChild("Top/Panel/Spr_taskTitle/Lab_taskName").GetComponent<UILabel>();
        _mTaskDesLabel = GetChild("Top/Panel/Lab_TaskDes").GetComponent<UILabel>();
        _mTaskCondition = GetChild("Top/Panel/Spr_middle/Lab_SmillTitle").GetComponent<UILabel>();
        _mConditionLabel = GetChild("Top/Panel/Spr_middle/Lab_Condition").GetComponent<UILabel>();
        _mConditionCountLabel = GetChild("Top/Panel/Spr_middle/Lab_Has").GetComponent<UILabel>();
        _mGetMoreLabel = GetChild("Top/Panel/Spr_middle/Btn_GetMore/Lab_GetMore").GetComponent<UILabel>();
        _mGetRewordLabel = GetChild("Top/Panel/Btn_receive/Lab_GetReword").GetComponent<UILabel>();
        _mGetMoreBtn = GetChild("Top/Panel/Spr_middle/Btn_GetMore");
        _mGetRewordBtn = GetChild("Top/Panel/Btn_receive");
        // The condition panel starts visible, and the receive button starts hidden until ShowInfo
        // finds the condition met.
        _middleSprite.gameObject.SetActive(true);
        _mLab_TodayTaskCount = GetChild("Bottom/Lab_TodayTaskCount").GetComponent<UILabel>();
        _mIcon1BG = GetChild("Top/Panel/PropItem/Spr_bg").GetComponent<UISprite>();
        _mIcon1TopSprite = GetChild("Top/Panel/PropItem/Spr_Icon").GetComponent<UISprite>();
        _mLeftIconBg = GetChild("Top/Panel/Spr_middle/Spr_BottomLeft/IconBG").GetComponent<UISprite>();
        _mLeftIcon = GetChild("Top/Panel/Spr_middle/Spr_BottomLeft/Icon").GetComponent<UISprite>();
        mSprIcon = GetChild("Top/Panel/PropItem/Spr_Icon").GetComponent<UISprite>();
        mSprBg = GetChild("Top/Panel/PropItem/Spr_bg").GetComponent<UISprite>();
        _numLab = GetChild("Top/Panel/PropItem/Lab_Num").GetComponent<UILabel>();
        _mRefreshTask = GetChild("Bottom/Prefab_Bottom/Btn_Refresh");
        _mUpdateTask = GetChild("Bottom/Prefab_Bottom/Btn_Updata");
        bg_down = GetChild("Top/Panel/Spr_taskTitle/Bg/bg_down").gameObject;
        spr_line = GetChild("Top/Panel/Spr_line").gameObject;
        spr_Time = GetChild("Bottom/Prefab_Bottom/Spr_Time").gameObject;
       
        _mBackBtn = GetChild("Top/Btn_Back");
        _mPanel = GetChild("Top/Panel").gameObject;
       
        _tweenScale = GetChild("Top/Panel").GetComponent<TweenScale>();
        _mGetRewordBtn.gameObject.SetActive(false);

        mDiamonds = GetChild("Top/Btn_Diamond");
        Lab_Diamonds = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();

        UIEventListener.Get(mDiamonds).onClick = OnClickDiamonds;
        UIEventListener.Get(_mGetMoreBtn).onClick = GetMoreOnClick;
        UIEventListener.Get(_mGetRewordBtn).onClick = GetRewordOnClick;
        UIEventListener.Get(_mBackBtn).onClick = BackClick;
        UIEventListener.Get(_mRefreshTask).onClick = RefreshTaskOnClick;
        UIEventListener.Get(_mUpdateTask).onClick = UpdateTaskOnClick;

        GameObject taskContent = GetChild("Bottom/TaskContainer");
        dragPanel = taskContent.GetComponent<DragPanel>();
        // The first callback fills a list cell from its data item, and the second reacts when the
        // player selects a cell.
        dragPanel.InitDragPanel(SetTaskItem, SelectTask);
        // The returned code identifies the list's intro animation, which Enable plays forward on
        // each show.
        animCode = TweenLogic.Instance.AddAnim(GetChild("Bottom/TaskContainer"));
    }

    /// <summary>
    /// 设置table数据
    /// </summary>
    /// <param name="data"></param>
    private void SetData(List<MissionData> data)
    {
        // Rebuilds both the drag panel's object list and missionList from the same data, so
        // indexes in the two stay aligned. The list object is reused across calls.
        missionList.Clear();
        if (list == null)
        {
            list = new List<object>();
        }
        else {
            list.Clear();
        }

        int selectIndex = 0;
        for (int i = 0, count = data.Count; i < count; i++)
        {
            list.Add(data[i]);
            missionList.Add(data[i].missionConfig);
        }
        dragPanel.SetItemInfo(list);
        // Index 0 is always passed, so the first mission in the new data is the one selected after
        // every reload.
        dragPanel.SetItemData(selectIndex);
    }

    private void Adaptive()
    {
        // Chooses the panel height from how much taller the device is than the design height. A
        // difference of 100 gives -373, 200 gives -418 and -20 gives -323. Values from -9 to -1
        // take the first branch, because it is checked first. A difference of exactly 150 matches
        // no branch, and the panel keeps its current position.
        int height = GameMain.deviceHeight - GameMain.designHeight;
        if (height > -10 && height < 150)
        {
            _mPanel.transform.localPosition = new Vector3(0, -373, 0);
        }
        else if (height > 150)
        {
            _mPanel.transform.localPosition = new Vector3(0, -418, 0);
        }
        else if (height < 0)
        {
            _mPanel.transform.localPosition = new Vector3(0, -323, 0);
        }
    }

    private void UpdateLable()
    {
        int mRefreshMissionCountRealTime = DatabaseManager.MissionDatabase.FinishCount;
        // Shows the remaining daily count as 10 minus finished tasks. For example, 3 finished
        // shows 7. This same limit of 10 gates claiming in GetRewordOnClick.
        _mLab_TodayTaskCount.text = string.Format(LanguageManager.Instance.GetLanguage("TodaySurplusTaskCount"), 10 - mRefreshMissionCountRealTime);
    }

    private void SelectTask(GameObject obj, object data)
    {
        TaskSkipLogic.Instance.CloseFinger(false);
        // The data object comes from the list built in SetData, so it is a MissionData. It becomes
        // the selection that ShowInfo and the claim and buy actions use.
        missionData = data as MissionData;
        ShowInfo(missionData.missionConfig.id);
    }

    private void RefreshBuyComplted()
    {
        ShowInfo(missionData.missionConfig.id);
    }

    private void SetTaskItem(GameObject go, object data)
    {
        MissionData mdata = data as MissionData;
        MissionConfig config = mdata.missionConfig;
        TaskItem item = null;
        // Looks the wrapper up by GameObject name, creates one only on a miss, and then refills it
        // with this mission's config.
        if (!taskItems.TryGetValue(go.name, out item))
        {
            item = new TaskItem(go);
            taskItems.Add(go.name, item);
        }
        item.SetItem(config);
    }
    /// <summary>
    /// Fills the detail panel for mission id. It reads the held amount according to the condition
    /// type, compares it with the required count, and toggles the get-more and receive controls.
    /// Then it sets the condition and reward icons. It also reads the missionData field, so the id
    /// and missionData are expected to refer to the same mission.
    /// </summary>
    private void ShowInfo(int id)
    {
        MissionDatabase MissionDatabase = DatabaseManager.MissionDatabase;
        _mTaskNameLabel.text = LanguageManager.Instance.GetLanguage(MissionDatabase.GetMissionName(id));
        _mTaskNameLabel.color = MissionDatabase.GetSmithNameColor((eItemQuality)DatabaseManager.MissionDatabase.GetMissionQuality(id));
        _mTaskDesLabel.text = LanguageManager.Instance.GetLanguage(MissionDatabase.GetMissionDes(id));
        _mConditionLabel.text = LanguageManager.Instance.GetLanguage(MissionDatabase.GetConditionName(id));

        string refreshDes = LanguageManager.Instance.GetLanguage("RefreshTaskDes").Replace("<br>", "\n");
        _mRefreshDesLabel.text = refreshDes;

        int type = DatabaseManager.MissionDatabase.GetConditionType(id);
        rewardId = MissionDatabase.GetConditionid(id);
        // Condition type 1 reads the held amount from NeedItemNum. Type 2 counts held copies of
        // item rewardId, or 0 when none is held. Any other type counts 0.
        switch (type)
        {
            case 1:
                number = DatabaseManager.MissionDatabase.NeedItemNum(id);
                break;
            case 2:
                ItemData itemData = DatabaseManager.ItemDatabase.GetItem(rewardId);
                if (itemData == null)
                {
                    number = 0;
                }
                else
                {
                    number = itemData.Number;
                }
                break;
            default:
                number = 0;
                break;
        }
        neednumber = MissionDatabase.GetConditionCount(id);
        // When short, for example 30 held of 50 needed, the label shows 30 in red over 50,
        // needResource becomes 20, and only get-more is offered. With 50 or more held, the receive
        // button replaces the condition panel.
        if (number < neednumber)
        {
            _mConditionCountLabel.text = string.Format("[ff0000]{0}[-] [41210B]/[-] [41210B]{1}[-]", number, neednumber);
            needResource = neednumber - number;

            _middleSprite.gameObject.SetActive(true);
            _mGetRewordBtn.gameObject.SetActive(false);
            _mGetMoreBtn.gameObject.SetActive(true);
        }
        else
        {
            _mConditionCountLabel.text = string.Format("[41210B]{0}[-] / [41210B]{1}[-]", number, neednumber);
            _mGetRewordBtn.gameObject.SetActive(true);
            _middleSprite.gameObject.SetActive(false);
            _mGetMoreBtn.gameObject.SetActive(false);

        }
        _mIcon1BG.spriteName = MissionDatabase.GetItemBgSpr((eItemQuality)(byte)MissionDatabase.GetItemQuility(id));
        // Only types 1 and 2 set isResource and the left icon atlas. Any other type keeps the
        // values left from the previously shown mission.
        switch (MissionDatabase.GetConditionType(id))
        {
            case 1:
                isResource = true;
                _mLeftIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                break;
            case 2:
                isResource = false;
                _mLeftIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
                break;
        }
        _mLeftIcon.spriteName = MissionDatabase.GetConditionIcon(id);
        _mLeftIconBg.spriteName = MissionDatabase.GetItemBg((eItemQuality)(byte)MissionDatabase.GetItemQuility(id));
        if (MissionDatabase.GetItemConfig(id) != null)
        {
            _mIcon1TopSprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
            _mIcon1TopSprite.spriteName = MissionDatabase.GetItemRewardIcon(id);

        }
        else
        {
            // Without an item config, the current sprite name of the reward icon, which a previous
            // call may have left, decides between the material atlas and the equipment icon.
            if (_mIcon1TopSprite.spriteName == "mofafenchen")
            {
                _mIcon1TopSprite.atlas = ResourceManager.instance.GetAtlas("Material", "Material");
            }
            else
            {
                _mIcon1TopSprite.spriteName = MissionDatabase.GetEquipRewardIcon(id);
                _mIcon1TopSprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            }
        }
        // mSprIcon and _mIcon1TopSprite come from the same child node, as do mSprBg and _mIcon1BG.
        // So these later writes decide the icon's final atlas and background. The sprite name is
        // replaced only when an art config exists for the mission icon.
        if (ConfigManager.Instance.GetConfig<ArtsConfig>(missionData.missionConfig.icon) != null)
        {
            string spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(missionData.missionConfig.icon).pathWithName;
            mSprIcon.spriteName = spriteName;
        }
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        mSprBg.spriteName = DatabaseManager.MissionDatabase.GetItemBg((eItemQuality)missionData.missionConfig.quality);
        _numLab.text = MathUtil.ResourceCountConversion(DatabaseManager.MissionDatabase.GetConditionCount(missionData.missionConfig.id));

    }

    /// <summary>
    /// 更新任务按钮 
    /// </summary>
    private void UpdateTaskOnClick(GameObject go)
    {
        // Nothing happens unless the player holds at least 100 diamonds. The count below then
        // picks which prompt to show, and only the two cost prompts lead to UpdateCallBack.
        if (MathUtil.CheckUpDiamond(100))
        {

            int num = 0; foreach (MissionConfig item in missionList)
            {
                if (item.quality == missionList.Count)
                {
                    num++;
                }
            }
            // A count of 5 only shows an alert with no upgrade. Counts of 1 to 4 and 0 show the
            // same 100-diamond cost prompt with different text. A count above 5 matches no branch.
            if (num == 5)
            {
                UIManager.AlertView( LanguageManager.Instance.GetLanguage("AllRedTip"), 260);
            }
            else if (num > 0 && num < 5)
            {
                string nowredtip = LanguageManager.Instance.GetLanguage("NotAllRedTip");
                UIManager.CostResTip(string.Empty, nowredtip, 100, UpdateCallBack,eProperty.Currency);
            }
            else if (num == 0)
            {
                string nowyellowtip = LanguageManager.Instance.GetLanguage("NotRedTip");
                UIManager.CostResTip(string.Empty, nowyellowtip, 100, UpdateCallBack, eProperty.Currency);
            }
        }
    }

    private void UpdateCallBack()
    {
        // Calls the private Update method that sends the quality-upgrade request. It is not a
        // frame update.
        Update();
    }

    private void RefreshCallback()
    {
        Refresh();
    }

    private void RefreshTaskOnClick(GameObject go)
    {
        RefreshTask();
    }

    private void BackClick(GameObject go)
    {
        UIManager.Instance.HideView("RewardView");
        UIManager.Instance.ShowView("MainUIView");
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go"></param>
    private void GetRewordOnClick(GameObject go)
    {
        TaskSkipLogic.Instance.CloseFinger(false);
        // Claims are refused once 10 tasks are finished today, matching the limit shown by
        // UpdateLable.
        int mRefreshMissionCountRealTime2 = DatabaseManager.MissionDatabase.FinishCount;

        if (mRefreshMissionCountRealTime2 >= 10)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("UpdateCountTip"), 260);
        }
        else
        {
            // The request is sent, and the mission is removed from the local database straight
            // away, without waiting for the OnMissionComplete reply.
            Client.Instance.ClientSender.SendMissionbarComplete(missionData.ID);
            DatabaseManager.MissionDatabase.RemoveData(missionData.ID);
        }
        UpdateLable(); 
    }

    /// <summary>
    /// 去购买
    /// </summary>
    /// <param name="go"></param>
    private void GetMoreOnClick(GameObject go)
    {
        TaskSkipLogic.Instance.CloseFinger(false);
        if (isResource)
        {
            // For resource conditions, the shop type comes from the property config of rewardId,
            // and the shortfall is passed on as the amount to buy.
            PropertyConfig pcfg=DatabaseManager.EquipmentDatabase.GetPropertyConfig(rewardId);
            UIManager.Instance.ShowView("FastShopView", (eShopType)pcfg.itemType, needResource,0,true,true);
            return;
        }
        UIManager.Instance.ShowView("UIGetPropView", missionData.missionConfig, number);
    }

    /// <summary>
    /// Without a cooldown, a refresh goes through directly unless any listed mission has quality 2
    /// or higher, in which case the player must confirm first. During a cooldown, the player must
    /// confirm first. Either confirmation leads to Refresh.
    /// </summary>
    public void RefreshTask()
    {
        if (!IsColding)
        {
            bool flag = false;
            foreach (var item in missionList)
            {
                if (item.quality >= 2)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                string content = LanguageManager.Instance.GetLanguage("AreYouRefreshTip");
                UIManager.Dialog(string.Empty, content, LanguageManager.Instance.GetLanguage("OK"), RefreshCallback, true);
            }
            else
            {
                Refresh();
            }
        }
        else
        {
            string content = LanguageManager.Instance.GetLanguage("IsUseDiaRefrshTask");
            UIManager.Dialog(string.Empty, content, LanguageManager.Instance.GetLanguage("OK"), RefreshCallback, true);
        }
        UpdateLable();
    }

    /// <summary>
    /// Starts the cooldown display before sending the refresh request. The real cooldown end
    /// arrives later as reftime in the OnGetMissionAll reply, which TimerCallBack then counts
    /// against.
    /// </summary>
    public void Refresh()
    {
        IsColding = true;
        TimerBegin();
        _mRefreshTask.GetComponent<UISprite>().spriteName = "Btn_green";
        Client.Instance.ClientSender.SendMissionbarRef();

    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.OnGetMissionAll)//刷新
        {
            Lab_Diamonds.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            // Seconds left on the paid-refresh cooldown, taken from the server refresh time minus
            // the current system time. For example, 1000 minus 940 gives 60, which restarts the
            // cooldown display.
            _mColdTime = DatabaseManager.MissionDatabase.reftime - DatabaseManager.SysTime;
            if (_mColdTime > 0)
            {
                TimerBegin();
                IsColding = true;
                _mRefreshTask.GetComponent<UISprite>().spriteName = "Btn_green";
            }
            // The payload's first element must be a List<MissionData>. Otherwise the cast throws.
            // After the list reloads, the automatic-refresh countdown restarts.
            SetData((List<MissionData>)data[0]);
            ReTimerBegin();
        }
        else if (cmd == (int)MessageID.OnMissionComplete)//接受
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"),260);
        }
        else if (cmd == (int)MessageID.OnMissionbuy)//完成
        {
            RefreshBuyComplted();
            Lab_Diamonds.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            DatabaseManager.MissionDatabase.IsCanReward();
        }
        // Runs for every message, including ones this view did not register for, so the
        // remaining-count label is always recomputed.
        UpdateLable();
    }

    /// <summary>
    /// 提升品质
    /// </summary>
    private void Update()
    {
        Client.Instance.ClientSender.SendUpdateQuality();
    }

    #region 定时任务刷新
    private void ReTimerBegin()
    {
        // The old timer is removed before a new one is added, so repeated OnGetMissionAll messages
        // do not stack countdowns.
        TimerManager.instance.Remove(TimeCode1);
        TimeCode1 = TimerManager.instance.Add(TimerCallBack1, 1, int.MaxValue, true);
    }

    private void TimerCallBack1(int value)
    {
        // Each tick shows the time until refeshMissionTimer. At zero or below, the timer stops and
        // a new mission list is requested. RecvMsg calls ReTimerBegin again when an
        // OnGetMissionAll message arrives.
        int endTime = DatabaseManager.MissionDatabase.refeshMissionTimer;
        string gg = string.Format(LanguageManager.Instance.GetLanguage("MassionRefeshTimer"), TimerUtil.SecondsToFormatTime(endTime - DatabaseManager.SysTime));
        _refreshTimer.text = gg;
        if (endTime - DatabaseManager.SysTime <= 0)
        {
            TimerManager.instance.Remove(TimeCode1);
            Client.Instance.ClientSender.SendMissionbar();
        }
    }
    #endregion

    private void TimerBegin()
    {
        //刷新任务按钮上文字改变
        _mRefreshLabel.text = "   " + LanguageManager.Instance.GetParameter("MissionRefreshCost");
        _mTimeLabel.gameObject.SetActive(true);
        _mTaskRefreshDia.SetActive(true);
        _mTaskRefresh.enabled = true;
        spr_Time.SetActive(true);
        // As in ReTimerBegin, the previous cooldown timer is removed first, so the cooldown
        // display runs only one timer.
        TimerManager.instance.Remove(TimeCode);
        TimeCode = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue, true);


    }

    private void TimerCallBack(int value)
    {
        
        // This also writes the automatic-refresh countdown label, the same one TimerCallBack1
        // writes.
        string gg = string.Format(LanguageManager.Instance.GetLanguage("MassionRefeshTimer"), TimerUtil.SecondsToFormatTime(DatabaseManager.MissionDatabase.refeshMissionTimer - DatabaseManager.SysTime));
        _refreshTimer.text = gg;
        _mLastColdTime = DatabaseManager.MissionDatabase.reftime - DatabaseManager.SysTime;
        _mTimeLabel.text = TimerUtil.SecondsToFormatTime(_mLastColdTime);
        // When the cooldown ends, the button goes back to blue with its normal text, the cost
        // widgets are hidden, IsColding is cleared so the next refresh needs no confirmation, and
        // this timer removes itself.
        if (_mLastColdTime <= 0)
        {
            _mRefreshLabel.text = LanguageManager.Instance.GetLanguage("RefreshTask");
            _mRefreshTask.GetComponent<UISprite>().spriteName = "Btn_blue";
            _mTimeLabel.gameObject.SetActive(false);
            spr_Time.SetActive(false);
            _mTaskRefreshDia.SetActive(false);
            _mTaskRefresh.enabled = false;
            _mTimeLabel.text = string.Empty;
            IsColding = false;
            TimerManager.instance.Remove(TimeCode);
         
        }
    }

    #region 右上角的跳转
    private GameObject mDiamonds;
    private UILabel Lab_Diamonds;//钻石

    private void OnClickDiamonds(GameObject go)
    {
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }

    #endregion
}

/// <summary>
/// 商店界面商品item
/// </summary>
public class ShopItem
{
    private UILabel mItemName;
    private UILabel mPrice;
    private UILabel _mConner;
    private GameObject mBtnBuy;
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UISprite mSprFront;
    private UILabel mLabNum;
    private UISprite mLabLevel;
    private UISprite mShowNew;
    private ShopItemData mItemData;
    private Transform Spr_Diamond;//钻石

    private GameObject gameObject { get; set; }
    private Transform transform { get; set; }

    private eShopType type;//商品类型
    private long max;//购买数限制
    private long mJewelCount;
    private int hasCount;
    /// <summary>
    /// Binds child widgets of a pooled shop cell by fixed child paths. A missing path throws when
    /// its component is read. SetItem must be called before a click, because BuyOnClick reads
    /// mItemData.
    /// </summary>
    public ShopItem(GameObject go,params object[] data)
    {
        gameObject = go;
        type = type;
        transform = gameObject.transform;

        mItemName = transform.Find("Lab_ItemName").GetComponent<UILabel>();
        mPrice = transform.Find("Btn_Buy/Lab_Price").GetComponent<UILabel>();
        _mConner = transform.Find("Spr_New/Lab_new").GetComponent<UILabel>();
        mBtnBuy = transform.Find("Btn_Buy").gameObject;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mSprFront = transform.Find("Spr_front").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mLabLevel = transform.Find("Spr_gemLv").GetComponent<UISprite>();
        mShowNew = transform.Find("Spr_New").GetComponent<UISprite>();
        Spr_Diamond = transform.Find("Btn_Buy/Spr_Diamond");
        
        UIEventListener.Get(mBtnBuy).onClick = BuyOnClick;
    }

   
    private void BuyOnClick(GameObject go)
    {
        // Purchases need at least one unit's diamond cost. Otherwise an alert is shown and no
        // dialog opens.
        if (!MathUtil.CheckUpDiamond(mItemData.shopConfig.expend))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LackDiamond"),260);
            return;
        }
        int needItemId = mItemData.shopConfig.item;

        ItemDatabase itemDatabase = DatabaseManager.ItemDatabase;
        // hasCount is updated only when the item is held. Otherwise it keeps its previous value.
        if (itemDatabase.HasItem(needItemId))
        {
            hasCount = DatabaseManager.ItemDatabase.GetItem(needItemId).Number;
        }

        mJewelCount = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        // The purchase cap is the number of units the diamonds can pay for, limited to the item's
        // stack size. For example, 950 diamonds at 100 each gives 9, and a stack of 5 lowers the
        // cap to 5.
        if ((mJewelCount / mItemData.shopConfig.expend) > mItemData.itemcfg.stack)
        {
            max = mItemData.itemcfg.stack;
        }
        else
        {
            max = mJewelCount / mItemData.shopConfig.expend;
        }
        UIManager.Instance.ShowView("UIBuyGoodsView", eShopType.Selling, mItemData, (int)max);
    }

    public void SetItem(ShopItemData shopItem)
    {
        mItemData = shopItem;
        ShowInfo();
    }
    private void ShowInfo()
    {
        mLabNum.text = string.Empty;
        // The item id decides the icon atlas. Ids in the range 1035101 to 1036609 use one atlas,
        // other ids above 1034000 use a second one, and the rest use the default item atlas.
        if (mItemData.itemcfg.id >= 1035101&& mItemData.itemcfg.id <= 1036609)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
        }
        else if (mItemData.itemcfg.id > 1034000)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
        }
        else
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
        }
        mSprIcon.spriteName = mItemData.Icon;
        mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(mItemData.Quality);
      
        string spr = DatabaseManager.ItemDatabase.GetItemFrontSpr(mItemData.itemcfg.id);
        // The front overlay is shown only when the item database returns a non-empty sprite name
        // for it.
        mSprFront.gameObject.SetActive(!string.IsNullOrEmpty(spr));
        mSprFront.spriteName = spr;

        mLabLevel.spriteName = "dia_" + DatabaseManager.ItemDatabase.GetItemStoneLv(mItemData.itemcfg.id, mLabLevel.gameObject);

        // The corner badge is shown for any nonzero discount value. A value of -1 marks the item
        // Hot with a red badge. Other nonzero values show a blue badge with discount times 100
        // followed by OFF, and a green price.
        mShowNew.gameObject.SetActive(mItemData.DisCount != 0);
        string needCost = MathUtil.SetDiamondNum(mItemData.shopConfig.expend);
        mPrice.text = needCost;
        // The diamond icon is anchored to the price label, with an offset that depends on the
        // length of the formatted price, so longer prices move it further.
        TransformUtil.SetLabelAnchor(Spr_Diamond, mPrice.transform, 3, -needCost.Length + 1);

        if ((int)mItemData.DisCount == -1)
        {
            mShowNew.spriteName = "Foot_red";
            _mConner.text = "Hot";
        }
        else if (mItemData.DisCount != 0)
        {
            mShowNew.spriteName = "Foot_blue";
            _mConner.text = (mItemData.shopConfig.discount * 100) + "%OFF";
            mPrice.text = string.Format("[00FF2BFF]{0}[-]", needCost);
        }
        mItemName.text = mItemData.Name;
    }

    private string GetItemFrontSpr(eItemType type, ItemConfig cfg)
    {
        string spr = string.Empty;
        switch (type)
        {
            case eItemType.Gold:
            case eItemType.Wood:
            case eItemType.Stone:
            case eItemType.IronOre:
                spr = string.Format("front_{0}", MathUtil.ResourceCountConversion(cfg.parameter1).ToLower());
                break;
        }
        return spr;
    }

    private string GetItemBgSpr(eItemQuality quality)
    {
        string spr = string.Empty;
        switch (quality)
        {
            case eItemQuality.White:
                spr = "good_bg_gry";
                break;
            case eItemQuality.Green:
                spr = "good_bg_grn";
                break;
            case eItemQuality.Blue:
                spr = "good_bg_blu";
                break;
            case eItemQuality.Violet:
                spr = "good_bg_pur";
                break;
            case eItemQuality.Orange:
                spr = "good_bg_org";
                break;
            case eItemQuality.Red:
                spr = "good_bg_red";
                break;

        }
        return spr;
    }

    public void Dispose()
    {
        // Returns the cell's GameObject to the pool under the ShopItem key. The wrapper itself is
        // not reused.
        PoolManager.Instance.AddToPool("ShopItem", gameObject);
    }

}

/// <summary>
/// Scroll-list row that shows a grid of ShopItem cells, one per ShopItemData in the row's data.
/// </summary>
public class ShopPropItem : ScrollItem
{
    private UIGrid _grid;
    private ShopItemDataBase database;
    private List<ShopItem> ItemList;
    private List<ShopItemData> ItemDataList;
    private void Awake()
    {
        _grid = transform.Find("Grid").GetComponent<UIGrid>();
        database = DatabaseManager.ShopItemDataBase;
        ItemList = new List<ShopItem>();
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        // The scroll data payload must be a List<ShopItemData>. The grid is rebuilt from scratch
        // on every SetData call.
        ItemDataList = (List<ShopItemData>)data.data;

        ShowItems();
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    private void ShowItems()
    {
        // Old cells are sent back to the pool before the pool is cleared, and new ones are then
        // taken from the View pool as children of the grid.
        ClearItem();
        PoolManager.Instance.Clear();
        for (int i = 0; i < ItemDataList.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "ShopItem", _grid.transform);
            ShopItem item = new ShopItem(go);
            ItemList.Add(item);
            item.SetItem(ItemDataList[i]);
            _grid.repositionNow = true;
        }
        // repositionNow flags the grid for layout, and the direct Reposition call lays out the new
        // cells in the same call.
        _grid.Reposition();
    }

    private void ClearItem()
    {
        for (int i = 0, count = ItemList.Count; i < count; i++)
        {
            // Each old cell's GameObject goes back to the pool, and the wrapper list is emptied so
            // that ShowItems starts from zero.
            ItemList[i].Dispose();
        }
        ItemList.Clear();
    }
}

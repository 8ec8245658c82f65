/*
 * Drives a full-screen screen for training soldiers at one building. The player picks an army
 * column and a class row, sets a batch size with a slider, an input box or +/- buttons, and sees
 * stats, costs, time and a diamond price before sending a normal or instant training request.
 * Enable registers two messages, asks the server for owned soldiers and starts a one-second
 * refresh timer, and Dormancy undoes each of these. A new selection from the drag panel or the
 * buttons flows into SelectedCenterCallback, which refreshes lock state, model, stats and counts.
 * SetTrainPrice then reads mSelectArmyCfg and mTrainCount, so both must be set first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class TrainSoldierView : View, IMessage
{
    #region 常量

    /// <summary>
    /// NGUI color-tag format for a positive bonus appended after a base stat; with base 50 and
    /// bonus 5 the label reads "50[76FF78] +5[-]".
    /// </summary>
    public const string addStr = "[76FF78] +{0}[-]";
    /// <summary>
    /// Format for a negative bonus; SetValue negates the value before formatting so the minus comes
    /// from this string, e.g. a bonus of -5 shows " -5" in red.
    /// </summary>
    public const string cutStr = "[FF0000] -{0}[-]";

    #endregion
    #region 控件

    private UISprite mBtnTrainSpr; //训练按钮
    private UISprite mBtnNowTrainSpr; //立即训练按钮

    private UILabel mLabSelectArmyName;
    private UISprite m_selectArmyIcon;

    private UILabel mLabTrainCount; //训练量

    private GameObject armyGo; //兵种模型
    private Transform armyParent; //兵种模型父类（加载位置）
    private GameObject showInfoGo; //兵种详情
    private UILabel mLabLock; //未解锁


    private UILabel mLabHaveArmy; //兵种个数
    //物理攻击 防御力 载重 魔法攻击
    private UILabel _PhysicalText, _LoadText, _MagicText, _MoveSpeedText;
    private UILabel _PhysicalValue, _LoadValue, _MagicValue, _MoveSpeedValue;
    private UILabel _LabelDef, _LabelDefValue;

    private UILabel mLabNowTrainText, mLabTrainText; //立即和正常训练时间文本
    private UILabel mLabNowTrainUse, mLabTrainUse; //立即和正常训练代币消耗
    private GameObject Prefab_Bottom;

    private UILabel mUpdateTipLabel;
    private UILabel mUpdateTimeLabel;
    private UISlider mUpdateTimesSlider;
    private GameObject mBtnCancel;
    private GameObject mBtnAddSpped;

    #endregion

    #region 逻辑相关

    /// <summary>
    /// Handle of the repeating refresh timer; -1 means none is running, which CheckBuildUpdate
    /// checks before adding one and Dormancy restores after removing it.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// Both selection indices are 1-based: curSelectArmy is the column (army buttons 1-5) and
    /// curSelectArmyClass the row (class buttons 1-4), and the mDataList index is (row - 1) * 5 +
    /// column - 1.
    /// </summary>
    private int curSelectArmy = 1;
    private int curSelectArmyClass = 1;

    /// <summary>
    /// Training queue entry for this building, set by CheckBuilding each timer tick and null when
    /// there is none; the timer reads its needTime and endTime.
    /// </summary>
    private BuildQueueData buildQueueData;

    private List<GameObject> mArmyBtns; //士兵按钮
    private List<GameObject> mArmyClassBtns; //士兵职业按钮

    /// <summary>
    /// Army configs shown in the drag panel, filled by SetData in rows of five per class, which is
    /// the layout every index formula in this class relies on.
    /// </summary>
    private List<object> mDataList;

    /// <summary>
    /// Batch size used by the training requests and by pricing; set from resources in
    /// SetTrainCount, capped in RefreshTrainCount and overwritten by NumChange.
    /// </summary>
    private int mTrainCount; //兵种个数
    /// <summary>
    /// Largest batch allowed, from GetWigwamArmyCount and never below 0; it is also the SelectNum
    /// ceiling and the slider scale.
    /// </summary>
    private int mTrainableCount; //保存可招募兵种个数
    private int tempCount;

    private DragPanel dragPanel;

    private UISlider mSldArmy; //滑动条
    private UIInput mInputArmyNum; //输入框
    private UISprite mSprBarBg; //进度条背景
    private UISprite mSprIcon; //进度条icon

    private UILabel mLabTotal; //兵种总个数
    private UILabel mLabTotalTitle;

    private GameObject mArmyPlus; //+
    private GameObject mArmySubtract; //-
    private GameObject mArmyNumParent; //兵种数量
    private Transform mRenderQueue;

    private ArmyConfig mSelectArmyCfg; //选择的兵种
    /// <summary>
    /// Config whose model currently sits in armyGo; ClearArmyGo needs it to build the pool key
    /// under which that model is returned.
    /// </summary>
    private ArmyConfig lastArmyCfg; //上次选择兵种

    private List<ArmyConfig> armyCfgs;

    /// <summary>
    /// Batch totals of the current selection, zeroed by ClearResInfo, written by SetTrainCost and
    /// read by GetResourecesInfo and OnClickTrain.
    /// </summary>
    private int needGold; //消耗的金币
    private int needWood; //消耗
    private int needStone; //消耗的石头
    private int needIron; //消耗
    private BuildingData buildData;

    private string tipText; //建造中解锁提示
    /// <summary>
    /// True when the building level reaches the selected config's unLockLimit.
    /// </summary>
    private bool isUnlock; //兵种是否解锁
    /// <summary>
    /// True when the prerequisite army requirement is met or there is none; training only proceeds
    /// when this and isUnlock are both true.
    /// </summary>
    private bool islock;  //兵种是否解锁
    private int costDiamond; //消耗钻石
    /// <summary>
    /// Count of wigwam buildings, refreshed on each selection; 11 or more halves all training costs
    /// in SetTrainCount and SetTrainCost.
    /// </summary>
    private int WigwamCount; //篝火等级

    /// <summary>
    /// Item wrappers keyed by GameObject name, so a drag panel item reused under the same name
    /// keeps its wrapper instead of building a new one.
    /// </summary>
    private Dictionary<string, ArmyItemUI> armyItems;

    /// <summary>
    /// Rebuilt by SetArmyInfo and incremented by TrainArmyComplete; a type that is absent counts as
    /// 0.
    /// </summary>
    private Dictionary<eArmyType, int> mArmys; //目前拥有的兵种和数量<type，count>
    private int armyAllNum; //拥有的兵种总个数

    #endregion

    /// <summary>
    /// Every write is clamped to 1..mTrainableCount, so the +/- buttons cannot step outside the
    /// range; with capacity 40, SelectNum = 45 stores 40 and SelectNum = 0 stores 1.
    /// </summary>
    protected int SelectNum { get { return _mSelectNum; } set { _mSelectNum = Mathf.Clamp(value, 1, mTrainableCount); } }
    private int _mSelectNum { get; set; }

    private int animCode;

    private GameObject effect;
    private Transform eftParent;

    private GameObject ArmyItems;
    /// <summary>
    /// Last computed total training time in seconds for the current batch, passed to SetTrainCost
    /// to price the instant option.
    /// </summary>
    private int trainTime;

    private TweenScale armyClass;

    protected override void Start()
    {
        InitValue();
    }

    protected override void Adaptive()
    {
        // Height over width picks the layout, and the second if-chain runs after the first and
        // overrides it for ratios at or under 1.55; ratio 1.78 keeps y 560 and scale 70, ratio 1.5
        // ends at y 490 and scale 55, and ratio 1.33 ends at y 460, scale 45 with the info panel
        // shrunk to 0.8.
        float ratio = (float)GameMain.deviceHeight / (float)GameMain.deviceWidth;
        if (ratio >= 1.47f)
        {
            armyParent.transform.localPosition = new Vector3(-74, 560, 0);
            mRenderQueue.localPosition = Vector3.zero;
            armyParent.transform.localScale = new Vector3(70, 70, 70);

        }
        else if (ratio >= 1.27f)
        {
            armyParent.transform.localPosition = new Vector3(-74, 430, 0);
            mRenderQueue.localPosition = new Vector3(0, -144f, 0);
        }
        if (ratio <= 1.55f && ratio >= 1.35f)
        {
            armyParent.transform.localPosition = new Vector3(-74, 490, 0);
            mRenderQueue.localPosition = Vector3.zero;
            armyParent.transform.localScale = new Vector3(55, 55, 55);
        }
        else if (ratio < 1.35f)
        {
            armyParent.transform.localPosition = new Vector3(-74, 460, 0);
            mRenderQueue.localPosition = Vector3.zero;
            infoBgPanel.transform.localScale = new Vector3(0.8f, 0.8f,0.8f);
            armyParent.transform.localScale = new Vector3(45, 45, 45);
        }


            // Base adaptation runs after the local positions and scales are set.
            base.Adaptive();
    }

    protected override void Enable(params object[] data)
    {
        // Close callback for the resource title bar: hides that bar and this view and returns to
        // the main UI.
        ResourceTitleCallback ll = delegate ()
        {
            UIManager.Instance.HideView("ResourceTitleView");
            UIManager.Instance.HideView<TrainSoldierView>("TrainSoldierView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        };
        UIManager.Instance.ShowView("ResourceTitleView", ll);

        // Registers the train button as the target of guide step 24; Dormancy removes it again.
        GuideManager.instance.Add(24, this.mBtnTrainSpr.gameObject);

        // 9056 delivers the owned soldier list and 9057 a finished training batch, both handled in
        // RecvMsg and removed in Dormancy.
        Message.instance.Add(9056, this);
        Message.instance.Add(9057, this);

        // The reply arrives as message 9056 and fills mArmys through SetArmyInfo.
        Client.Instance.ClientSender.SoldireInfoReq();

        // With arguments, data[0] must be the BuildingData and data[1] the ArmyConfig to
        // preselect; they are cached so a later Enable without arguments reopens the same building
        // and army.
        if (data.Length > 0)
        {
            BuildingData buildData = (BuildingData)data[0];
            buildDataTemp = buildData;
            armyConfigTemp = (ArmyConfig)data[1];
            SetData(buildData, (ArmyConfig)data[1]);
            // Uses the icon of the first army entry training at this building for the progress bar
            // tip.
            for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
            {
                if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildData.buildingID)
                {
                    mSprIcon.spriteName = DatabaseManager.ArmyDatabase.trainingArmyList[i].Icon;
                    break;
                }
            }
        }
        else
        {
            SetData(buildDataTemp, armyConfigTemp);
        }
        // Prices after SetData so costs and time reflect the reselected army.
        SetTrainPrice();
        CheckBuildUpdate();
        // Fill width scales with the slider value over 395 pixels; a value of 0.4 gives 158.
        mSprBarBg.width = (int)(mSldArmy.value * 395);
    }


    private void CheckBuildUpdate()
    {
        if (timeId == -1)
        {
            // Ticks every second for up to int.MaxValue repeats, re-evaluating whether the
            // building is upgrading or training and swapping the count panel, bottom buttons and
            // progress bar to match.
            timeId = TimerManager.instance.Add(delegate (int value)
            {
                CheckBuilding();
                // The progress bar shows while this building has a training queue or an upgrade
                // end time, and the count panel shows only when the bar does not.
                mUpdateTimesSlider.gameObject.SetActive(this.IsCanTrain || buildData.lastTime > 0);
                this.mArmyNumParent.SetActive(!mUpdateTimesSlider.gameObject.activeInHierarchy);
                // Parsed as (!IsCanTrain && lastTime < 0) || nothing is training; the branches
                // below then set the final visibility.
                this.Prefab_Bottom.gameObject.SetActive(!IsCanTrain && buildData.lastTime < 0 || !DatabaseManager.ArmyDatabase.IsTraining());
                //正常升级					   
                if (!IsCanTrain && buildData.lastTime > 0)
                {

                    Prefab_Bottom.SetActive(false);
                    // lastTime is an absolute end time compared against the server clock SysTime.
                    int leftSeconds = buildData.lastTime - DatabaseManager.SysTime;
                    if (leftSeconds > 0)
                    {                        
                        BuildingConfig upConfig = null;
                        if (buildData.config.upgradeTo != 0)
                        {
                            upConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildData.config.upgradeTo);
                        }
                        BuildQueueData queue = DatabaseManager.BuildQueueDatabase.GetQueueForId(buildData.buildingID);
                        // Progress is elapsed over total: needTime 600 with 150 seconds left gives
                        // (600 - 150) / 600 = 0.75.
                        mUpdateTimesSlider.value = (float)(queue.needTime - (queue.endTime - DatabaseManager.SysTime)) / queue.needTime;
                        mUpdateTimeLabel.text = TimerUtil.SecondsToFormatDayTime(leftSeconds);
                        mUpdateTipLabel.text = LanguageManager.Instance.GetLanguage("BuildIsUpdate");
                    }
                }
                else if (IsCanTrain && DatabaseManager.ArmyDatabase.IsTraining())
                {
                    Prefab_Bottom.SetActive(false);
                    // Uses buildQueueData, which CheckBuilding set at the start of this same tick
                    // because IsCanTrain is true here.
                    int leftSeconds = buildQueueData.endTime - DatabaseManager.SysTime;
                    if (leftSeconds > 0)
                    {
                        mUpdateTimesSlider.value = (float)(buildQueueData.needTime - (buildQueueData.endTime - DatabaseManager.SysTime)) / buildQueueData.needTime;
                        mUpdateTimeLabel.text = TimerUtil.SecondsToFormatDayTime(leftSeconds);
                        mUpdateTipLabel.text = LanguageManager.Instance.GetLanguage("SoldierUpdate");
                    }
                }
                else
                {
                    Prefab_Bottom.SetActive(true);

                }
            }, 1f, int.MaxValue, true);
        }
    }

    private void CheckBuilding()
    {
        // Sets IsCanTrain and buildQueueData from whether any entry of trainingTimeList belongs to
        // this building; the loop stops at the first match so a later entry cannot reset it, and
        // an empty list or no match leaves false and null.
        List<BuildQueueData> infoList = DatabaseManager.BuildingDatabase.trainingTimeList;
        if (infoList.Count > 0)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                if (infoList[i].buildingId == buildData.buildingID)
                {
                    IsCanTrain = true;
                    this.buildQueueData = infoList[i];
                    break;
                }
                else
                {
                    IsCanTrain = false;
                    this.buildQueueData = null;
                }
            }
        }
        else
        {
            IsCanTrain = false;
            this.buildQueueData = null;
        }
    }

    /// <summary>
    /// Written only by CheckBuilding; true when this building has an entry in the training time
    /// list.
    /// </summary>
    private bool IsCanTrain;
    public override void Back()
    {
        // Rebuilds the list around the current building and selection.
        SetData(buildData, mSelectArmyCfg);
    }


    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            // An empty 9056 payload triggers a new request, while a payload of one item is taken
            // as the owned soldier list.
            case 9056:
                //获取兵种信息返回
                if (data.Length == 0)
                {
                    Client.Instance.ClientSender.SoldireInfoReq();
                }
                else if (data.Length == 1)
                {
                    List<Dragon.Soldier> soldiers = data[0] as List<Dragon.Soldier>;
                    SetArmyInfo(soldiers);
                }
                break;
            //刷新士兵数量（训练）
            case 9057:
                // A 9057 payload carries the army type first and the added count second.
                eArmyType type = (eArmyType)data[0];
                int num = (int)data[1];
                TrainArmyComplete(type, num);
                break;
        }
    }

    private void ResetDragItem()
    {
        dragPanel.ResetDragItem();
    }

    protected override void Dormancy()
    {
        // Undoes what Enable and the timer set up; timeId goes back to -1 so the next
        // CheckBuildUpdate starts a fresh timer.
        Message.instance.Remove(9056, this);
        Message.instance.Remove(9057, this);

        GuideManager.instance.Remove(24);
        ResetDragItem();
        // Returns the displayed model to its pool before the view sleeps.
        ClearArmyGo();
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        buildQueueData = null;
    }

    #region UI逻辑
    /// <summary>
    /// 初始化
    /// </summary>
    private void InitValue()
    {
        // One-time lookup of child controls and handler wiring; every path must exist in the
        // view's hierarchy or GetChild/FindChild lookups fail here.
        CheckResourceList = new List<bool>();
        armyItems = new Dictionary<string, ArmyItemUI>();
        mArmys = new Dictionary<eArmyType, int>();
        mArmyBtns = new List<GameObject>();
        mArmyClassBtns = new List<GameObject>();
        mDataList = new List<object>();

        GameObject go = GetChild("Bottom/ArmyItems");
        dragPanel = go.GetComponent<DragPanel>();
        // The drag panel calls SetArmy to fill each visible item and SelectedCenterCallback when
        // an item is centered.
        dragPanel.InitDragPanel(SetArmy, SelectedCenterCallback);

        mArmyNumParent = GetChild("Bottom/ArmyNum");
        mBtnTrainSpr = GetChild("Bottom/Prefab_Bottom/Btn_Train").GetComponent<UISprite>();
        mBtnNowTrainSpr = GetChild("Bottom/Prefab_Bottom/Btn_NowTrain").GetComponent<UISprite>();
        Prefab_Bottom = GetChild("Bottom/Prefab_Bottom").gameObject;
        infoBgPanel = GetChild("Center/Info_bg");
        mLabSelectArmyName = GetChild("Center/Info_bg/Spr_SelectArmy/Label").GetComponent<UILabel>();
        m_selectArmyIcon = GetChild("Center/Info_bg/Spr_SelectArmy/Sprite").GetComponent<UISprite>();
        mLabTrainCount = GetChild("Bottom/ArmyNum/Lab_Title").GetComponent<UILabel>();
        ArmyItems = GetChild("Bottom/ArmyItems").gameObject;
        armyParent = FindChild("Bottom/ArmyParent");
        _ArmyRelation = GetChild("Top/ArmyRelation").GetComponent<UISprite>();

        #region 可招募兵种
        mUpdateTimesSlider = GetChild("Bottom/Slider_Bar").GetComponent<UISlider>();
        mUpdateTipLabel = GetChild("Bottom/Slider_Bar/Lab_tip").GetComponent<UILabel>();
        mUpdateTimeLabel = GetChild("Bottom/Slider_Bar/Lab_time").GetComponent<UILabel>();
        mBtnCancel = GetChild("Bottom/Slider_Bar/Btn_Cancel").gameObject;
        mBtnAddSpped = GetChild("Bottom/Slider_Bar/Btn_AddSpeed").gameObject;
        //解决Lab_tip相关内容重叠到一起的问题
        UILabel ccLabel = GetChild("Bottom/Slider_Bar/Btn_Cancel/Label").GetComponent<UILabel>();
        // Button captions are set from language keys at startup rather than read from the prefab.
        ccLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        ccLabel = GetChild("Bottom/Slider_Bar/Btn_AddSpeed/Label").GetComponent<UILabel>();
        ccLabel.text = LanguageManager.Instance.GetLanguage("SPEEDUP");

        UIEventListener.Get(mBtnCancel).onClick = CancelCallBack;
        UIEventListener.Get(mBtnAddSpped).onClick = SppedUpCallBack;

        showInfoGo = GetChild("Center/Info_bg/Info");
        mLabLock = GetChild("Center/Info_bg/Lab_Lock").GetComponent<UILabel>();


        mLabHaveArmy = GetChild("Center/Info_bg/Lab_ArmyNum").GetComponent<UILabel>();

        _PhysicalText = GetChild("Center/Info_bg/Info/Label_Physical").GetComponent<UILabel>();
        _LoadText = GetChild("Center/Info_bg/Info/Label_LoadValue").GetComponent<UILabel>();
        _MagicText = GetChild("Center/Info_bg/Info/Label_Magic").GetComponent<UILabel>();
        _MoveSpeedText = GetChild("Center/Info_bg/Info/Label_MoveSpeed").GetComponent<UILabel>();
        _LabelDef = GetChild("Center/Info_bg/Info/Label_Def").GetComponent<UILabel>();
        _LabelDefValue = GetChild("Center/Info_bg/Info/Value_Def").GetComponent<UILabel>();

        _PhysicalValue = GetChild("Center/Info_bg/Info/Value_Physical").GetComponent<UILabel>();
        _LoadValue = GetChild("Center/Info_bg/Info/Value_LoadValue").GetComponent<UILabel>();
        _MagicValue = GetChild("Center/Info_bg/Info/Value_Magic").GetComponent<UILabel>();
        _MoveSpeedValue = GetChild("Center/Info_bg/Info/Value_MoveSpeed").GetComponent<UILabel>();

        mLabNowTrainText = GetChild("Bottom/Prefab_Bottom/Lab_NowTrain").GetComponent<UILabel>();
        mLabTrainText = GetChild("Bottom/Prefab_Bottom/Lab_Train").GetComponent<UILabel>();

        mLabNowTrainUse = GetChild("Bottom/Prefab_Bottom/Btn_NowTrain/Price").GetComponent<UILabel>();
        mLabTrainUse = GetChild("Bottom/Prefab_Bottom/Btn_Train/Price").GetComponent<UILabel>();
        mSprIcon = GetChild("Bottom/Slider_Bar/Lab_tip/Spr_icon").GetComponent<UISprite>();

        mLabTotalTitle = GetChild("Center/Info_bg/Lab_Total").GetComponent<UILabel>();
        mLabTotal = GetChild("Center/Info_bg/Lab_Total/Lab_Value").GetComponent<UILabel>();
        //滑动条
        mSldArmy = GetChild("Bottom/ArmyNum/Progress").GetComponent<UISlider>();
        // Slider changes go to ProgressChange and typed numbers to NumChange.
        EventDelegate.Add(mSldArmy.onChange, ProgressChange);
        //输入框
        mInputArmyNum = GetChild("Bottom/ArmyNum/Num").GetComponent<UIInput>();
        EventDelegate.Add(mInputArmyNum.onChange, NumChange);
        mSprBarBg = GetChild("Bottom/ArmyNum/Progress/BarBg").GetComponent<UISprite>();
        mArmyPlus = GetChild("Bottom/ArmyNum/Progress/Plus");
        UIEventListener.Get(mArmyPlus).onClick = OnClickArmyPlus;
        mArmySubtract = GetChild("Bottom/ArmyNum/Progress/Subtract");
        UIEventListener.Get(mArmySubtract).onClick = OnClickArmySubtract;

        UIEventListener.Get(mBtnTrainSpr.gameObject).onClick = OnClickTrain;
        UIEventListener.Get(mBtnNowTrainSpr.gameObject).onClick = OnClickNowTrain;

        _PhysicalText.text = LanguageManager.Instance.GetLanguage("HP");
        _LoadText.text = LanguageManager.Instance.GetLanguage("LOAD");
        _MagicText.text = LanguageManager.Instance.GetLanguage("ATK");
        _MoveSpeedText.text = LanguageManager.Instance.GetLanguage("MOVESPEED");
        _LabelDef.text = LanguageManager.Instance.GetLanguage("DEFENCEMINE");

        mLabNowTrainText.text = LanguageManager.Instance.GetLanguage("NOW_TRAIN");
        mLabTrainUse.text = LanguageManager.Instance.GetLanguage("ArmyHave");
        mLabTotalTitle.text = LanguageManager.Instance.GetLanguage("InvestigationBaseArmyTitle");

        // Buttons Item1..Item5 and Item1..Item4; their click handlers parse the last character of
        // the name as the 1-based index, so names must end in a single digit.
        for (int i = 1; i < 6; i++)
        {
            GameObject go1 = FindChild("Top/ArmyButtons/Item" + i).gameObject;
            mArmyBtns.Add(go1);
            UIEventListener.Get(go1).onClick = OnClickArmyBtn;
        }
        for (int i = 1; i < 5; i++)
        {
            GameObject go1 = FindChild("Bottom/ArmyClassButtons/Item" + i).gameObject;
            mArmyClassBtns.Add(go1);
            UIEventListener.Get(go1).onClick = OnClickArmyClassBtn;
        }

        #endregion

        mLab_Coin = GetChild("Bottom/ArmyNum/Rescours/Lab_Coin").GetComponent<UILabel>();
        mLab_Wood = GetChild("Bottom/ArmyNum/Rescours/Lab_Wood").GetComponent<UILabel>();
        mLab_Iron = GetChild("Bottom/ArmyNum/Rescours/Lab_Iron").GetComponent<UILabel>();
        mLab_Stone = GetChild("Bottom/ArmyNum/Rescours/Lab_Stone").GetComponent<UILabel>();
        mCoin_Add = GetChild("Bottom/ArmyNum/Rescours/Lab_Coin/Spr_ShowAdd").gameObject;
        mWood_Add = GetChild("Bottom/ArmyNum/Rescours/Lab_Wood/Spr_ShowAdd").gameObject;
        mIron_Add = GetChild("Bottom/ArmyNum/Rescours/Lab_Iron/Spr_ShowAdd").gameObject;
        mStone_Add = GetChild("Bottom/ArmyNum/Rescours/Lab_Stone/Spr_ShowAdd").gameObject;

        mOtherBtn = GetChild("Center/OtherBtn").gameObject;
        UIEventListener.Get(mOtherBtn).onClick = OnClickOtherBtn;

        armyClass = GetChild("Bottom/ArmyClassButtons").GetComponent<TweenScale>();

        UITexture bg1 = GetChild("Top/renderQueue2488/Img_Bg1").GetComponent<UITexture>();
        bg1.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", "bg");
        UITexture bg2 = GetChild("Top/renderQueue2488/Img_Bg2").GetComponent<UITexture>();
        bg2.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", "bg");

        UITexture bg3 = GetChild("Bottom/renderQueue2489/Img_Plate").GetComponent<UITexture>();
        bg3.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", "bg_tai");

        eftParent = GetChild("Center/Eft").transform;
        mRenderQueue = GetChild("Bottom/renderQueue2489").transform;

        // Animation handle for the item strip, played forward by SetData each time the list is
        // rebuilt.
        animCode = TweenLogic.Instance.AddAnim(GetChild("Bottom/ArmyItems"));
        
        // Only the first army button starts highlighted, matching the initial curSelectArmy of 1.
        for (int i = 0; i < mArmyBtns.Count; i++)
        {
            if (i == 0) continue;
            mArmyBtns[i].transform.Find("Select").gameObject.SetActive(false);
        }

        // Each resource label opens the fast shop for its own resource through ResourcesCallBack,
        // which tells them apart by GameObject name.
        UIEventListener.Get(mLab_Coin.gameObject).onClick = ResourcesCallBack;
        UIEventListener.Get(mLab_Wood.gameObject).onClick = ResourcesCallBack;
        UIEventListener.Get(mLab_Stone.gameObject).onClick = ResourcesCallBack;
        UIEventListener.Get(mLab_Iron.gameObject).onClick = ResourcesCallBack;
    }

    private GameObject infoBgPanel;
    /// <summary>
    /// Arguments of the last Enable that carried data, reused when Enable is called without any.
    /// </summary>
    BuildingData buildDataTemp;
    ArmyConfig armyConfigTemp;
    /// <summary>
    /// 设置data数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="armyCfg"></param>
    private void SetData(BuildingData data, ArmyConfig armyCfg)
    {
        // Rebuilds the army list, centers the drag panel on armyCfg and highlights the matching
        // column button.
        TweenLogic.Instance.PlayAnimForward(animCode);
        buildData = data;
        // These two steps read the previous call's mDataList before it is rebuilt below; on the
        // first call the list is empty and a null armyCfg leaves n at 0, otherwise a null armyCfg
        // falls back to the current row and column.
        if (mSelectArmyCfg == null && mDataList.Count > 0)
        {
            mSelectArmyCfg = (ArmyConfig)mDataList[curSelectArmyClass * 5 - 1 - (5 - curSelectArmy)];
        }
        if (armyCfg == null && mSelectArmyCfg != null)
        {
            mSelectArmyCfg = (ArmyConfig)mDataList[curSelectArmyClass * 5 - 1 - (5 - curSelectArmy)];
            armyCfg = mSelectArmyCfg;
        }

        // Configs with armyType above 300 are skipped and only type 1 configs are listed.
        armyCfgs = new List<ArmyConfig>(DatabaseManager.ArmyDatabase.CurrentArmyCfg.Values);

        int n = 0;
        mDataList = new List<object>();
        for (int i = 0; i < armyCfgs.Count; i++)
        {
            if (armyCfgs[i].armyType > 300) continue;
            if (armyCfgs[i].type == 1)
            {
                mDataList.Add(armyCfgs[i]);
            }

            // n ends as the list index of the config with the requested army type, or 0 when none
            // matches.
            if (armyCfg != null && armyCfgs[i].type == 1 && armyCfgs[i].armyType == armyCfg.armyType)
            {
                n = mDataList.Count - 1;
            }
        }

        dragPanel.SetItemInfo(mDataList);
        dragPanel.SetItemData(n);

        for (int i = 0; i < mArmyBtns.Count; i++)
        {
            Transform Select = mArmyBtns[i].transform.Find("Select");
            Transform Unselect = mArmyBtns[i].transform.Find("Unselect");
            // n % 5 is the column; n = 7 highlights the third army button.
            Select.gameObject.SetActive(i == (n % 5));
            Unselect.gameObject.SetActive(i != (n % 5));
        }
    }

    /// <summary>
    /// 拥有兵种信息
    /// </summary>
    /// <param name="soldiers"></param>
    private void SetArmyInfo(List<Dragon.Soldier> soldiers)
    {
        // Rebuilds counts from scratch; a repeated soldier id keeps its last count in mArmys while
        // armyAllNum adds every entry, and a null or empty list leaves both empty.
        mArmys.Clear();
        armyAllNum = 0;
        if (soldiers != null && soldiers.Count > 0)
        {
            for (int i = 0; i < soldiers.Count; i++)
            {
                eArmyType type = (eArmyType)soldiers[i].soldier_id;
                int num = soldiers[i].soldier_num;
                armyAllNum += num;

                mArmys[type] = num;
            }
        }
        // Refreshes owned count, capacity and batch size for the current selection.
        SetTrainInfo();
    }

    /// <summary>
    /// 兵种训练完成
    /// </summary>
    /// <param name="type">兵种类型</param>
    /// <param name="addNum">添加兵种个数</param>
    private void TrainArmyComplete(eArmyType type, int addNum)
    {
        int count;
        // TryGetValue yields 0 for a type not yet owned, so a first batch of 30 stores 30; the
        // total rises by the same amount.
        mArmys.TryGetValue(type, out count);
        count += addNum;
        mArmys[type] = count;

        armyAllNum += addNum;
        SetTrainInfo();
    }

    private void SetArmy(GameObject go, object data)
    {
        // Fills one drag panel item, creating its wrapper on first use.
        ArmyConfig cfg = data as ArmyConfig;
        ArmyItemUI now = null;
        if (!armyItems.TryGetValue(go.name, out now))
        {
            now = new ArmyItemUI(go);
            armyItems.Add(go.name, now);
        }
        // Item lock state here depends only on building level; the prerequisite army check happens
        // in SelectedCenterCallback.
        bool isUnLock = buildData.Level >= cfg.unLockLimit;
        now.SetInfo(cfg, isUnLock);
    }

    private void SelectedCenterCallback(GameObject go, object data)
    {

        // Central refresh for a new selection: lock state, labels, model, stats, counts and class
        // buttons; go is not read, so OnClickArmyClassBtn may pass null.
        mSelectArmyCfg = data as ArmyConfig;
        //判断兵种是否具备解锁条件
        islock = false;
        // Only level-1 configs with a prerequisite army compare that army type's current level
        // with the level of the required config; every other config counts as met.
        if (!mSelectArmyCfg.unLockArmyLimit.Equals(0) && mSelectArmyCfg.level == 1)
        {
            int lockTypeLevel = DatabaseManager.ArmyDatabase.GetArmyCfgReturnCurTypeCfgByType(mSelectArmyCfg.unLockArmyLimit).level;
            islock = lockTypeLevel >= DatabaseManager.ArmyDatabase.GetArmyCfg(mSelectArmyCfg.unLockArmyLimit).level;
        }
        else { islock = true; }
        isUnlock = buildData.Level >= mSelectArmyCfg.unLockLimit;
        showInfoGo.SetActive(isUnlock && islock);
        mLabLock.gameObject.SetActive(!isUnlock || !islock);
        if (isUnlock && islock)
        {
            mBtnNowTrainSpr.spriteName = "Btn_green";
            mBtnTrainSpr.spriteName = "Btn_blue";
        }
        else
        {
            if (!islock)
            {
                // Message naming the prerequisite army and the level it needs.
                string unlockArmy = LanguageManager.Instance.GetLanguage(DatabaseManager.ArmyDatabase.GetArmyCfgReturnCurTypeCfgByType(mSelectArmyCfg.unLockArmyLimit).name.ToString());
                tipText = string.Format(LanguageManager.Instance.GetLanguage("NeedArmyTitle2"), unlockArmy, DatabaseManager.ArmyDatabase.GetUnLockLevel(mSelectArmyCfg.unLockArmyLimit));
            }
            // Written after the prerequisite message, so when both checks fail the building-level
            // message is the one shown and alerted.
            if (!isUnlock)
            { 
                tipText = string.Format(LanguageManager.Instance.GetLanguage("NeedTrainLevel"), mSelectArmyCfg.unLockLimit);
            }
            mLabLock.text = tipText;
            mBtnNowTrainSpr.spriteName = "Btn_gray";
            mBtnTrainSpr.spriteName = "Btn_gray";
        }

        string name = LanguageManager.Instance.GetLanguage(mSelectArmyCfg.name.ToString());
        // The level is appended only when unlocked, e.g. "Name Lv.3".
        mLabSelectArmyName.text = isUnlock ? string.Format("{0} Lv.{1}", name, mSelectArmyCfg.level) : name;


        ArtsConfig cfg1 = ConfigManager.Instance.GetConfig<ArtsConfig>(mSelectArmyCfg.icon);
        // The atlas is set before the sprite name; with no art config the previous sprite name
        // stays.
        m_selectArmyIcon.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
        if (cfg1 != null)
        {
            m_selectArmyIcon.spriteName = cfg1.pathWithName;
        }

        // Swaps the 3D model, then updates the relation icon.
        SetArmyGo(mSelectArmyCfg);
        _ArmyRelation.spriteName = DatabaseManager.ArmyDatabase.GetArmyRelation(mSelectArmyCfg);
        // Wigwam count is refreshed before SetTrainInfo so cost halving uses the current value.
        WigwamCount = DatabaseManager.BuildingDatabase.GetBuildingCount(eBuildingType.Wigwam);
        SetValue();
        SetTrainInfo();

        // Runs last because it compares each row's config with the new mSelectArmyCfg.
        CheckClassBtn();
    }

    private void SetArmyGo(ArmyConfig cfg)
    {

        // The old model is returned under lastArmyCfg before lastArmyCfg is replaced; reversing
        // these steps would file it under the new config's pool key.
        ClearArmyGo();


        lastArmyCfg = cfg;
        string resUrl = GetResUrl(cfg);
        armyGo = PoolManager.Instance.GetAtPool(resUrl, armyParent);
    }
    private string GetResUrl(ArmyConfig cfg)
    {
        // Pool key is "Prefabs/UI/" plus the art path of cfg.res, used both to fetch and to return
        // models.
        ArtsConfig cfg1 = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res);
        string path = cfg1.pathWithName;
        string resUrl = "Prefabs/UI/" + path;
        return resUrl;
    }

    private void ClearArmyGo()
    {
        if (armyGo != null)
        {
            PoolManager.Instance.AddToPool(GetResUrl(lastArmyCfg), armyGo);
            armyGo = null;
        }
    }

    /// <summary>
    /// 设置属性值
    /// </summary>
    private void SetValue()
    {
        // Each stat label shows the base value plus the signed sum of bonuses: attack, hp and
        // defence add army database, gem and item buff bonuses, while load and move speed add only
        // the army database bonus, and load and defence only show a positive sum.
        ArmyDatabase armyDB = DatabaseManager.ArmyDatabase;
        int type = mSelectArmyCfg.armyType;
        string format;
        long num;

        _MagicValue.text = mSelectArmyCfg.atk.ToString();
        num = armyDB.GetArmyAddValue(eAddParam.Attack, mSelectArmyCfg);
        num += DatabaseManager.PlayerDatabase.Player.GetGemAddNum(eAddParam.Attack, (eArmyType)type);
        num += DatabaseManager.ItemDatabase.GetBuffConfigOnArmy(type, eAddParam.Attack);
        // Attack 120 with bonuses 10 + 5 - 3 = 12 gives "120[76FF78] +12[-]"; a sum of 0 leaves
        // the bare base value.
        if (num != 0)
        {
            format = num > 0 ? addStr : cutStr;
            num = num > 0 ? num : -num;
            _MagicValue.text += string.Format(format, num);
        }
        _PhysicalValue.text = mSelectArmyCfg.hp.ToString();
        num = armyDB.GetArmyAddValue(eAddParam.Hp, mSelectArmyCfg);
        num += DatabaseManager.PlayerDatabase.Player.GetGemAddNum(eAddParam.Hp, (eArmyType)type);
        num += DatabaseManager.ItemDatabase.GetBuffConfigOnArmy(type, eAddParam.Hp);
        if (num != 0)
        {
            format = num > 0 ? addStr : cutStr;
            num = num > 0 ? num : -num;
            _PhysicalValue.text += string.Format(format, num);
        }
        _LoadValue.text = mSelectArmyCfg.weight.ToString();
        num = armyDB.GetArmyAddValue(eAddParam.Load, mSelectArmyCfg);
        if (num > 0)
        {

            _LoadValue.text += string.Format(addStr, num);
        }
        _MoveSpeedValue.text = mSelectArmyCfg.speed.ToString();
        num = armyDB.GetArmyAddValue(eAddParam.MoveSpeed, mSelectArmyCfg);
        if (num != 0)
        {
            format = num > 0 ? addStr : cutStr;
            num = num > 0 ? num : -num;
            _MoveSpeedValue.text += string.Format(format, num);
        }
        _LabelDefValue.text = mSelectArmyCfg.def.ToString();
        num = armyDB.GetArmyAddValue(eAddParam.Defrate, mSelectArmyCfg);
        num += DatabaseManager.PlayerDatabase.Player.GetGemAddNum(eAddParam.Defrate, (eArmyType)type);
        num += DatabaseManager.ItemDatabase.GetBuffConfigOnArmy(type, eAddParam.Defrate);
        if (num > 0)
        {
            format = num > 0 ? addStr : cutStr;
            num = num > 0 ? num : -num;
            _LabelDefValue.text += string.Format(format, num);
        }

    }

    /// <summary>
    /// 设置训练信息
    /// </summary>
    private void SetTrainInfo()
    {
        int count = 0;
        // Count is 0 when the selected type is not owned.
        mArmys.TryGetValue((eArmyType)mSelectArmyCfg.armyType, out count);
        mLabHaveArmy.text = string.Format(LanguageManager.Instance.GetLanguage("HaveArmy"), count, LanguageManager.Instance.GetLanguage(mSelectArmyCfg.name.ToString()));
        RefreshTrainCount();
    }

    private void SetTrainPrice()
    {
        // Order matters: costs are zeroed, time is derived from mTrainCount, totals and diamonds
        // from count and time, and the labels then read the fields SetTrainCost wrote.
        ClearResInfo();
        trainTime = RefreshTrainTime(mTrainCount); //训练时间
        SetTrainCost(mTrainCount, trainTime); //花费
        GetResourecesInfo(mSelectArmyCfg);
    }

    private void RefreshTrainCount()
    {
        // Slider and input colliders are re-enabled on every refresh.
        var goTempcp = (mSldArmy.GetComponent<BoxCollider>() as Collider);
        goTempcp.enabled = true;
        goTempcp = (mInputArmyNum.GetComponent<BoxCollider>() as Collider);
        goTempcp.enabled = true;
        //刷新可招募兵种数量
        mTrainableCount = DatabaseManager.BuildingDatabase.GetWigwamArmyCount();
        // A negative capacity is treated as 0.
        mTrainableCount = Mathf.Max(0, mTrainableCount);
        mLabTotal.text = armyAllNum.ToString();
        // Takes the affordable count and caps it by capacity: 250 affordable with capacity 100
        // gives 100.
        SetTrainCount(mSelectArmyCfg); //资源最大可以训练多少士兵
        mTrainCount = mTrainCount >= mTrainableCount ? mTrainableCount : mTrainCount;
        tempCount = mTrainCount;
        mLabTrainCount.text = "/" + mTrainableCount;
        mInputArmyNum.value = mTrainCount.ToString();//当前训练队伍数量 
    }

    /// <summary>
    /// 根据金币 机会训练兵种数量
    /// </summary>
    /// <param name="cfg"></param>
    private void SetTrainCount(ArmyConfig cfg)
    {
        // Per-unit costs are element 2 of each trainCost entry; key "1" (gold) is indexed directly
        // and must exist, while "2", "3" and "4" (wood, stone, iron) count as 0 when missing;
        // these locals shadow the fields of the same names.
        int needGold = mSelectArmyCfg.trainCost["1"][2];
        int needWood, needStone, needIron;
        {
            List<int> cost;


            needWood = 0;
            needStone = 0;
            needIron = 0;

            if (mSelectArmyCfg.trainCost.TryGetValue("2", out cost))
            {
                needWood = cost[2];
            }
            if (mSelectArmyCfg.trainCost.TryGetValue("3", out cost))
            {
                needStone = cost[2];
            }
            if (mSelectArmyCfg.trainCost.TryGetValue("4", out cost))
            {
                needIron = cost[2];
            }
        }

        // Integer halving, so a unit cost of 15 becomes 7.
        if (WigwamCount >= 11)
        {
            needGold /= 2;
            needWood /= 2;
            needStone /= 2;
            needIron /= 2;
        }

        int hasGold = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        int hasWood = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        int hasStone = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Stone);
        int hasIron = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.IronOre);
        // Affordable count is the minimum of have / need over costed resources; 1000 gold at 30
        // gives 33 and 500 wood at 20 gives 25, so 25, and zero-cost resources are skipped.
        int count = hasGold / needGold;
        if (needWood != 0 && count > hasWood / needWood)
        {
            count = hasWood / needWood;
        }
        if (needStone != 0 && count > hasStone / needStone)
        {
            count = hasStone / needStone;
        }
        if (needIron != 0 && count > hasIron / needIron)
        {
            count = hasIron / needIron;
        }
        mTrainCount = count;
    }

    /// <summary>
    /// 计算总训练时间
    /// </summary>
    /// <param name="count"></param>
    private int RefreshTrainTime(int count)
    {
        // Workers assigned to this building shorten the time through worker1 below.
        int worker = DatabaseManager.FarmerDatabase.GetInfo(buildData.ID);
        float speed = float.Parse(LanguageManager.Instance.GetParameter("TrainingParam"));

        // Base time is per-unit time times count.
        int timer = mSelectArmyCfg.trainTime * count;


        float lss = PlayerNumerical.instance.GetTrainAddSpeed()+ PlayerNumerical.instance.GetTrainBasicSpeed();

        // With 3 workers, mainFarmerMax 4 and TrainingParam 2, worker1 = 1 - 2 / 8 = 0.75.
        float worker1 = 1f - ((worker - 1) / (buildData.config.mainFarmerMax * speed));

        // Speed bonuses divide and workers scale: base 200 with lss 0.25 gives 200 / 1.25 = 160,
        // times 0.75 = 120, rounded up.
        timer = Mathf.CeilToInt(timer / (1 + lss) * worker1);

        mLabTrainText.text = TimerUtil.SecondsToFormatTime(timer);

        return timer;
    }

    /// <summary>
    /// 计算
    /// </summary>
    /// <param name="trainCount"></param>
    /// <param name="trainTime"></param>
    private void SetTrainCost(int trainCount, int trainTime)
    {
        // A zero or negative count clears all cost fields and the diamond price and shows "0".
        if (trainCount <= 0)
        {
            needGold = 0;
            needWood = 0;
            needStone = 0;
            needIron = 0;
            costDiamond = 0;
            mLabNowTrainUse.text = "0";
            return;
        }
        // Totals are unit cost times count, halved after multiplying: 3 units at 7 wood is 21,
        // halved to 10; a resource without a trainCost key keeps the 0 that ClearResInfo wrote.
        needGold = mSelectArmyCfg.trainCost["1"][2] * trainCount;

        {
            List<int> cost;
            if (mSelectArmyCfg.trainCost.TryGetValue("2", out cost))
            {
                needWood = cost[2] * trainCount;
            }
            if (mSelectArmyCfg.trainCost.TryGetValue("3", out cost))
            {
                needStone = cost[2] * trainCount;
            }
            if (mSelectArmyCfg.trainCost.TryGetValue("4", out cost))
            {
                needIron = cost[2] * trainCount;
            }
        }

        if (WigwamCount >= 11)
        {
            needGold = needGold / 2;
            needWood = needWood / 2;
            needStone = needStone / 2;
            needIron = needIron / 2;
        }
        string goldColor = ButtonLabelColor(needGold) ? "[ff0000]" : "[FFFDC6]";

        Dictionary<eProperty, int> dic = new Dictionary<eProperty, int>();
        dic.Add(eProperty.Gold, needGold);
        dic.Add(eProperty.Wood, needWood);
        dic.Add(eProperty.Stone, needStone);
        dic.Add(eProperty.IronOre, needIron);
        // Diamond price for instant training is derived from the total time and the four resource
        // totals.
        costDiamond = MathUtil.ImmediatelyComplete(trainTime, dic);
        mLabNowTrainUse.text = MathUtil.SetDiamondNum(costDiamond);
    }

    //检测金币代币是不是足够
    private bool ButtonLabelColor(int needCold)
    {
        // Returns true when the player has less gold than needCold.
        int hasGold = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        if (needCold > hasGold)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 按钮回调

    /// <summary>
    /// 立即训练
    /// </summary>
    /// <param name="go"></param>
    private void OnClickNowTrain(GameObject go)
    {
        // A positive lastTime means the building is upgrading, so training is refused with an
        // alert.
        if (buildData.lastTime > 0)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("GRADING"), LanguageManager.Instance.GetLanguage("2010201"), string.Empty), 260);
            return;
        }
        if (isUnlock && islock)
        {
            // Sends the request with mode 1, as opposed to mode 2 for normal training, only after
            // CheckUpDiamond accepts costDiamond; this view stays open.
            if (MathUtil.CheckUpDiamond(costDiamond))
            {
                Client.Instance.ClientSender.TrainSoldier(1, (eArmyType)mSelectArmyCfg.armyType, buildData.buildingID, (uint)mTrainCount, 0);
            }
        }
        else
        {
            UIManager.AlertView(tipText, 260);
        }
    }

    /// <summary>
    /// 训练
    /// </summary>
    /// <param name="go"></param>
    private void OnClickTrain(GameObject go)
    {
        if (buildData.lastTime > 0)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("GRADING"), LanguageManager.Instance.GetLanguage("2010201"), string.Empty), 260);
            return;
        }
        if (!isUnlock || !islock)
        {
            UIManager.AlertView(tipText, 260);
            return;
        }
        ArmyConfig config = mSelectArmyCfg;
        // NumList is rebuilt with every shortfall, and because the checks run iron, stone, wood,
        // gold, later ones overwrite type: short on wood and iron opens the wood shop while
        // NumList holds both amounts.
        ShopItemDataBase.NumList.Clear();
        eShopType type = eShopType.None;
        eProperty propertyType = eProperty.Gold;
        int ownNum = 0;
        int hasGold = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        int hasWood = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        int hasStone = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Stone);
        int hasIron = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.IronOre);
        if (hasIron < needIron)
        {
            type = eShopType.FastShopIronOre;
            ownNum = needIron;
            propertyType = eProperty.IronOre;
            ShopItemDataBase.NumList[propertyType] = needIron;
        }
        if (hasStone < needStone)
        {
            type = eShopType.FastShopStone;
            ownNum = needStone;
            propertyType = eProperty.Stone;
            ShopItemDataBase.NumList[propertyType] = needStone;
        }
       
        if (hasWood < needWood)
        {
            type = eShopType.FastShopWood;
            ownNum = needWood;
            propertyType = eProperty.Wood;
            ShopItemDataBase.NumList[propertyType] = needWood;

        }
        if (hasGold < needGold)
        {
            type = eShopType.FastShopGold;
            ownNum = needGold;
            propertyType = eProperty.Gold;
            ShopItemDataBase.NumList[propertyType] = needGold;

        }
        if (type == eShopType.None)
        {
            // With no shortfall the request goes out with mode 2 and the view closes back to the
            // main UI.
            Client.Instance.ClientSender.TrainSoldier(2, (eArmyType)config.armyType, buildData.buildingID, (uint)mTrainCount, 0);
            UIManager.Instance.HideView<TrainSoldierView>("TrainSoldierView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        }
        else
        {
            UIManager.Instance.ShowView("FastShopView", type, (long)ownNum, 0, true, false);
        }
    }


    #region 按钮回调
    /// <summary>
    /// 加速
    /// </summary>
    /// <param name="go"></param>
    private void SppedUpCallBack(GameObject go)
    {
        // Building queue time takes precedence and opens upgrade acceleration; otherwise training
        // acceleration is offered; both open ItemAccView and send 9019 with type, total time, end
        // time, an item callback and a free or diamond callback.
        if (DatabaseManager.BuildingDatabase.GetBuildQueueAllTime(buildData) > 0)
        {
            int allTime = DatabaseManager.BuildingDatabase.GetBuildQueueAllTime(buildData);
            UIManager.Instance.ShowView("ItemAccView");
            Message.instance.Send(9019, eAccType.BuildAcc, allTime, buildData.lastTime, new Action<int, int, bool>(delegate (int id, int num, bool isfree)
            {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildData, isfree, NewItem(id, num));
            }), new Action<bool>(delegate (bool isfree)
            {
                DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildData, isfree);
            }), buildData);
        }
        else if (DatabaseManager.ArmyDatabase.IsTraining())
        {
            ArmyData data = null;
            // No break, so the last matching entry wins.
            for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
            {
                if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildData.buildingID)
                {
                    data = DatabaseManager.ArmyDatabase.trainingArmyList[i];
                }
            }
            if (data != null)
            {
                UIManager.Instance.ShowView("ItemAccView");
                Message.instance.Send(9019, eAccType.ArmyAcc, data.trainAllTime, data.trainEndTime, new Action<int, int, bool>(delegate (int id, int num, bool isfree)
                {
                    // Item acceleration uses mode 2 with the chosen item, and diamond acceleration
                    // uses mode 1 with no item.
                    Client.Instance.ClientSender.AccTrainSoldier(2, NewItem(id, num), buildData.buildingID);//道具
                }), new Action<bool>(delegate (bool isfree)
                {
                    Client.Instance.ClientSender.AccTrainSoldier(1, null, buildData.buildingID);//钻石
                }), buildData);
            }
        }

    }

    /// <summary>
    /// 取消
    /// </summary>
    /// <param name="go"></param>
    private void CancelCallBack(GameObject go)
    {
        UIManager.DialogCallBack ll = null;
        string content = string.Empty;
        // An upgrade cancel is offered first; a training cancel only for the three training
        // building types while this building trains; otherwise no dialog opens.
        if (buildData.State == eBuildingState.Levelup)
        {
            content = LanguageManager.Instance.GetLanguage("CancelLevel");
            ll = delegate ()
            {
                DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.CancleLevelUp, buildData.ID, buildData.config, 0);
                UIManager.Instance.ShowView("MainUIView");
            };
        }
        else
        if (DatabaseManager.ArmyDatabase.IsTraining())
        {            
            if (buildData.Type == eBuildingType.Training || buildData.Type == eBuildingType.Training2 || buildData.Type == eBuildingType.Training3)
            {
                if (DatabaseManager.ArmyDatabase.IsTraining(buildData.buildingID))
                {
                    content = LanguageManager.Instance.GetLanguage("CancelTrain");
                    ll = delegate ()
                    {
                        Client.Instance.ClientSender.CancelTrainSoldier(buildData.buildingID);
                    };
                }
            }
        }
        if (ll != null)
        {
            UIManager.Dialog("", content, null, ll, true);
        }

    }


    /// <summary>
    /// 士兵数量滑动条。滑动时，player看到数量的小于等于最多数量
    /// </summary>
    private void ProgressChange()
    {
        // Slider value is scaled by capacity and rounded, so 0.25 of 40 gives 10; SelectNum clamps
        // it and ResetSliderValue syncs bar and input, and an unchanged count skips that step.
        int num = Mathf.RoundToInt(mSldArmy.value * mTrainableCount);
        if (num != SelectNum)
        {
            SelectNum = num;
            ResetSliderValue(SelectNum);
        }
        SetTrainPrice();
    }

    /// <summary>
    /// 手动设置士兵数量
    /// </summary>
    private void NumChange()
    {
        int num;
        // A failed parse leaves num at 0 and skips the clamp; otherwise num is clamped to
        // 1..capacity, so "500" with capacity 120 becomes 120.
        if (int.TryParse(mInputArmyNum.value, out num))
        {
            num = num < 1 ? 1 : num;
            num = num > mTrainableCount ? mTrainableCount : num;
        }
        mTrainCount = num;
        // A count of 0 dims and disables both train buttons.
        if (mTrainCount > 0)
        {
            mBtnTrainSpr.color = Color.white;
            mBtnNowTrainSpr.color = Color.white;
            var ifx = mBtnTrainSpr.GetComponent<BoxCollider>();
            (ifx as Collider).enabled = true;
            ifx = mBtnNowTrainSpr.GetComponent<BoxCollider>();
            (ifx as Collider).enabled = true;
        }
        else
        {
            mBtnTrainSpr.color = Color.black;
            mBtnNowTrainSpr.color = Color.black;
            (mBtnTrainSpr.GetComponent<BoxCollider>() as Collider).enabled = false;
            (mBtnNowTrainSpr.GetComponent<BoxCollider>() as Collider).enabled = false;
        }
        // 30 of 120 gives 0.25; with capacity 0 the ratio is NaN, the comparison fails and the
        // slider goes to 0.
        mSldArmy.value = mTrainCount / (float)mTrainableCount > 0 ? mTrainCount / (float)mTrainableCount : 0.0f;
        mInputArmyNum.value = mTrainCount.ToString();
        SetTrainPrice();
    }

    /// <summary>
    /// 通过加减按钮改变士兵数量
    /// </summary>
    private void ResetSliderValue(int num)
    {
        // Same NaN guard as NumChange; the fill width follows the slider over 395 pixels.
        mSldArmy.value = num / (float)mTrainableCount > 0 ? num / (float)mTrainableCount : 0.0f;
        mSprBarBg.width = (int)(mSldArmy.value * 395);
        mInputArmyNum.value = num.ToString();
    }

    /// <summary>
    /// 选择兵种职业
    /// </summary>
    private void OnClickArmyClassBtn(GameObject go)
    {
        if (go != null)
        {
            // Class from the last name character, e.g. Item3 gives 3; clicking the current class
            // does nothing.
            int id = int.Parse(go.name.Substring(go.name.Length - 1));
            if (id == curSelectArmyClass) return;
            curSelectArmyClass = id;
        }

        // go is null when called from OnClickArmyBtn, which skips the early return and forces a
        // refresh; row 2, column 3 gives 2 * 5 - 1 - 2 = 7.
        SelectedCenterCallback(go, mDataList[curSelectArmyClass * 5 - 1 - (5- curSelectArmy)]);
        SetTrainPrice();
    }

    /// <summary>
    /// 选择兵种按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickArmyBtn(GameObject go)
    {
        // Column from the last name character; choosing a new column resets the class row to 1.
        int id = int.Parse(go.name.Substring(go.name.Length - 1));
        if (id == curSelectArmy) return;
        curSelectArmy = id;
        curSelectArmyClass = 1;
        for (int i = 0; i < mArmyBtns.Count; i++)
        {
            Transform Select = mArmyBtns[i].transform.Find("Select");
            Transform Unselect = mArmyBtns[i].transform.Find("Unselect");
            Select.gameObject.SetActive(i == id - 1);
            Unselect.gameObject.SetActive(i != id - 1);
        }

        // Passing null refreshes the selection with the new column.
        this.OnClickArmyClassBtn(null);
    }

    /// <summary>
    /// +
    /// </summary>
    /// <param name="go"></param>
    private void OnClickArmyPlus(GameObject go)
    {
        // The clamp keeps the count within 1..capacity before slider, bar and input are synced.
        SelectNum++;
        ResetSliderValue(SelectNum);
    }

    /// <summary>
    /// -
    /// </summary>
    /// <param name="go"></param>
    private void OnClickArmySubtract(GameObject go)
    {
        SelectNum--;
        ResetSliderValue(SelectNum);
    }

    #endregion
    #region 兵种显示（菜单）
    /// <summary>
    /// 判断兵种是否满足解锁条件
    /// </summary>
    private void CheckClassBtn()
    {
        // For each class row i, the button shows the config in the current column at index
        // curSelectArmy - 1 + i * 5; column 2, row index 3 gives 16.
        for (int i = 0; i < mArmyClassBtns.Count; i++)
        {
            //当前按钮待解锁的兵种信息      
            ArmyConfig cfg = (ArmyConfig)mDataList[curSelectArmy - 1 + i * 5];
            //检测七兵种对应的待解锁条件的兵种的等级是否满足需求（PS：type相同的兵种下等级相同，所以找到兵种类型对应的等级即可
            //检测玩家是否拥有兵种解锁需要的特定兵种，有的话直接返回
            string str = string.Empty;
            if (!cfg.unLockArmyLimit.Equals(0))
            {
                str = DatabaseManager.ArmyDatabase.GetArmyCfgReturnCurTypeCfgByType(cfg.unLockArmyLimit).id.ToString();
            }

            bool unLock;
            if (!str.Equals(string.Empty))
            {
                // The last two characters of the required type's current config id are parsed as a
                // number and must reach GetUnLockLevel; the building level is checked first, so an
                // id ending "04" against a required 5 stays locked.
                string unType = str.Substring(str.Length - 2, 2);
                unLock = buildData.Level >= cfg.unLockLimit ? !(int.Parse(unType) < DatabaseManager.ArmyDatabase.GetUnLockLevel(cfg.unLockArmyLimit)) : false;
            }
            else
            {
                unLock = buildData.Level >= cfg.unLockLimit;
            }
            // Highlights only the row holding the selected config and overlays a lock where the
            // row is not unlocked.
            mArmyClassBtns[i].transform.Find("Select/Select").gameObject.SetActive(cfg.id.Equals(mSelectArmyCfg.id));
            mArmyClassBtns[i].transform.Find("Select/Lock").gameObject.SetActive(!unLock);
            string resUrl = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res3).pathWithName;
            mArmyClassBtns[i].transform.Find("Select/Icon").GetComponent<UISprite>().spriteName = resUrl;
        }
    }

    #endregion

    /// <summary>
    /// 获取道具
    /// </summary>
    /// <returns></returns>
    private Dragon.Item NewItem(int id, int num)
    {
        // Wraps an item id and count for the acceleration requests.
        Dragon.Item item = new Dragon.Item();
        item.item_id = id;
        item.item_num = num;
        return item;
    }
    #endregion

    #region 显示资源不足
    UILabel mLab_Coin, mLab_Wood, mLab_Iron, mLab_Stone;
    GameObject mCoin_Add, mWood_Add, mIron_Add, mStone_Add;

    void ResourcesCallBack(GameObject go)
    {
        // The label name picks the shop; the amount is the total from the last GetResourecesInfo
        // when the player has less, else 0, and an unknown name opens type None with the previous
        // NeedNum.
        eShopType type = eShopType.None;
        Player player = DatabaseManager.PlayerDatabase.Player;

        long gold = player.GetPropertyValue(eProperty.Gold);
        long wood = player.GetPropertyValue(eProperty.Wood);
        long stone = player.GetPropertyValue(eProperty.Stone);
        long iron = player.GetPropertyValue(eProperty.IronOre);
        if (go.name == "Lab_Coin")
        {
            type = eShopType.FastShopGold;
            if (gold < Goldvalue)
                NeedNum = Goldvalue;
            else NeedNum = 0;
        }
        else if (go.name == "Lab_Wood")
        {
            type = eShopType.FastShopWood;
            if (wood < Woodvalue)
                NeedNum = Woodvalue;
            else NeedNum = 0;
        }
        else if (go.name == "Lab_Stone")
        {
            type = eShopType.FastShopStone;

            if (stone < Stonevalue)
                NeedNum = Stonevalue;
            else NeedNum = 0;
        }
        else if (go.name == "Lab_Iron")
        {
            type = eShopType.FastShopIronOre;

            if (iron < Ironrevalue)
                NeedNum = Ironrevalue;
            else NeedNum = 0;
        }

        UIManager.Instance.ShowView("FastShopView", type, NeedNum, 0, true, false);
    }
    /// <summary>
    /// Amount last handed to the fast shop.
    /// </summary>
    long NeedNum;
    /// <summary>
    /// Batch totals cached by GetResourecesInfo for ResourcesCallBack.
    /// </summary>
    long Goldvalue, Woodvalue, Stonevalue, Ironrevalue;
    private void ClearResInfo()
    {
        // Runs first in SetTrainPrice so resources without a trainCost key end at 0.
        needGold = 0;
        needWood = 0;
        needStone = 0;
        needIron = 0;
    }
    List<bool> CheckResourceList;
    /// <summary>
    /// 不足则前往，足够则升级，资源不足时显示补充
    /// </summary>
    private void GetResourecesInfo(ArmyConfig cfg)
    {
        // NumList is cleared first because each resource is then added with Add, which fails on a
        // repeated key.
        ShopItemDataBase.NumList.Clear();
        Player player = DatabaseManager.PlayerDatabase.Player;

        long gold = player.GetPropertyValue(eProperty.Gold);
        long wood = player.GetPropertyValue(eProperty.Wood);
        long stone = player.GetPropertyValue(eProperty.Stone);
        long iron = player.GetPropertyValue(eProperty.IronOre);
        Dictionary<string, List<int>> dic = cfg.trainCost;
        List<int> list;
        dic.TryGetValue("1", out list);
        
        Goldvalue = needGold;
        if (Goldvalue > gold)
        {
            // Each label reads "have/need", red when short, with amounts passed through
            // ResourceCountConversion.
            mLab_Coin.text = string.Format("[ff0000]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(gold), MathUtil.ResourceCountConversion(Goldvalue));
        }
        else
        {
            mLab_Coin.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(gold), MathUtil.ResourceCountConversion(Goldvalue));
        }
        CheckResourceList.Add(gold >= Goldvalue);
        // A shortfall shows the plus icon and records the needed total, and a covered cost records
        // 0.
        if (gold < Goldvalue)
        {
            ShopItemDataBase.NumList.Add(eProperty.Gold, Goldvalue);
            NeedNum = Goldvalue;
            mCoin_Add.SetActive(true);
        }
        else
        {
            mCoin_Add.SetActive(false);
            ShopItemDataBase.NumList.Add(eProperty.Gold, 0);
        }
        // A zero wood cost shows "have/0" without plus icon or NumList entry; stone and iron
        // follow the same pattern.
        if (needWood != 0)
        {
            Woodvalue = needWood;
            if (Woodvalue > wood)
            {
                mLab_Wood.text = string.Format("[ff0000]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(wood), MathUtil.ResourceCountConversion(Woodvalue));
            }
            else
            {
                mLab_Wood.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(wood), MathUtil.ResourceCountConversion(Woodvalue));
            }
            CheckResourceList.Add(wood >= Woodvalue);
            if (wood < Woodvalue)
            {
                NeedNum = Woodvalue;
                ShopItemDataBase.NumList.Add(eProperty.Wood, Woodvalue);
                mWood_Add.SetActive(true);
            }
            else
            {
                mWood_Add.SetActive(false);
                ShopItemDataBase.NumList.Add(eProperty.Wood, 0);
            }
        }
        else
        {
            mLab_Wood.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(wood), MathUtil.ResourceCountConversion((long)needWood));
            mWood_Add.SetActive(false);
        }
        if (needStone != 0)
        {
            Stonevalue = needStone;
            if (Stonevalue > stone)
            {
                mLab_Stone.text = string.Format("[ff0000]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(stone), MathUtil.ResourceCountConversion(Stonevalue));
            }
            else
            {
                mLab_Stone.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(stone), MathUtil.ResourceCountConversion(Stonevalue));
            }
            CheckResourceList.Add(stone >= Stonevalue);
            if (stone < Stonevalue)
            {
                NeedNum = Stonevalue;
                ShopItemDataBase.NumList.Add(eProperty.Stone, Stonevalue);
                mStone_Add.SetActive(true);
            }
            else
            {
                ShopItemDataBase.NumList.Add(eProperty.Stone, 0);
                mStone_Add.SetActive(false);
            }
            // The stone label is hidden unless its cost is positive; iron does the same below.
            mLab_Stone.gameObject.SetActive(Stonevalue > 0);
        }
        else
        {
            mLab_Stone.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(stone), MathUtil.ResourceCountConversion((long)needStone));
            mStone_Add.SetActive(false);
        }
        if (needIron != 0)
        {
            Ironrevalue = needIron;
            if (Ironrevalue > iron)
            {
                mLab_Iron.text = string.Format("[ff0000]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(iron), MathUtil.ResourceCountConversion(Ironrevalue));
            }
            else
            {
                mLab_Iron.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(iron), MathUtil.ResourceCountConversion(Ironrevalue));
            }
            CheckResourceList.Add(iron >= Ironrevalue);
            if (iron < Ironrevalue)
            {
                NeedNum = Ironrevalue;
                ShopItemDataBase.NumList.Add(eProperty.IronOre, Ironrevalue);
                mIron_Add.SetActive(true);
            }
            else
            {
                mIron_Add.SetActive(false);
                ShopItemDataBase.NumList.Add(eProperty.IronOre, 0);
            }
            mLab_Iron.gameObject.SetActive(Ironrevalue > 0);
        }
        else
        {
            mLab_Iron.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", MathUtil.ResourceCountConversion(iron), MathUtil.ResourceCountConversion((long)needIron));
            mIron_Add.SetActive(false);
        }
    }
    #endregion

    #region 其他信息
    UISprite _ArmyRelation;
    GameObject mOtherBtn;
    void OnClickOtherBtn(GameObject go)
    {
        // Opens the detail view for the selected config.
        UIManager.Instance.ShowView("OtherInfoView", new ConfigInfo(mSelectArmyCfg));
    }
    #endregion
}

/*
 * Drives a full-screen equipment forging view. The caller picks an equipment config, and the view
 * shows its quality tiers, forge time, materials, dust, the extra equipment it uses up, and the
 * diamond price to finish at once. Enable reads the entry arguments and the forge building, then
 * ShowEquipInfo refreshes every panel and ends, through GetMaterialData, in CheckBtnState, which
 * switches between the idle buttons and the in-progress buttons. CheckForgeState keeps a single
 * repeating timer that updates the countdown and progress bar while a forge runs. Button handlers
 * send forge, cancel and speed-up requests, and the server's replies come back through RecvMsg,
 * which refreshes the view. Dormancy unregisters the listeners, removes the timer and effect, and
 * clears the lists, but keeps tempEquipID so a reopen without arguments returns to the last
 * choice.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class EquipmentForgeView : View, IMessage
{
    #region  标题

    private UILabel mLabTitle;
    private UILabel mLabEquipName;

    /// <summary>
    /// 中间被锻造出来的装备图片，边框
    /// </summary>
    private UISprite mSprCurrentEquip;

    private UISprite mSprCurrentEquipBg;
    private UIGrid _needEquipGrid;
    /// <summary>
    /// Item views for the extra equipment the shown config uses up; GetMaterialData rebuilds them,
    /// and IsHaveNeedEquip, IsHaveEquiping and GetNeedEquip read them.
    /// </summary>
    private List<ForgeEquipItem> _needEquipList;

    /// <summary>
    /// 顶部装备品质的选中
    /// </summary>
    private UISprite mSprSelected;

    /// <summary>
    /// 顶部装备品质
    /// </summary>
    private List<UISprite> mSprQualityIcon = new List<UISprite>();

    /// <summary>
    /// 需求的材料
    /// </summary>
    private List<UISprite> mSprMaterialList = new List<UISprite>();

    private UISprite mSprIconQuality;

    /// <summary>
    /// 右上角钻石资源
    /// </summary>
    private UILabel mLabelDiamondNum;

    private UISprite mSpMaterialQuality;

    /// <summary>
    /// 属性提升组，Grid
    /// </summary>
    private GameObject mPropInfoObj;

    private UIGrid mPropGrid;
    private UILabel mLabPropTitle;
    private UILabel mLabPropValue;
    private UISprite mQualityIcon;
    private UILabel mLabForgeTime;
    private UILabel mLabDiamondNum;

    /// <summary>
    /// 锻造按钮
    /// </summary>
    private UILabel mLabForge;

    /// <summary>
    /// 锻造取消按钮
    /// </summary>
    private UILabel mLabCancle;

    /// <summary>
    /// 锻造灰色按钮
    /// </summary>
    private UILabel mLabForgeGrey;


    private UILabel mLabItemValue;
    private UILabel mLabDiamondTitle;
    private UILabel mLabSpeedUp;

    /// <summary>
    /// 进度条
    /// </summary>
    private UISlider mWorkingUI;

    /// <summary>
    /// 进度条时间
    /// </summary>
    private UILabel mWorkingTimeLab;

    private GameObject mBtnItem;
    private GameObject mBtnBack;
    private GameObject mBtnDiamond;
    /// <summary>
    /// 钻石锻造灰色按钮
    /// </summary>
    private GameObject mBtnDiamondGrey;

    private GameObject mBtnForge;
    private GameObject mBtnCancle;
    /// <summary>
    /// 锻造灰色按钮
    /// </summary>
    private GameObject mBtnForgeGrey;

    private GameObject mBtnSpeed;

    /// <summary>
    /// 显示立即完成锻造价格
    /// </summary>
    private GameObject mDiamondLabPar;

    private GameObject mForgingBg;

    /// <summary>
    /// 粒子特效相关
    /// </summary>
    private TweenAlpha mForgingEff;
    private Transform mEffectPos;
    private Transform mCenterObjPos;
    private Transform mPropListObjParent;
    private UISprite mPropListBg;
    private UISprite mPropBg;

    #endregion
    /// <summary>
    /// Config of the equipment now shown, set by ShowEquipInfo and OnClickQualityIcon; the helpers
    /// below read it, so it must be set before SetEquipProp, GetMaterialData or SendMessage run.
    /// </summary>
    private EquipmentNewConfig equipCfg;
    /// <summary>
    /// Forge building record, fetched in Enable; its config.parameter[0] is the percentage bonus
    /// that shortens forge time.
    /// </summary>
    private BuildingData mBuildingData { get; set; }
    /// <summary>
    /// Seven property rows under the property grid, filled by SetEquipProp.
    /// </summary>
    private List<GameObject> mPropListInfo;
    /// <summary>
    /// Looks up widgets and wires click handlers, with slot counts fixed by the loops: five quality
    /// icons, four material sprites and seven property rows, which later code indexes directly.
    /// Init runs last so labels get their text only after every reference exists.
    /// </summary>
    protected override void Start()
    {
        mPropListInfo = new List<GameObject>();
        mNewEquipDataList = new List<PBNewEquipment>();
        mLabTitle = GetChild("Top/Title/Label").GetComponent<UILabel>();
        mLabEquipName = GetChild("Top/LabelEquipName").GetComponent<UILabel>();
        mSprCurrentEquip = GetChild("Center/CenterObjPos/Spr_CurrentEquipItem").GetComponent<UISprite>();
        mSprCurrentEquipBg = GetChild("Center/CenterObjPos/Spr_CurrentEquipItem/qualityBg").GetComponent<UISprite>();
        _needEquipGrid = GetChild("Center/CenterObjPos/EquipGrid").GetComponent<UIGrid>();
        _needEquipList = new List<ForgeEquipItem>();
        mSprSelected = GetChild("Top/spr_Selected").GetComponent<UISprite>();
        mWorkingUI = GetChild("Bottom/PropBg/WorkingUI").GetComponent<UISlider>();
        mWorkingTimeLab = GetChild("Bottom/PropBg/WorkingUI/Lab_time").GetComponent<UILabel>();

        // Icons are named QualityIcon1 to QualityIcon5; OnClickQualityIcon reads that trailing
        // digit back from the clicked object's name.
        for (int i = 1; i < 6; i++)
        {
            mSprQualityIcon.Add(GetChild("Top/QualityQueue/QualityIcon" + i).GetComponent<UISprite>());
        }
        for (int i = 1; i < 5; i++)
        {
            mSprMaterialList.Add(GetChild("Center/CenterObjPos/MaterialList/Material" + i).GetComponent<UISprite>());
        }
        for (int i = 1; i < 8; i++)
        {
            mPropListInfo.Add(GetChild("Bottom/PropBg/PropList/InfoParent/Grid/LabInfo" + i));
        }
        // Material slots start hidden, and GetMaterialData turns on only as many as the config
        // lists. Both material and quality clicks go to handlers that parse the clicked object's
        // name.
        for (int i = 0; i < mSprMaterialList.Count; i++)
        {
            mSprMaterialList[i].gameObject.SetActive(false);
            UIEventListener.Get(mSprMaterialList[i].gameObject).onClick = OnClickMaterial;
        }
        for (int i = 0; i < mSprQualityIcon.Count; i++)
        {
            UIEventListener.Get(mSprQualityIcon[i].gameObject).onClick = OnClickQualityIcon;
        }
        mLabItemValue = GetChild("Bottom/PropBg/ItemNeedShowed/LabelValue").GetComponent<UILabel>();
        mLabForgeTime = GetChild("Bottom/LabTime").GetComponent<UILabel>();
        mLabDiamondNum = GetChild("Bottom/DiamondLabPar/Label").GetComponent<UILabel>();
        mLabForge = GetChild("Bottom/BtnForge/Label").GetComponent<UILabel>();
        mLabCancle = GetChild("Bottom/BtnCancle/Label").GetComponent<UILabel>();
        mLabForgeGrey = GetChild("Bottom/BtnForgeGrey/Label").GetComponent<UILabel>();
        mLabSpeedUp = GetChild("Bottom/BtnSpeed/Label").GetComponent<UILabel>();
        mLabDiamondTitle = GetChild("Bottom/DiamondLabPar/Lbl_DiamondTitle").GetComponent<UILabel>();
        mLabelDiamondNum = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();
        mForgingEff = GetChild("Center/CenterObjPos/ForgingBg_left").GetComponent<TweenAlpha>();
        mPropInfoObj = GetChild("Bottom/PropBg/PropList/InfoParent/Grid");
        mDiamondLabPar = GetChild("Bottom/DiamondLabPar");
        mBtnItem = GetChild("Bottom/PropBg/ItemNeedShowed");
        mEffectPos = FindChild("Center/CenterObjPos/EffectPos");
        mCenterObjPos = FindChild("Center/CenterObjPos");
        mPropListObjParent = FindChild("Bottom/PropBg/PropList");
        mPropListBg = GetChild("Bottom/PropBg/Sprite").GetComponent<UISprite>();
        mForgingBg = GetChild("Center/CenterObjPos/ForgingBg_left");
        mPropBg = GetChild("Bottom/PropBg").GetComponent<UISprite>();
        UIEventListener.Get(mBtnItem).onClick += OnClickItem;

        mBtnBack = GetChild("Top/Btn_Back");
        UIEventListener.Get(mBtnBack).onClick += OnClickBack;

        mBtnDiamond = GetChild("Bottom/BtnDiamond");
        UIEventListener.Get(mBtnDiamond).onClick += OnClickDiamond;

        mBtnForge = GetChild("Bottom/BtnForge");
        UIEventListener.Get(mBtnForge).onClick += OnClickForge;

        mBtnCancle = GetChild("Bottom/BtnCancle");
        UIEventListener.Get(mBtnCancle).onClick += OnClickCancle;

        mBtnDiamondGrey = GetChild("Bottom/BtnDiamondGrey");

        mBtnForgeGrey = GetChild("Bottom/BtnForgeGrey");

        mBtnSpeed = GetChild("Bottom/BtnSpeed");
        UIEventListener.Get(mBtnSpeed).onClick = OnClickSpeed;
        Init();
    }

    private void Init()
    {
        // The forging tween stays off until CheckBtnState sees a running forge.
        mForgingEff.enabled = false;
        mLabTitle.text = LanguageManager.Instance.GetLanguage("Forging");
        mLabForge.text = LanguageManager.Instance.GetLanguage("Forging");
        mLabForgeGrey.text = LanguageManager.Instance.GetLanguage("Forging");
        mLabCancle.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        mLabDiamondTitle.text = LanguageManager.Instance.GetLanguage("NowForge");
        mLabSpeedUp.text = LanguageManager.Instance.GetLanguage("SPEEDUP");
    }
    /// <summary>
    /// Id of the repeating countdown timer, or -1 when none is registered; CheckForgeState and
    /// Dormancy use this value to keep at most one timer alive.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// Sets the buttons for the current state, then registers the countdown callback once; a second
    /// call while the timer exists does nothing.
    /// </summary>
    private void CheckForgeState()
    {
        if (timeId == -1)
        {
            CheckBtnState();
            timeId = TimerManager.instance.Add((int value) =>
            {
                // A tick does work only while a forge runs (end time nonzero and not yet passed)
                // and the forge queue entry exists; otherwise the labels keep their last text.
                if (DatabaseManager.EquipmentDatabase.endTimer >= DatabaseManager.SysTime && DatabaseManager.EquipmentDatabase.endTimer != 0 && DatabaseManager.BuildingDatabase.forgeEquipTime != null)
                {
                    // 使用生产队列的剩余时间计算
                    BuildQueueData queue = DatabaseManager.BuildingDatabase.forgeEquipTime;
                    // Remaining seconds come from the forge queue entry's end time, not from the
                    // equipment database timer.
                    int timeDelta = DatabaseManager.BuildingDatabase.forgeEquipTime.endTime - DatabaseManager.SysTime;
                    int time_interval = DatabaseManager.BuildingDatabase.forgeEquipTime.endTime - DatabaseManager.BuildingDatabase.forgeEquipTime.startTime;
                    mLabForgeTime.text = TimerUtil.SecondsToFormatDayTime(timeDelta);

                    //策划需求：显示原来的时间
                    crtForgeEquipData = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(DatabaseManager.EquipmentDatabase.curForgeEquipId);
                    // The progress bar's full length is the forging config's base time reduced by
                    // the building bonus, the same formula ShowEquipInfo uses. Example: base 3600
                    // with bonus 20 gives 3600 / 1.2 = 3000; with 750 seconds left the bar shows 1
                    // - 750/3000 = 0.75.
                    float equipForgeAddition = mBuildingData.config.parameter[0];
                    var time = (int)(crtForgeEquipData.time / (1 + equipForgeAddition / 100));
                    mWorkingUI.value = 1 - (float)timeDelta / time;

                    mWorkingTimeLab.text = TimerUtil.SecondsToFormatDayTime(timeDelta);
                    // With one second left, the view closes itself and returns to the main UI.
                    if (timeDelta == 1)
                    {
                        UIManager.Instance.HideView("EquipmentForgeView");
                        UIManager.Instance.ShowView("MainUIView");
                    }
                }
            }, 1, int.MaxValue, true);
        }
    }
    /// <summary>
    /// Forging particle effect, created by CheckBtnState while a forge runs and removed when idle
    /// or in Dormancy.
    /// </summary>
    private ParticleEntity forgeEff;
    /// <summary>
    /// Config of the equipment being forged, reloaded on every tick from curForgeEquipId.
    /// </summary>
    private EquipmentNewConfig crtForgeEquipData;
    /// <summary>
    /// data[0] is the entry type, kept in mType, which later picks where Back returns. Types 1 and
    /// 2 pass two ints and a config and open on the first config of that config's equipId. Types 3
    /// and 4 pass a config id and a long equipment id. With no arguments, tempEquipID is restored.
    /// </summary>
    protected override void Enable(params object[] data)
    {
       
        Message.instance.Add((int)MessageID.SetTempToCrt, this);
        // Local flag that shadows the field of the same name; it only decides which ShowEquipInfo
        // call runs below.
        var isForgeInferior = false;
        needCostEquipID = 0;

        UIManager.Instance.ShowView("ResourceDiamondView");
        // Must be loaded before any ShowEquipInfo call, which reads the building's bonus
        // parameter.
        mBuildingData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.EquipForge);
        if (data.Length > 0)
        {
            mType = (int)data[0];
            EquipmentNewConfig temp = null;
            switch (mType)
            {
                case 1://商店
                case 2://套装
                    type = (int)data[1];
                    propType = (int)data[2];
                    temp = (EquipmentNewConfig)data[3];
                    if (temp != null)
                    {
                        // Whatever config the caller passed, the view opens on the first config
                        // registered for that equipId.
                        crtEquipID = DatabaseManager.EquipmentDatabase.FristEquipmentNewConfigs[temp.equipId].id;
                    }
                    tempEquipID = crtEquipID;
                    break;
                case 3://VIP魔力宝箱
                case 4://将帅详细
                    crtEquipID = (int)data[1];
                    needCostEquipID = (long)data[2];
                    tempEquipID = crtEquipID;
                    // Types 3 and 4 try the next color when exactly three arguments are given; a
                    // fourth argument turns that off.
                    isForgeInferior = true;
                    if (data.Length > 3)
                        isForgeInferior = false;
                    break;
            }
        }
        else
        {
            crtEquipID = tempEquipID;
        }

        Message.instance.Add((int)MessageID.BuildForgeDetail, this);
        Message.instance.Add((int)MessageID.BuildForgeCancelDetail, this);
        if (isForgeInferior)
        {
            // A nonzero nextColor is passed to the int overload, which uses it as the config id to
            // show; a zero nextColor falls back to the current id.
            int forgeColor = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(crtEquipID).nextColor;
            if (forgeColor != 0)
            {
                ShowEquipInfo(forgeColor);
            }
            else
            {
                ShowEquipInfo(true);
            }
        }
        else
        {
            ShowEquipInfo(true);
        }

        // Sets the buttons and starts the countdown timer if it is not already running.
        CheckForgeState();
        TaskSkipLogic.Instance.IsCloseHand = true;
        {
            long num;
            Player player = DatabaseManager.PlayerDatabase.Player;
            num = player.GetPropertyValue(eProperty.Currency);
            // A negative currency value is shown as 0.
            mLabelDiamondNum.text = MathUtil.SetDiamondNum((num > 0) ? num : 0);
        }
    }

    /// <summary>
    /// Picks one of two layouts from the screen's height-to-width ratio. Example: height 2048,
    /// width 1536 gives 1.33, at or below 1.37, so the compact layout with the 105-high property
    /// panel applies; height 1334, width 750 gives about 1.78, so the 190-high layout applies.
    /// </summary>
    protected override void Adaptive()
    {
        var ratio = (float)GameMain.deviceHeight / (float)GameMain.deviceWidth;

        if (ratio <= 1.37f)
        {
            mPropBg.height = 105;
            mPropBg.bottomAnchor.absolute = -1;
            mPropListBg.height = 105;
            mPropListObjParent.localPosition = new Vector2(0, 120);
            mCenterObjPos.localPosition = new Vector2(0, -38);
            mPropListBg.transform.localPosition = new Vector2(0, 90);
            mBtnItem.transform.localPosition = new Vector2(-17, -30);
            mPropInfoObj.transform.localPosition = new Vector2(0, -126);
            mWorkingUI.transform.localPosition = new Vector2(0, -30);
        }
        else
        {
            // The taller layout leaves the property list parent and the property grid where they
            // are, and puts the center block at its origin.
            mPropBg.height = 190;
            mPropBg.bottomAnchor.absolute = -1;
            mCenterObjPos.localPosition = Vector3.zero;
            mPropListBg.height = 170;
            mPropListBg.transform.localPosition = new Vector2(0, 165);
            mBtnItem.transform.localPosition = new Vector2(-17, -30);
            mWorkingUI.transform.localPosition = new Vector2(0, -30);
        }
    }

    /// <summary>
    /// Shows one config id and refreshes every dependent panel; the chain ends in GetMaterialData,
    /// which calls CheckBtnState, so every selection change also updates the buttons.
    /// equipCfg.color picks the quality icon that gets the selection marker: color 3 moves it under
    /// the third icon.
    /// </summary>
    private void ShowEquipInfo(int equipId)
    {
        crtEquipID = equipId;
        equipCfg = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(equipId);
        mSprSelected.transform.SetParent(mSprQualityIcon[equipCfg.color - 1].transform);
        // Field version of the flag: true only for color 1 configs.
        isForgeInferior = equipCfg.color == 1 ? true : false;
        // Resetting the local position after reparenting places the marker at the new icon's
        // origin.
        mSprSelected.transform.localPosition = Vector2.zero;
        if (equipCfg != null)
        {
            ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(equipCfg.icon);
            if (artsConfig != null)
                mSprCurrentEquip.spriteName = artsConfig.pathWithName;
            mLabTitle.text = LanguageManager.Instance.GetLanguage(equipCfg.name.ToString());
            // Each of the five quality icon sprites is looked up again by path and given the icon
            // of the shown config.
            for (int i = 0; i < mSprQualityIcon.Count; i++)
            {
                mQualityIcon = GetChild("Top/QualityQueue/QualityIcon" + (i + 1)).GetComponent<UISprite>();
                artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(equipCfg.icon);
                if (artsConfig != null)
                    mQualityIcon.spriteName = artsConfig.pathWithName;
            }

            //策划需求：价格计算
            float equipForgeAddition = mBuildingData.config.parameter[0];
            // Owned dust is read fresh on every call, so hasDust and the price follow the player's
            // current stock.
            mDustNum = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust);
            // Config ids for this equipId, one per quality tier; OnClickQualityIcon indexes it by
            // the clicked icon's digit.
            mQualityList = DatabaseManager.EquipmentDatabase.GetEquipId(equipCfg.equipId);

            // Forge time divides the base time by one plus the bonus percentage: base 3600 and
            // bonus 50 give 3600 / 1.5 = 2400 seconds.
            var time = (int)(equipCfg.time / (1 + equipForgeAddition / 100));
            mLabForgeTime.text = TimerUtil.SecondsToFormatTime(time);
            string dustColor = "";
            // The owned count takes the first color tag when short of the need and the other when
            // enough; the slash and the need always use the second.
            dustColor = mDustNum < equipCfg.dustNeed ? "[ff0000]" : "[F7DEA2]";
            mLabItemValue.text = dustColor + mDustNum + "[F7DEA2]/" + equipCfg.dustNeed;
            if (mDustNum >= equipCfg.dustNeed)
            {
                hasDust = true;
            }
            else
            {
                hasDust = false;
            }

            mSprCurrentEquipBg.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr((eItemQuality)equipCfg.color);
            // Instant forging also pays for missing dust: needing 500 with 320 owned adds 180 to
            // the price from the time conversion, while surplus dust adds nothing.
            var dust = (equipCfg.dustNeed - mDustNum);
            dust = dust <= 0 ? 0 : dust;
            diamondTime = (long)MathUtil.QuickTimeToDiamond(time, time);
            diamondTime += dust;
            mLabDiamondNum.text = diamondTime.ToString();
            SetEquipProp();
            GetMaterialData();
        }
    }

    /// <summary>
    /// The flag is ignored; this only shows crtEquipID again.
    /// </summary>
    private void ShowEquipInfo(bool crt = true)
    {
        ShowEquipInfo(crtEquipID);
    }

    /// <summary>
    /// Undoes Enable: removes the three message listeners, the effect and the timer, and resets
    /// timeId to -1 so the next CheckForgeState registers a fresh timer. crtEquipID is zeroed but
    /// tempEquipID is kept for a reopen without arguments.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.SetTempToCrt, this);
        Message.instance.Remove((int)MessageID.BuildForgeDetail, this);
        Message.instance.Remove((int)MessageID.BuildForgeCancelDetail, this);
        mQualityList.Clear();
        mMatInfoList.Clear();
        crtEquipID = 0;
        TaskSkipLogic.Instance.IsCloseHand = false;
        if (forgeEff != null)
        {
            ParticleManager.instance.Remove(forgeEff);
            forgeEff = null;
        }
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }

    /// <summary>
    /// Forge start and cancel replies refresh the shown config and the buttons and make sure the
    /// countdown runs; SetTempToCrt carries a config id in data[0] to display.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.BuildForgeDetail || cmd == (int)MessageID.BuildForgeCancelDetail)
        {
            ShowEquipInfo(true);
            CheckForgeState();
            CheckBtnState();
        }
        else if (cmd == (int)MessageID.SetTempToCrt)
        {
            ShowEquipInfo((int)data[0]);
        }
    }

    /// <summary>
    /// oper is 1 from the diamond button and 2 from the normal forge button. When the config needs
    /// extra equipment and some matched pieces have status 1, it asks the player, sends a deal
    /// request with arguments 2 and 0 for each such piece, and returns without forging, so the
    /// player must press again.
    /// </summary>
    private void SendMessage(int oper)
    {
        var temp = IsHaveEquiping();
        if (IsHaveNeedEquip())
        {
            if (temp.Count > 0)
            {
                var tt = new List<long>();
                for (int i = 0; i < temp.Count; i++)
                {
                    if (temp[i].status == 1)
                    {
                        tt.Add(temp[i].id);
                    }
                }
                if (tt.Count > 0)
                {
                    var title = LanguageManager.Instance.GetLanguage("IfDownUpEquipTitle");
                    var desc = LanguageManager.Instance.GetLanguage("IfDownUpEquipMsg");
                    var text = LanguageManager.Instance.GetLanguage("OK");
                    UIManager.Dialog(title, desc, text, () =>
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("NeedPushDownEquip"), 260);
                        for (int i = 0; i < tt.Count; i++)
                        {
                            Client.Instance.ClientSender.SendDealEquipmentReq(2, 0, tt[i]);
                        }//循环取下装备
                    }, true);
                    return;
                }
            }
            // The ids of the equipment to use up are sent only when the config lists extra
            // equipment; otherwise null is sent.
            Client.Instance.ClientSender.ForgeEquipmentReq(crtEquipID, oper, equipCfg.extraEquipNeed.Count > 0 ? GetNeedEquip() : null);
        }
        else
        {
            // Reached when IsHaveNeedEquip finds a required item not owned.
            UIManager.AlertView("Dont Have Need Number Equipment", 260);
        }
    }
    #region 按钮们
    /// <summary>
    /// Returns to the view matching mType from Enable; any other value only closes this view. Type
    /// 2 passes the config's belongTo to the suit view.
    /// </summary>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("EquipmentForgeView");
        switch (mType)
        {
            case 1: UIManager.Instance.ShowView("EquipShopView"); break;
            case 2: UIManager.Instance.ShowView("EquipSuitView", equipCfg.belongTo); break;
            case 3: UIManager.Instance.ShowView("StorageBoxView"); break;
            case 4: UIManager.Instance.ShowView("ThaneDetailView"); break;
        }

    }

    private void OnClickDiamond(GameObject go)
    {
        // A positive lastTime on the forge building blocks both forge buttons with an alert;
        // CheckBtnState greys them in the same case.
        var ft = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.EquipForge);
        if (ft.lastTime > 0)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("GRADING"), LanguageManager.Instance.GetLanguage("2011001"), string.Empty), 260);
            return;
        }
        //钻石快速锻造
        if (!MathUtil.CheckUpDiamond(diamondTime))
            return;
        SendMessage(1);
    }

    private void OnClickForge(GameObject go)
    {
        // Normal forging sends oper 2 and closes the view at once, without waiting for the reply.
        var ft = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.EquipForge);
        if (ft.lastTime > 0)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("GRADING"), LanguageManager.Instance.GetLanguage("2011001"), string.Empty), 260);
            return;
        }
        //普通锻造
        SendMessage(2);
        UIManager.Instance.HideView<EquipmentForgeView>("EquipmentForgeView");
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }

    /// <summary>
    /// Asks first; only the left button sends the cancel request, whose reply returns as
    /// BuildForgeCancelDetail.
    /// </summary>
    private void OnClickCancle(GameObject go)
    {
        var title = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        var desc = LanguageManager.Instance.GetLanguage("ForgeEquipCancleDes");
        var text1 = LanguageManager.Instance.GetLanguage("OK");
        var text2 = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIManager.DialogCallBack leftFun = () =>
        {
            Client.Instance.ClientSender.ForgeEquipmentCancelReq();
        };

        UIManager.DialogCallBack rightFun = () =>
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        };
        UIManager.Dialog(title, desc, text1, leftFun, text2, rightFun, true);
    }
    /// <summary>
    /// Opens the item speed-up view and hands it the total and end times plus two callbacks. A free
    /// choice sends speed request 1; otherwise request 2 carries an Item built from the chosen id
    /// and count. The second callback always sends request 1.
    /// </summary>
    private void OnClickSpeed(GameObject go)
    {
        var totalTime = DatabaseManager.EquipmentDatabase.curForgeAmountTimer;
        var endTime = DatabaseManager.EquipmentDatabase.endTimer;
        UIManager.Instance.ShowView("ItemAccView");
        Message.instance.Send((int)MessageID.ShowItemAccView, eAccType.ForgeEquipAcc, totalTime, endTime, new Action<int, int, bool>((id, num, isfree) =>
        {
            if (isfree)
            {
                Client.Instance.ClientSender.ForgeEquipmentSpeedReq(1);
            }
            else
            {
                Client.Instance.ClientSender.ForgeEquipmentSpeedReq(2, NewItem(id, num));
            }
        }), new Action<bool>((isfree) =>
        {
            Client.Instance.ClientSender.ForgeEquipmentSpeedReq(1);

        }));
    }

    /// <summary>
    /// Acts only while dust is short, swapping this view for the decompose view.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        if (hasDust)
            return;
        UIManager.Instance.HideView("EquipmentForgeView");
        UIManager.Instance.ShowView("EquipmentDecomposeView");
    }

    /// <summary>
    /// The digit ending the clicked icon's name selects the tier: QualityIcon4 gives 4 and loads
    /// mQualityList[3]. The choice is also stored in tempEquipID so it survives Dormancy.
    /// </summary>
    private void OnClickQualityIcon(GameObject go)
    {
        needCostEquipID = 0;

        int num = int.Parse(go.name.Substring(go.name.Length - 1));
        equipCfg = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(mQualityList[num - 1]);
        crtEquipID = equipCfg.id;
        tempEquipID = crtEquipID;
        ShowEquipInfo(true);

    }

    /// <summary>
    /// Material slot names end in their 1-based index, matching the "itemId,count" strings
    /// GetMaterialData stores in slot order: Material2 reads mMatInfoList[1]. The combine view
    /// opens only while selfMatNum is below the needed count.
    /// </summary>
    private void OnClickMaterial(GameObject go)
    {
        int num = int.Parse(go.name.Substring(go.name.Length - 1));
        int itemId;
        int needNum;
        var temp = mMatInfoList[num - 1].Split(',');
        itemId = int.Parse(temp[0]);
        needNum = int.Parse(temp[1]);
        if (selfMatNum < needNum)
        {
            UIManager.Instance.ShowView("MaterialCombineView", itemId);
        }
    }
    #endregion
    #region 公用的方法们
    /// <summary>
    /// Entry type from Enable, 1 to 4 in the handled cases, used by OnClickBack.
    /// </summary>
    private int mType;
    private int selfMatNum;

    /// <summary>
    /// itemID List;
    /// </summary>
    List<int> mQualityList = new List<int>();
    /// <summary>
    /// One "itemId,count" string per shown material slot, rebuilt by GetMaterialData.
    /// </summary>
    List<string> mMatInfoList = new List<string>();
    /// <summary>
    /// CrtEquipID
    /// </summary>
    private int crtEquipID;
    private long needCostEquipID;
    /// <summary>
    /// 魔力粉尘
    /// </summary>
    private long mDustNum;
    /// <summary>
    /// True only when every listed material is owned in the needed number; set by GetMaterialData.
    /// </summary>
    private bool hasMaterial;
    /// <summary>
    /// True when owned dust meets the config's need; set by ShowEquipInfo.
    /// </summary>
    private bool hasDust;
    /// <summary>
    /// Instant forge price: the time conversion plus any missing dust.
    /// </summary>
    private long diamondTime;
    /// <summary>
    /// Last selected config id, kept across Dormancy and restored when Enable gets no arguments.
    /// </summary>
    private int tempEquipID;
    private int type;
    private int propType;
    private bool isForgeInferior;
    /// <summary>
    /// 设置相应的属性值
    /// </summary>
    private void SetEquipProp()
    {
        // Rows are filled in order, skipping parameters equal to 0, and rows left after the last
        // filled one are hidden. Example: parameters 5, 0 and 10 fill row 0 with +5% and row 1
        // with +10%, then hide rows 2 to 6. The loop runs over parameterInfo's count and reads
        // parameter at the same index, so parameter must be at least that long and at most seven
        // values may be nonzero.
        var temp = 0;
        for (int i = 0; i < mPropListInfo.Count; i++)
        {
            mPropListInfo[i].gameObject.SetActive(true);
        }
            for (int i = 0; i < equipCfg.parameterInfo.Count; i++)
        {
            if (equipCfg.parameter[i] == 0) continue;//0就不显示
            mPropListInfo[temp].transform.Find("LabTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(equipCfg.parameterInfo[i].ToString());
            mPropListInfo[temp].transform.Find("LabValue").GetComponent<UILabel>().text = "+" + equipCfg.parameter[i] + "%";
            temp++;
        }

        for (int i = temp; i < mPropListInfo.Count; i++)
        {
            mPropListInfo[i].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 按钮逻辑
    /// </summary>
    private void CheckBtnState()
    {
        // Running state means the end time is nonzero and not yet passed: cancel, speed-up, the
        // progress bar and the forging effect show, while the forge buttons, dust entry and price
        // hide.
        if (DatabaseManager.EquipmentDatabase.endTimer >= DatabaseManager.SysTime && DatabaseManager.EquipmentDatabase.endTimer != 0)
        {
            mBtnForge.SetActive(false);
            mBtnForgeGrey.SetActive(false);
            mBtnCancle.SetActive(true);
            mBtnSpeed.SetActive(true);
            mBtnDiamond.SetActive(false);
            mDiamondLabPar.gameObject.SetActive(false);
            mForgingBg.SetActive(true);
            mBtnItem.SetActive(false);
            mWorkingUI.gameObject.SetActive(true);
            mLabForgeTime.gameObject.SetActive(false);
            mForgingEff.enabled = true;
            if (forgeEff == null)
            {
                // Created once per forge; later calls while forging keep the existing effect.
                forgeEff = ParticleManager.instance.Add("Prefabs/Effect", "Effects_duanzao_01", -1, mEffectPos, false, true);
            }
        }
        else
        {
            mBtnCancle.SetActive(false);
            mBtnSpeed.SetActive(false);
            mForgingBg.SetActive(false);
            mBtnItem.SetActive(true);
            mForgingEff.enabled = false;

            mWorkingUI.gameObject.SetActive(false);
            mLabForgeTime.gameObject.SetActive(true);
            // When idle, diamond forging needs all materials and the needed equipment, while
            // normal forging also needs enough dust.
            if (hasMaterial && IsHaveNeedEquip())
            {
                mBtnDiamond.SetActive(true);
                mBtnDiamondGrey.SetActive(false);
            }
            else
            {
                mBtnDiamond.SetActive(false);
                 mBtnDiamondGrey.SetActive(true);
            }
            mDiamondLabPar.gameObject.SetActive(true);

            if (hasDust && hasMaterial && IsHaveNeedEquip())
            {
                mBtnForge.SetActive(true);
                mBtnForgeGrey.SetActive(false);
            }
            else
            {
                mBtnForge.SetActive(false);
                mBtnForgeGrey.SetActive(true);
            }
            if (forgeEff != null)
            {
                ParticleManager.instance.Remove(forgeEff);
                forgeEff = null;
            }
            // A positive lastTime on the building overrides the choices above and greys both forge
            // buttons.
            int state = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.EquipForge).lastTime;
            if (state > 0)
            {
                mBtnDiamondGrey.SetActive(true);
                mBtnDiamond.SetActive(false);
                mBtnForge.SetActive(false);
                mBtnForgeGrey.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 获取锻造材料
    /// </summary>
    private void GetMaterialData()
    {
        // Counts materials the player is short of in temp, and hasMaterial ends true only when
        // that count is zero. Entries are read with keys "1", "2", … up to the dictionary's count,
        // and each shows the slot at the same index, so a config may list at most four materials.
        // Example: needs of 3 and 5 with 4 and 2 owned give one shortfall, so hasMaterial is
        // false.
        var temp = 0;
        mMatInfoList.Clear();
        string numColor;
        var total = equipCfg.beforeColor == 0 ? equipCfg.materialNeed.Count : equipCfg.materialNeed.Count + 1;
        for (int i = 0; i < mSprMaterialList.Count; i++)
        {
            mSprMaterialList[i].gameObject.SetActive(false);
        }
        _needEquipGrid.gameObject.SetActive(false);

        for (int i = 0; i < equipCfg.materialNeed.Count; i++)
        {
            mSprMaterialList[i].gameObject.SetActive(true);
            List<int> matInfo;
            if (equipCfg.materialNeed.TryGetValue((i + 1).ToString(), out matInfo))
            {
                // Each entry holds at least three ints: level, item id and needed count.
                var forgeLevel = matInfo[0];
                var itemId = matInfo[1];
                var numNeed = matInfo[2];
                mMatInfoList.Add(itemId + "," + numNeed);
                var materiaConfig = DatabaseManager.EquipmentDatabase.GetMaterialConfig(itemId);
                ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(materiaConfig.icon);

                if (artsConfig != null)
                    mSprMaterialList[i].spriteName = artsConfig.pathWithName;


                var tempItem = DatabaseManager.EquipmentDatabase.GetForgeMaterialData(itemId);
                if (tempItem < numNeed)
                {
                    temp++;
                }

                numColor = tempItem < numNeed ? "[ff0000]" : "[F7DEA2]";
                mSprMaterialList[i].transform.Find("num").GetComponent<UILabel>().text = numColor + tempItem + "[F7DEA2]/" + numNeed;
                mSprMaterialList[i].transform.Find("qualityBg").GetComponent<UISprite>().spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)materiaConfig.color);
            }
        }
        if (temp != 0)
        {
            hasMaterial = false;
        }
        else
        {
            hasMaterial = true;
        }

        // Old equipment items are released before new ones are made. The grid is rebuilt only from
        // extraEquipNeed entries whose first value is 4, using the second value as a config id and
        // the third as the count.
        ClearItem();
        if (IsNeedEquip(equipCfg))
        {
            _needEquipGrid.gameObject.SetActive(true);
            foreach (var item in equipCfg.extraEquipNeed.Values)
            {
                if (item[0] == 4)
                {
                    var go = PoolManager.Instance.GetAtPool("View", "Spr_PreEquipItem", _needEquipGrid.transform);
                    var forgeEquipItem = new ForgeEquipItem(go);
                    forgeEquipItem.SetData(DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(item[1]), item[2]);
                    _needEquipList.Add(forgeEquipItem);
                }
            }
            _needEquipGrid.Reposition();
        }

        // Buttons are refreshed last because they depend on hasMaterial and the rebuilt equipment
        // list.
        CheckBtnState();
    }

    private void ClearItem()
    {
        // Calls Clear on each item before dropping the list.
        for (int i = 0; i < _needEquipList.Count; i++)
        {
            _needEquipList[i].Clear();
        }
        _needEquipList.Clear();
    }

    private bool IsNeedEquip(EquipmentNewConfig cfg)
    {
        return cfg.extraEquipNeed.Count > 0;
    }

    /// <summary>
    /// 是否有足够的特殊装备可用于额外锻造
    /// </summary>
    /// <returns></returns>
    private bool IsHaveNeedEquip()
    {
        // True when the config needs no extra equipment; otherwise every built item must report it
        // is owned. Entries whose first value is not 4 make no item, so they are not checked.
        if (IsNeedEquip(equipCfg))
        {
            for (int i = 0; i < _needEquipList.Count; i++)
            {
                if (!_needEquipList[i].isHave())
                {
                    return false;
                }
            }
        }
        return true;
    }

    private List<PBNewEquipment> IsHaveEquiping()
    {
        // Flattens the matched pieces from every item's list into one list; SendMessage checks
        // their status.
        var temp = new List<PBNewEquipment>();
        for (int i = 0; i < _needEquipList.Count; i++)
        {
            for (int j = 0; j < _needEquipList[i].haveEquipList.Count; j++)
            {
                temp.Add(_needEquipList[i].haveEquipList[j]);
            }
        }
        return temp;
    }

    private List<long> GetNeedEquip()
    {
        // Takes the first matched piece of each item, so each list must hold at least one entry;
        // SendMessage calls it only after IsHaveNeedEquip passes.
        var tempLong = new List<long>();
        for (int i = 0; i < _needEquipList.Count; i++)
        {
            tempLong.Add(_needEquipList[i].haveEquipList[0].id);
        }
        return tempLong;
    }

    private Item NewItem(int id, int num)
    {
        // Wraps an item id and count for speed request 2.
        var item = new Item();
        item.item_id = id;
        item.item_num = num;

        return item;
    }
    #endregion

    private List<PBNewEquipment> mNewEquipDataList;
}

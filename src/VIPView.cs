/*
 * Shows the player's VIP state: status sprite, level, remaining membership time, a progress bar
 * toward the next level and a pager of per-level bonus pages. Start caches the widgets, passes the
 * configs for levels 1 to 9 to the pager as page data and wires the buttons. Enable subscribes to
 * message 8021, and each such message calls SetVIPView to refresh everything. The pager reuses
 * three page transforms, and DragCallback refills whichever ones it reports through SetPanelInfo,
 * found via dictPage. A countdown timer, tracked in timeId, is started by SetVIPView and removed
 * by TimerCallBack itself or by Dormancy.
 */
using System.Collections.Generic;

[UIAttribute(Layer= UILayer.Default,IsFull = true)] 
public class VIPView : View,IMessage
{
    /// <summary>
    /// One dot sprite per pager page, nine in all to match the nine configs given to the pager;
    /// DragCallback lights exactly one of them.
    /// </summary>
    private UISprite[] pointArray = new UISprite[9];
    private UILabel Lbl_BuildingName;
    private ProgressBarGroup progressGroup;
    private LevelGroup levelGroup;
    private UILabel Lbl_ActivateTip;
    private UILabel Lbl_Activate;
    
    private PageDragOptimization pageDrag;
    /// <summary>
    /// Maps each of the three reusable page roots to its item list and table, so DragCallback,
    /// which gets pages by transform, can find the group to refill.
    /// </summary>
    Dictionary<UnityEngine.Transform, LevelAddGroup> dictPage = new Dictionary<UnityEngine.Transform, LevelAddGroup>();
    VIPDatabase vipDatabase;
    /// <summary>
    /// Handle of the countdown timer; 0 means none is registered, which SetVIPView checks before
    /// adding one and Dormancy and TimerCallBack restore after removing it.
    /// </summary>
    int timeId = 0;
    /// <summary>
    /// Server time of the latest countdown refresh, read from DatabaseManager.SysTime.
    /// </summary>
    int startTime;

    UnityEngine.GameObject Icon;
    UISprite VipStatus;
    UILabel Lbl_LevelTip;
    UILabel Lbl_ActiviationTip;
    protected override void Start()
    {
        vipDatabase = DatabaseManager.VIPDatabase;
        Lbl_BuildingName = this.GetChild("Top/BGTop/Lbl_BuildingName").GetComponent<UILabel>();
        Icon = this.GetChild("Top/Icon");
        VipStatus = this.GetChild("Top/VipStatus").GetComponent<UISprite>();
        Lbl_LevelTip = this.GetChild("Top/VipStatus/Lbl_LevelTip").GetComponent<UILabel>();
        Lbl_ActiviationTip = this.GetChild("Top/Lbl_ActiviationTip").GetComponent<UILabel>();

        progressGroup = new ProgressBarGroup(this.GetChild("Top/ProgressBar_Level"), this.GetChild("Top/ProgressBar_Level").GetComponent<UIProgressBar>(), this.GetChild("Top/ProgressBar_Level/Lbl_Progress").GetComponent<UILabel>(), this.GetChild("Top/ProgressBar_Level/Lbl_LevelTip").GetComponent<UILabel>(), this.GetChild("Top/ProgressBar_Level/VIPLevel/Lbl_CurrentLevel").GetComponent<UILabel>(), this.GetChild("Top/Btn_LevelUp"));
        levelGroup = new LevelGroup(this.GetChild("Top/LevelTipGroup/CurLevel/Lbl_CurLevel").GetComponent<UILabel>(), this.GetChild("Top/LevelTipGroup/NextLevel/Lbl_NextLevel").GetComponent<UILabel>());  
        
        for (int i = 0; i < pointArray.Length; i++)
        {
            pointArray[i] = this.GetChild("Bottom/PointGroup/Point" + i).GetComponent<UISprite>();
        }
        Lbl_ActivateTip = this.GetChild("Bottom/Lbl_ActivateTip").GetComponent<UILabel>();
        Lbl_Activate = this.GetChild("Bottom/Btn_ActivateVip/Lbl_Activate").GetComponent<UILabel>();

        Lbl_BuildingName.text = LanguageManager.Instance.GetLanguage("VipTitle");
        Lbl_ActivateTip.text= LanguageManager.Instance.GetLanguage("VipActivationTip");
        Lbl_Activate.text = LanguageManager.Instance.GetLanguage("Vip_ActivationTitle");



        pageDrag = this.GetChild("Top/DragPage").GetComponent<PageDragOptimization>();

        UnityEngine.Transform[] tranArray = new UnityEngine.Transform[] {
            this.GetChild("Top/DragPage/Page0/LevelAddGroup").transform,
            this.GetChild("Top/DragPage/Page1/LevelAddGroup").transform,
            this.GetChild("Top/DragPage/Page2/LevelAddGroup").transform
        };
        for (int i = 0; i < 3; i++)
        {         
            // Each page's LevelAddGroup starts with an empty item list; SetPanelInfo fills it from
            // the pool.
            dictPage.Add(tranArray[i], new LevelAddGroup(new List<UnityEngine.GameObject>(), this.GetChild("Top/DragPage/Page" + i + "/LevelAddGroup/Table").GetComponent<UITable>()));
        }             

        List<object> dataList = new List<object>();
        // Page data index p holds the config for level p+1, and SetPanelInfo compares it with
        // level p+2, so page 0 shows level 1 against level 2.
        for (int i = 1; i <= 9; i++)
        {
            dataList.Add(vipDatabase.GetVipConfigById(i));
        }

        pageDrag.InitPageDragOpt(new PageParameterOpt(tranArray, dataList,  new PageParameterOpt.onPageDragEndCallback(DragCallback)), 0, 582);

        UIEventListener.Get(this.GetChild("Top/BtnBack")).onClick = OnclickBack;
        UIEventListener.Get(this.GetChild("Bottom/Btn_ActivateVip")).onClick = OnclickVipActivate;
        UIEventListener.Get(this.GetChild("Top/Btn_LevelUp")).onClick = OnclickVipPoint;

        UIEventListener.Get(this.GetChild("Bottom/Guide411")).onClick = CloseGuide411;
        // The Guide418 object sits under Page1; CloseGuide411 activates it and CloseGuide418 hides
        // it.
        UIEventListener.Get(this.GetChild("Top/DragPage/Page1/LevelAddGroup/Guide418")).onClick = CloseGuide418;
        
    }

    protected override void Enable(params object[] data)
    {
        // RecvMsg turns each 8021 message into a full SetVIPView refresh; Dormancy removes this
        // subscription.
        Message.instance.Add(8021, this);
        // Guide targets are registered only while GuideManager reports IsOtherGuide; each click
        // handler removes its own step id.
        if (GuideManager.instance.IsOtherGuide)
        {
            GuideManager.instance.Add(411, this.GetChild("Bottom/Guide411"));
            GuideManager.instance.Add(418, this.GetChild("Top/DragPage/Page1/LevelAddGroup/Guide418"));
            GuideManager.instance.Add(413, this.GetChild("Bottom/Btn_ActivateVip"));
            GuideManager.instance.Add(420, this.GetChild("Top/Btn_LevelUp"));
        }
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8021, this);
        // Stops the countdown while the view is dormant; timeId goes back to 0 so the next
        // SetVIPView registers a fresh timer.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
    }

    public void SetVIPView()
    {
        int vipLevel = vipDatabase.GetCurrentVipLevel();
        int pointIndex = 0;

        // Pager pages are zero-based while levels start at 1, so level 3 shows page 2. Level 10
        // would give index 9, past the last of the nine pages, so it is clamped to 8, the page
        // comparing levels 9 and 10.
        pointIndex = vipLevel - 1;
        if (pointIndex == 9)
            pointIndex = 8;

        // The fixed texts are rewritten on every refresh, and Lbl_ActiviationTip is set to the off
        // text here, to be replaced below if the player is a member.
        Lbl_BuildingName.text = LanguageManager.Instance.GetLanguage("VipTitle");
        Lbl_ActivateTip.text= LanguageManager.Instance.GetLanguage("VipActivationTip");
        Lbl_Activate.text = LanguageManager.Instance.GetLanguage("Vip_ActivationTitle");
        Lbl_ActiviationTip.text = LanguageManager.Instance.GetLanguage("Vip_Off");

        bool isVip = DatabaseManager.VIPDatabase.IsVipMember();

        VipStatus.spriteName = isVip? "Home_Vipon":"Home_Vipoff";

        // Members get a gradient and white level text; non-members get grey text without a
        // gradient.
        Lbl_LevelTip.applyGradient = isVip;
        Lbl_LevelTip.color = isVip? UnityEngine.Color.white:ColorWordData.mVipGrey;
        Lbl_LevelTip.text = string.Format(LanguageManager.Instance.GetLanguage("Vip_Title"), vipLevel);

        GameUtils.SetHead(DatabaseManager.PlayerDatabase.Player.icon,DatabaseManager.PlayerDatabase.Player.uid,Icon,78);

        if (vipDatabase.IsVipMember())
        {
            Lbl_ActiviationTip.text = LanguageManager.Instance.GetLanguage("TALENT_HAS_ACTIVED");
            Lbl_Activate.text = LanguageManager.Instance.GetLanguage("Vip_Charge");

            // An end time of 0 shows VIPCharge_TimeTip1 and starts no countdown.
            if (vipDatabase.GetEndTime() != 0)
            {
                startTime = DatabaseManager.SysTime;
                // This first text subtracts one second more than TimerCallBack does: with end 1000
                // and now 900 it shows 99, and a tick at 901 also shows 99.
                Lbl_ActivateTip.text = string.Format(LanguageManager.Instance.GetLanguage("VIPCharge_TimeTip2"), TimerUtil.SecondsToFormatTime(vipDatabase.GetEndTime() - startTime-1));

                // A running timer is reused, so repeated 8021 refreshes never stack timers.
                if (timeId == 0)
                {
                    timeId = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue, true);
                }
            }

            else
                Lbl_ActivateTip.text = LanguageManager.Instance.GetLanguage("VIPCharge_TimeTip1");
        }       

        pageDrag.SetPageCurrentShow(pointIndex);
        // The progress target is the next level's point value: level 4 uses config 5. At level 10,
        // level+1 is 11, above 10, so config 10's own value is used.
        VIPConfig vipNextConfig = vipDatabase.GetVipConfigById(vipLevel);
        if (vipLevel + 1 <= 10)
            vipNextConfig = vipDatabase.GetVipConfigById(vipLevel + 1);
        progressGroup.SetProgressBar(vipDatabase.GetCurrentVipLevel(), vipDatabase.GetCurrentVipExp(),vipNextConfig.point, vipDatabase.GetTodayExp(), vipDatabase.GetNextDayExp());
        // At level 10 the pair 10 and 11 is overwritten with 9 and 10, the same pair shown on the
        // last page.
        levelGroup.SetLevelGroup(vipLevel, vipLevel + 1);     
        if (vipLevel == 10)
        {
            levelGroup.SetLevelGroup(9, 10);
        }
    }


    /// <summary>
    /// Both charge buttons remove their guide step, hide this view, open VIPChargeView with a shop
    /// type (Vip here, VipPoint below) and send their own message id (8022 and 8023).
    /// </summary>
    void OnclickVipActivate(UnityEngine.GameObject go)
    {
        GuideManager.instance.Remove(413);
        UIManager.Instance.ShowView("VIPChargeView", eFastShopType.Vip);
        UIManager.Instance.HideView("VIPView");
        Message.instance.Send(8022);
    }

    void OnclickVipPoint(UnityEngine.GameObject go)
    {
        GuideManager.instance.Remove(420);
        UIManager.Instance.ShowView("VIPChargeView", eFastShopType.VipPoint);
        UIManager.Instance.HideView("VIPView");
        Message.instance.Send(8023);
    }

    void OnclickBack(UnityEngine.GameObject go)
    {
        TaskSkipLogic.Instance.IsCloseHand = false;
        UIManager.Instance.HideView("VIPView");
        UIManager.Instance.ShowView("MainUIView");
    }

    #region 拖动字页

    /// <summary>
    /// Called by the pager after a page change. Page p shows levels p+1 and p+2, e.g. page 0 shows
    /// 1 and 2. All dots are switched off and only dot p is switched on. Each page transform in
    /// panelDict is refilled from its VIPConfig; a null or empty dictionary updates only the level
    /// labels and the dots.
    /// </summary>
    public void DragCallback(Dictionary<UnityEngine.Transform, object> panelDict)
    {
        int pageIndex = pageDrag.CurrengPage;
        levelGroup.SetLevelGroup(pageIndex + 1, pageIndex + 2 );

        for (int i = 0; i < pointArray.Length; i++)
            pointArray[i].enabled = false;
        pointArray[pageIndex].enabled = true;

        if (panelDict != null && panelDict.Count > 0)
        {
            List<UnityEngine.Transform> tranList = new List<UnityEngine.Transform>(panelDict.Keys);
            UnityEngine.Transform key = null;
            for (int i = 0; i < tranList.Count; i++)
            {
                key = tranList[i];
                // Every reported transform must be one of the three keys added in Start, or the
                // dictionary lookup throws.
                SetPanelInfo(dictPage[key], panelDict[key] as VIPConfig);
            }
        }
    }

    /// <summary>
    /// Rebuilds one page. The old rows go back to the pool, then ten bonus rows compare this page's
    /// level (formerConfig) with the config for the next id, and only rows whose next-level value
    /// is nonzero get a pooled VIPItem under the page's table. Page config 9 is compared with
    /// config 10.
    /// </summary>
    void SetPanelInfo(LevelAddGroup group, VIPConfig formerConfig)
    {
        VIPConfig nextConfig = DatabaseManager.VIPDatabase.GetVipConfigById(formerConfig.id + 1);

        for(int i = 0;i <  group.itemList.Count;i++)
        {
            PoolManager.Instance.AddToPool("VIPItem", group.itemList[i]);
            // Slots are nulled and the list cleared so that this page no longer refers to any
            // pooled object.
            group.itemList[i] = null;
        }
        group.itemList.Clear();

   
        List<VipAddShow> vipAddList = new List<VipAddShow>();

        vipAddList.Add(new VipAddShow(VipAddType.FreeFarmer, formerConfig.freeFarmer, nextConfig.freeFarmer));
        vipAddList.Add(new VipAddShow(VipAddType.ATK, formerConfig.atkAdd, nextConfig.atkAdd));
        vipAddList.Add(new VipAddShow(VipAddType.HP, formerConfig.hpAdd, nextConfig.hpAdd));
        vipAddList.Add(new VipAddShow(VipAddType.Speed, formerConfig.speedAdd, nextConfig.speedAdd));

        vipAddList.Add(new VipAddShow(VipAddType.PVESpeed, formerConfig.pveSpeedAdd, nextConfig.pveSpeedAdd));
        vipAddList.Add(new VipAddShow(VipAddType.Collect, formerConfig.collectAdd, nextConfig.collectAdd));
        vipAddList.Add(new VipAddShow(VipAddType.Output, formerConfig.outputAdd, nextConfig.outputAdd));

        vipAddList.Add(new VipAddShow(VipAddType.Building, formerConfig.buildingAdd, nextConfig.buildingAdd));

        vipAddList.Add(new VipAddShow(VipAddType.Team, formerConfig.teamAdd, nextConfig.teamAdd));
        vipAddList.Add(new VipAddShow(VipAddType.FreeSearch, formerConfig.freeSearchAdd, nextConfig.freeSearchAdd));

        for (int i = 0; i < vipAddList.Count; i++)
        {
            // A row whose next value is 0 is skipped even if its former value is not: former 5 and
            // next 0 produces no item.
            if (vipAddList[i].next != 0)
            {
                UnityEngine.GameObject gameObj = PoolManager.Instance.GetAtPool("View", "VIPItem", group.transTable);
                group.itemList.Add(gameObj);
                VipAddShow element = vipAddList[i];
                VIPItem vipItem = gameObj.GetComponent<VIPItem>();
                vipItem.SetData(element.type, element.former, element.next);
      
            }
        }       
        // Lays out the items just added to the table.
        group.table.Reposition();
    }
    #endregion    

    /// <summary>
    /// Each tick rereads server time. While the time has not passed a positive end time, the
    /// remaining seconds are shown; otherwise the tip switches to VIPCharge_TimeTip1 and the timer
    /// removes itself, leaving timeId at 0 so that a later SetVIPView can start a new one.
    /// </summary>
    void TimerCallBack(int value)
    {
        startTime = DatabaseManager.SysTime;
        if (startTime <= vipDatabase.GetEndTime() && vipDatabase.GetEndTime() > 0)
        {
            Lbl_ActivateTip.text = string.Format(LanguageManager.Instance.GetLanguage("VIPCharge_TimeTip2"), TimerUtil.SecondsToFormatTime(vipDatabase.GetEndTime() - startTime));
        }
        else
        {
            Lbl_ActivateTip.text = LanguageManager.Instance.GetLanguage("VIPCharge_TimeTip1");
            if (timeId != 0)
            {
                TimerManager.instance.Remove(timeId);
                timeId = 0;
            }
        }
    }


    void CloseGuide418(UnityEngine.GameObject go)
    {
        GuideManager.instance.Remove(418);
        this.GetChild("Top/DragPage/Page1/LevelAddGroup/Guide418").SetActive(false);
    }

    /// <summary>
    /// Finishing step 411 reveals the Guide418 object on Page1, the target registered for step 418.
    /// </summary>
    void CloseGuide411(UnityEngine.GameObject go)
    {
        GuideManager.instance.Remove(411);
        this.GetChild("Top/DragPage/Page1/LevelAddGroup/Guide418").SetActive(true);
    }

    public void RecvMsg(int cmd , params object[] data)
    {
        // Only 8021, the id subscribed in Enable, triggers a refresh; other ids are ignored.
        if (cmd == 8021)
        {
            SetVIPView();
        }
    }


}

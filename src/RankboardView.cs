/*
 * Ranking screen with two swipeable pages, personal and alliance, each a ScrollController list
 * plus a bottom panel for the local player or their alliance. Enable resets to the personal page,
 * hides both pages, subscribes to message 4001 and requests both rankings; SetPersonScrollData and
 * SetAllianceScrollData then fill the lists and panels and reveal the pages. The page drag and the
 * toggles are kept in step through OnPageEndCallback and TogglePersonChange. The alliance page
 * runs a one-second countdown that each update replaces and Dormancy stops, along with the 4001
 * subscription.
 */
using System.Collections.Generic;
using UnityEngine;

using ProtoBuf;
using Dragon;

[UIAttribute(Layer = UILayer.Default, CommandType = typeof(RankboardViewCommand))]
public class RankboardView : View,IMessage {

    /// <summary>
    /// _PersonTrans and _PersonScrollPanel come from the same child, so showing or hiding
    /// _PersonTrans shows or hides the personal list itself.
    /// </summary>
    private Transform _PersonTrans;                                                 //个人排名界面
    private UIPanel _PersonScrollPanel;                                             //个人排名背包滚动容器
    private ScrollController _PersonScroll;                                         //个人排名滚动容器
    private Transform _AllianceTrans;                                               //联盟排名界面
    private UIPanel _AllianceScrollPanel;                                           //联盟排名背包滚动容器
    private ScrollController _AllianceScroll;                                       //联盟排名滚动容器
    /// <summary>
    /// Taken from the same child as _AllianceScroll, so both fields refer to one component;
    /// Adaptive moves it through this field.
    /// </summary>
    private ScrollController AllianceScrollView;

    private GameObject _BackBtn;                                                    //返回按钮
    private GameObject _DiamondBtn;                                                 //充值按钮
    private UILabel _DiamondLab;                                                    //钻石数量

    private UILabel _LabelTitle;                                                    //标题名称

    private GameObject _JoinAllianceBtn;                                            //加入联盟按钮
    private UILabel _JoinLabel;                                                     //加入联盟文字
    private UISprite _AllianceBottomBg;                                             //联盟排行榜下方自己的信息背景

    private UILabel _countdownLabel;
    private UILabel _allianceTitleLabel;
    private UILabel _allianceTipLabel;
    private UITexture _mTexture;

    #region 个人信息
    private GameObject _PersomObj; 
    private UISprite _SpRankP; //排名图片
    private UILabel _LabRankP;
    private UISprite _SpChangeP;
    private UILabel _LabChangeP;
    private UILabel _LabNoChangeP; //个人名次不变
    private UILabel _LabNameP;
    private UILabel _LabAllianceP;
    private UILabel _LabPowerP; //荣誉值
    #endregion

    #region 联盟信息
    private GameObject _MyAllianceInfo;                                             //"我的"联盟的信息
    private GameObject _HaveAlliance;                                               //有联盟时显示的部分
    private UISprite _SpRankA;                                                      //联盟排名图片
    private UILabel _LabRankA;                                                      //联盟排名数值
    private UISprite _SpChangeA;                                                    //联盟排名变化图片
    private UILabel _LabChangeA;                                                    //联盟排名变化数值
    private UILabel _LabNoChangeA;                                                  //联盟排名无变化
    private UISprite _SpFlagA;                                                      //联盟队徽
    private UISpriteAnimation _IconAniA;                                            //联盟队徽动画
    private UILabel _LabAllianceNameA;                                              //联盟名称
    private UILabel _LabMemberNumA;                                                 //盟主
    private UILabel _LabPowerA;                                                     //联盟荣誉

    #endregion

    /// <summary>
    /// Rebuilt from scratch on each non-empty update; TogglePersonChange also uses the personal
    /// count to decide whether the bottom self panel is shown.
    /// </summary>
    private readonly List<ScrollData> _PersonScrollDataList = new List<ScrollData>();
    private readonly List<ScrollData> _AllianceScrollDataList = new List<ScrollData>();

    private int _timerCode;//全局的timercode
    /// <summary>
    /// -1 means no countdown is running; any other value is a live TimerManager handle that must be
    /// removed before a new one is added.
    /// </summary>
    private int _timerCountdownCode = -1;
    /// <summary>
    /// Seconds left on the alliance countdown, decremented once per tick.
    /// </summary>
    private int _endTime;

    //切换页签toggle
    private UIToggle TogglePerson;
    private GameObject _ToggleAlliance;
    private UILabel _PersonToggleLabel;
    private UILabel _AllianveToggleLabel;

    private bool isOpen = true;
    private GameObject _SpHead;
    /// <summary>
    /// Handle of the short timer that reveals the personal page; that timer removes itself on its
    /// first tick.
    /// </summary>
    private int _timecode;
    private PageDrag pageDragConfig;

    protected override void Start()
    {
        //个人排名
        _PersonTrans = GetChild("Top/PersonGroup/PersonScrollView").transform;
        _PersonScrollPanel = GetChild("Top/PersonGroup/PersonScrollView").GetComponent<UIPanel>();
        _PersonScroll = _PersonScrollPanel.GetComponent<ScrollController>();
        // The prefab keys "PersonItem" and "AllianceItem" registered here must match the names set
        // on each ScrollData in the two Set...ScrollData methods.
        _PersonScroll.AddPrefab("PersonItem", ResourceManager.instance.GetABResource("View", "PersonItem"));


        //联盟排名
        _AllianceTrans = GetChild("Top/AllianceGroup/AlliancePage").transform;
        _AllianceScrollPanel = GetChild("Top/AllianceGroup/AlliancePage/AllianceScrollView").GetComponent<UIPanel>();
        AllianceScrollView = GetChild("Top/AllianceGroup/AlliancePage/AllianceScrollView").GetComponent<ScrollController>();
        _AllianceScroll = _AllianceScrollPanel.GetComponent<ScrollController>();
        _AllianceScroll.AddPrefab("AllianceItem", ResourceManager.instance.GetABResource("View", "AllianceItem"));

        _countdownLabel = GetChild("Top/AllianceGroup/AlliancePage/Texture/Lab_time").GetComponent<UILabel>();
        _allianceTitleLabel = GetChild("Top/AllianceGroup/AlliancePage/Texture/Lab_title").GetComponent<UILabel>();
        _allianceTipLabel = GetChild("Top/AllianceGroup/AlliancePage/Texture/Lab_tip").GetComponent<UILabel>();
        _allianceTitleLabel.text = LanguageManager.Instance.GetLanguage("AllianceTitle");
        _allianceTipLabel.text = LanguageManager.Instance.GetLanguage("AllianceTip");

        _BackBtn = GetChild("TopLeft/Btn_Back");                                         //返回按钮
        _DiamondBtn = GetChild("Top/Title/Damond");                                      //充值按钮
        _DiamondLab = GetChild("Top/Title/Damond/DiamondLab").GetComponent<UILabel>();   //钻石数量


        _JoinAllianceBtn = GetChild("Bottom/Panel/AllianceBottom/BtnJoin");              //加入联盟按钮
        _AllianceBottomBg = GetChild("Bottom/Panel/AllianceBottom/BottomBg1").GetComponent<UISprite>();//联盟排行榜下方自己的信息背景
        _MyAllianceInfo = GetChild("Bottom/Panel/AllianceBottom");

        UIEventListener.Get(_BackBtn).onClick += OnClickBack;
        UIEventListener.Get(_DiamondBtn).onClick += OnClickDiamond;
        UIEventListener.Get(_JoinAllianceBtn).onClick += OnClickJoin;

        _LabelTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();   //标题标签
        _PersonToggleLabel = GetChild("Top/Toggle_Person/Label").GetComponent<UILabel>();   //个人排行标签
        _AllianveToggleLabel = GetChild("Top/Toggle_Alliance/Label").GetComponent<UILabel>();   //联盟排行标签
        _JoinLabel = GetChild("Bottom/Panel/AllianceBottom/BtnJoin/Label").GetComponent<UILabel>();
        _LabelTitle.text = LanguageManager.Instance.GetLanguage("RANKBOARD");
        _PersonToggleLabel.text = LanguageManager.Instance.GetLanguage("RANKBOARD_PLAYER");
        _AllianveToggleLabel.text = LanguageManager.Instance.GetLanguage("RANKBOARD_ALLIANCE");
        _JoinLabel.text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");

        #region 个人信息
        _PersomObj = GetChild("Bottom/Panel/PersonBottom/PersomObj");
        _SpChangeP = GetChild("Bottom/Panel/PersonBottom/PersomObj/SpChange").GetComponent<UISprite>();
        _LabRankP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabRank").GetComponent<UILabel>();
        _LabChangeP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabChange").GetComponent<UILabel>();
        _LabNoChangeP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabNoChange").GetComponent<UILabel>();
        _LabNameP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabName").GetComponent<UILabel>();
        _LabAllianceP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabAlliance").GetComponent<UILabel>();
        _LabPowerP = GetChild("Bottom/Panel/PersonBottom/PersomObj/LabPower").GetComponent<UILabel>();  
        _SpHead = GetChild("Bottom/Panel/PersonBottom/PersomObj/SpHead");
        #endregion

        #region 联盟信息
        _HaveAlliance = GetChild("Bottom/Panel/AllianceBottom/haveAlliance");
        _SpRankA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpRank").GetComponent<UISprite>();
        _LabRankA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabRank").GetComponent<UILabel>();
        _SpChangeA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpChange").GetComponent<UISprite>();
        _LabChangeA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabChange").GetComponent<UILabel>();
        _LabNoChangeA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabNoChange").GetComponent<UILabel>();
        _SpFlagA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpFlag").GetComponent<UISprite>();
        _IconAniA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpFlag/IconAni").GetComponent<UISpriteAnimation>();
        _LabAllianceNameA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabAllianceName").GetComponent<UILabel>();
        _LabMemberNumA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabMemberNum").GetComponent<UILabel>();
        _LabPowerA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabPower").GetComponent<UILabel>();
        #endregion

        _mTexture = GetChild("Top/AllianceGroup/AlliancePage/Texture").GetComponent<UITexture>();
        _mTexture.mainTexture = (Texture)ResourceManager.instance.GetABResource("NTexBanner", "pic_lianmengjinbiaosai");

        TogglePerson = GetChild("Top/Toggle_Person").GetComponent<UIToggle>();
        // TogglePersonChange runs whenever the personal toggle's value changes, whether from a
        // click or from OnPageEndCallback setting it after a drag.
        EventDelegate.Add(TogglePerson.onChange, TogglePersonChange);
        _ToggleAlliance = GetChild("Top/Toggle_Alliance");
        pageDragConfig = GetChild("Top/DragPage").GetComponent<PageDrag>();
        List<Transform> trans_list = new List<Transform>();
        trans_list.Add(_PersonTrans);
        trans_list.Add(_AllianceTrans);
        // Page 0 is the personal list and page 1 the alliance page, in the order of trans_list;
        // OnPageEndCallback runs when a page change ends.
        pageDragConfig.SetShowPage(new PageParameter(trans_list, null, OnPageEndCallback), 0, 640f);
        // Clicking a toggle moves the page drag to the matching page, keeping the visible page and
        // the tabs in agreement.
        UIEventListener.Get(TogglePerson.gameObject).onClick += OnClickPerson;
        UIEventListener.Get(_ToggleAlliance).onClick += OnClickAlliance;
    }

    void OnPageEndCallback()
    {
        // Syncs both toggles to the page the drag ended on, so a swipe also updates the tab
        // colours and bottom panels through TogglePersonChange.
        TogglePerson.value = pageDragConfig.CurrengPage == 0;
        _ToggleAlliance.GetComponent<UIToggle>().value = pageDragConfig.CurrengPage == 1;
    }

    void OnClickAlliance(GameObject go)
    {
        pageDragConfig.SetPage(1);
    }

    void OnClickPerson(GameObject go)
    {
        pageDragConfig.SetPage(0);
    }

    void TogglePersonChange()
    {
        // The alliance bottom panel is shown only while the alliance tab is selected; the personal
        // self panel only while the personal tab is selected and the personal list has entries.
        _MyAllianceInfo.SetActive(!TogglePerson.value);
        if (TogglePerson.value)
        {
            if (_PersonScrollDataList.Count > 0)
            {
                _PersomObj.SetActive(true);
            }
            else
            {
                _PersomObj.SetActive(false);
            }
            // The selected tab label gets the light colour and the other the dark one; each
            // channel is a 0–255 value divided by 255.
            _PersonToggleLabel.color = new Color(255/255f,244/255f,190/255f,255/255f);
            _AllianveToggleLabel.color = new Color(156/255f, 123/255f, 52/255f, 255/255f);
        }
        else
        {
            _PersomObj.SetActive(false);
            _AllianveToggleLabel.color = new Color(255 / 255f, 244 / 255f, 190 / 255f, 255 / 255f);
            _PersonToggleLabel.color = new Color(156/255f, 123/255f, 52/255f, 255/255f);
        }
    }

    private void OnClickJoin(GameObject go)
    {

        UIManager.Instance.GotoAllianceView();
    }

    private void OnClickDiamond(GameObject go)
    {
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("RankboardView");
        UIManager.Instance.ShowView("AccountSettingsView");
    }

    /// <summary>
    /// 设置个人排名滚动数据
    /// </summary>
    public void SetPersonScrollData(List<RankUser> rankUsers, int rank, int lastRank, int praseNum)
    {
        // Repeats up to int.MaxValue times every 0.1 s but removes itself on the first tick, so it
        // reveals the personal page once, about 0.1 s later, after Enable had hidden it; this
        // happens even when the list is empty.
        _timecode = TimerManager.instance.Add((dt) => {
            _PersonTrans.gameObject.SetActive(true);
            TimerManager.instance.Remove(_timecode);
        }, 0.1F, int.MaxValue, false);

        // An empty list leaves the previous list and self panel untouched.
        if (rankUsers.Count > 0)
        {
            _PersomObj.SetActive(true);
            _PersonScrollDataList.Clear();
            for (int i = 0; i < rankUsers.Count; i++)
            {
                Dictionary<string, object> extra = new Dictionary<string, object>();
                // Each row receives the diamond button's world position under "toPos", which
                // PersonItem.SetData reads and requires.
                extra.Add("toPos", _DiamondBtn.transform.position);
                _PersonScrollDataList.Add(new ScrollData("PersonItem", 602f, 100, rankUsers[i], 0, extra));
                
            }
            _PersonScroll.SetData(_PersonScrollDataList, true);

            // The self panel is drawn from the local player record, while its rank and previous
            // rank come from the arguments.
            _LabNameP.text = DatabaseManager.PlayerDatabase.Player.nickName;
            _LabAllianceP.text = DatabaseManager.PlayerDatabase.Player.allianceName;
            _LabPowerP.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle));
            GameUtils.SetHead(DatabaseManager.PlayerDatabase.Player.icon, DatabaseManager.PlayerDatabase.Player.uid, _SpHead, 70, true);
            _LabRankP.text = rank.ToString();
            // Same rule as the rows: rank 12 with lastRank 15 gives -3, a green up arrow with 3;
            // lastRank 0 means no earlier rank and shows no change; anything past ±999 is clamped.
            int changeRank = rank - lastRank;
            if (lastRank == 0)
                changeRank = 0;

            changeRank = Mathf.Clamp(changeRank, -999, 999);
           
            if (changeRank < 0)
            {
                _SpChangeP.enabled = true;
                _SpChangeP.spriteName = "icon_up";
                _LabChangeP.color = Color.green;
                _LabChangeP.text = Mathf.Abs(changeRank).ToString();
                _LabChangeP.enabled = true;
                _LabNoChangeP.enabled = false;
            }
            else if (changeRank > 0)
            {
                _SpChangeP.enabled = true;
                _SpChangeP.spriteName = "icon_down";
                _LabChangeP.color = Color.red;
                _LabChangeP.text = Mathf.Abs(changeRank).ToString();
                _LabChangeP.enabled = true;
                _LabNoChangeP.enabled = false;
            }
            else {
                _SpChangeP.enabled = false;
                _LabChangeP.enabled = false;
                _LabNoChangeP.enabled = true;
            }           
        }
    }

    /// <summary>
    /// 设置联盟排名滚动条数据
    /// </summary> 
    public void SetAllianceScrollData(List<RankAlliance> rankInfos, RankAlliance myInfo, int endSecends)
    {
        _endTime = endSecends;
        // Removing the previous countdown first keeps a single timer running; otherwise each
        // update would add another tick that also decrements _endTime.
        if (_timerCountdownCode != -1)
        {
            TimerManager.instance.Remove(_timerCountdownCode);
            _timerCountdownCode = -1;
        }
        // Ticks once per second. At exactly 0 it stops and requests a fresh alliance ranking; a
        // start value of 0 or below steps past 0 on the first tick, so it stops without a request.
        // The label is not rewritten on the stopping tick.
        _timerCountdownCode = TimerManager.instance.Add((dt) => {
            _endTime--;
            if (_endTime <= 0)
            {
                TimerManager.instance.Remove(_timerCountdownCode);
                _timerCountdownCode = -1;
                if (_endTime == 0)
                    Client.Instance.ClientSender.RequestAllianceRank();
            }
            else
            {
                // Argument 0 is whole days; the shown text is the remainder within the day as
                // zero-padded hours, minutes and seconds, e.g. 90061 gives day 1 and 01:01:01.
                int daySeconds = 86400;
                _countdownLabel.text = string.Format(LanguageManager.Instance.GetLanguage("EndUpWith") + "  {1}:{2}:{3}",
                    _endTime / daySeconds,
                    (_endTime % daySeconds / 3600).ToString().PadLeft(2, '0'),
                    (_endTime % daySeconds % 3600 / 60).ToString().PadLeft(2, '0'),
                    (_endTime % daySeconds % 3600 % 60).ToString().PadLeft(2, '0'));
            }
        }, 1f, int.MaxValue, true);

        // The alliance page is revealed at once, unlike the personal page's delayed reveal.
        _AllianceTrans.gameObject.SetActive(true);
        // With no alliance id the join button is shown; this state stays when the ranking is
        // empty, since the block below then does nothing.
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            _HaveAlliance.SetActive(false);
            _JoinAllianceBtn.SetActive(true);
            _AllianceBottomBg.enabled = false;
        }
        // With a non-empty ranking, myInfo alone decides between the alliance panel and the join
        // button, replacing any choice made above.
        if (rankInfos.Count > 0)
        {
            _AllianceScrollDataList.Clear();
            for (int i = 0; i < rankInfos.Count; i++)
            {

                Dictionary<string, object> extra = new Dictionary<string, object>();
                _AllianceScrollDataList.Add(new ScrollData("AllianceItem", 602f, 100, rankInfos[i], 0, extra));
                
            }
            _AllianceScroll.SetData(_AllianceScrollDataList, true);

            if (myInfo != null)
            {
                _HaveAlliance.SetActive(true);
                _JoinAllianceBtn.SetActive(false);
                _AllianceBottomBg.enabled = true;

                int rankNow = myInfo.rank_now;
                int rankLast = myInfo.rank_last;
                _LabAllianceNameA.text = GameUtils.BytesToString(myInfo.aname);              //联盟名称
                _LabMemberNumA.text = LanguageManager.Instance.GetLanguage("LEADER") + ":" + GameUtils.BytesToString(myInfo.nickname);           //盟主
                _LabPowerA.text = MathUtil.SetDiamondNum(myInfo.honor);                      //联盟荣誉
                // The flag sprite is named by the icon number's text, and the animation prefix is
                // "0" plus the flag index, e.g. index 5 gives "05".
                _SpFlagA.spriteName = myInfo.icon.ToString();                                //联盟队徽
                int flagIdx = DatabaseManager.AllianceDatabase.getFlagIdx(myInfo.icon);
                _IconAniA.namePrefix = "0"+flagIdx;

                // Top three alliances get the yellow rank background, the rest the orange one.
                if (rankNow <= 3)
                {
                    _SpRankA.spriteName = "rankingdiyellow";
                }
                else
                {
                    _SpRankA.spriteName = "rankingdiorg";
                }                
                _LabRankA.text = rankNow.ToString();         //排名数值
                // Same change rule as the personal panel: negative is a rise shown in green,
                // positive a fall in red, and zero or no previous rank shows the no-change label.
                int changeRank = rankNow - rankLast;
                if (rankLast == 0)
                    changeRank = 0;
                changeRank = Mathf.Clamp(changeRank, -999, 999);
               
                if (changeRank < 0)
                {
                    _SpChangeA.enabled = true;
                    _SpChangeA.spriteName = "icon_up";
                    _LabChangeA.color = Color.green;
                    _LabChangeA.text = Mathf.Abs(changeRank).ToString();
                    _LabChangeA.enabled = true;
                    _LabNoChangeA.enabled = false;
                }
                else if (changeRank > 0)
                {
                    _SpChangeA.enabled = true;
                    _SpChangeA.spriteName = "icon_down";
                    _LabChangeA.color = Color.red;
                    _LabChangeA.text = Mathf.Abs(changeRank).ToString();
                    _LabChangeA.enabled = true;
                    _LabNoChangeA.enabled = false;
                }
                else
                {
                    _SpChangeA.enabled = false;
                    _LabChangeA.enabled = false;
                    _LabNoChangeA.enabled = true;
                }
            }
            else
            {
                _HaveAlliance.SetActive(false);
                _JoinAllianceBtn.SetActive(true);
                _AllianceBottomBg.enabled = false;
            }
        }
    }

    protected override void Enable(params object[] data)
    {
        // Setting the page and the personal toggle first means the tab colours and bottom panels
        // match page 0 before any data arrives.
        pageDragConfig.SetPage(0);
        Message.instance.Add(4001, this);
        TogglePerson.value = true;  
        // Hides both alliance bottom variants until SetAllianceScrollData decides which one
        // applies.
        _HaveAlliance.SetActive(false);
        _JoinAllianceBtn.SetActive(false);
        _AllianceBottomBg.enabled = true;

        _PersonScroll.SetParent(_PersonScroll.gameObject);
        _AllianceScroll.SetParent(_AllianceScroll.gameObject);
        _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        // Both pages stay hidden until their data arrives; the requests are sent last so their
        // responses land on this reset state.
        _PersonTrans.gameObject.SetActive(false);
        _AllianceTrans.gameObject.SetActive(false);
        Client.Instance.ClientSender.RequestUserRank();
        Client.Instance.ClientSender.RequestAllianceRank();

    }

    protected override void Dormancy()
    {
        // Undoes the subscription made in Enable and stops the countdown so it does not keep
        // ticking while the view is inactive.
        Message.instance.Remove(4001, this);
        AsyncImageDownload.Instance.ClearTextureCache();
        if (_timerCountdownCode != -1)
        {
            TimerManager.instance.Remove(_timerCountdownCode);
            _timerCountdownCode = -1;
        }
    }

    public override void Destroy()
    {
        //释放资源滚动条资源
        _AllianceScroll.Dispose();
        _PersonScroll.Dispose();
        base.Destroy();

    }
    protected override void Adaptive()
    {
        // offset is how much taller the device is than the design height. Each panel's height
        // grows by it and the y argument is minus half the new height; e.g. device 1400, design
        // 1280 and height 800 give height 920 and y -460.
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        _PersonScrollPanel.SetRect(0, -(offset + _PersonScrollPanel.height) * 0.5f, _PersonScrollPanel.width, _PersonScrollPanel.height + offset);
        // The alliance list is set to a fixed local position before its rect is resized.
        AllianceScrollView.transform.localPosition = new Vector3(0f, -165f, 0f);
        _AllianceScrollPanel.SetRect(0, -(offset + _AllianceScrollPanel.height) * 0.5f, _AllianceScrollPanel.width, _AllianceScrollPanel.height + offset);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 4001)
        {
            // Message 4001 refreshes the diamond count from the player's currency property.
            _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        }  
    }
}

/*
 * Runs the full-screen market screen. Players without an alliance see only a join prompt. Everyone
 * else sees the trader, six city slots, the route legs and an income record, all read from
 * DatabaseManager.MarketDatabase. While the view is enabled, server replies reach RecvMsg and
 * redraw the screen through SetData, SetRoute and SetAccountPanel. Two timers keep the screen
 * current: a one-second refresh timer re-requests market data once its refresh time passes, and a
 * route timer moves the progress bar and pointer along the current leg. SetCityItem must rebuild
 * routeSelectedList before SetRoute runs, because SetRoute and the route timer index into it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Default, IsFull = true)]
public class MarketView : View, IMessage
{
    private Transform businessManTf;
    private Transform cityTitleTf;
    private Transform cityItemTf;
    private Transform cityGroup0;
    private Transform cityGroup1;
    private GameObject containerObj;
    private UISprite bodyTex;
    private UILabel nameLab;
    private UILabel descLab;
    private UILabel businessManLab;
    private GameObject openMsgObj;
    /// <summary>
    /// Six slots. Index 0–5 matches the number after "CityItem" in the object names, and each slot
    /// is built with id index+1, which is the value compared against MarketUserInfo.pos.
    /// </summary>
    private MarketCityItem[] cityItems;
    private UILabel moneyLab;
    private UILabel timeLab;
    private UILabel numLab;
    private UISprite btnSp;
    private UILabel btnLab;
    private UILabel titlelab;

    /// <summary>
    /// -1 means no refresh timer is registered. SetData adds one only in that state; TimerCallBack
    /// and Dormancy remove it and reset the value to -1 so the next SetData can start it again.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// Building level needed per city slot, filled by CityUnlockLevel and read by slot index in
    /// SetCityItem, so it needs at least as many entries as cityItems.
    /// </summary>
    private int[] unlockLevels;

    private GameObject Btn_GoTrade;
    private GameObject Btn_Accelerate;

    private GameObject map;
    private GameObject BgMap;

    private GameObject NewTip;
    /// <summary>
    /// Server-time bounds of the leg currently travelled. They are set in SetRoute and turned into
    /// a 0–1 progress value by RouteTimerCallback.
    /// </summary>
    private int routeStartTimer = 0;
    private int routeEndTimer = 0;
    /// <summary>
    /// -1 means no route timer is running. It is cleared when the trade is idle (posIndex 0) and in
    /// Dormancy.
    /// </summary>
    private int routeTimeId = -1;
    private List<RouteConfig> routeConfigList = new List<RouteConfig>();
    /// <summary>
    /// Legs of the chosen route in travel order, rebuilt by SetCityItem: one forward leg per
    /// selected city plus one backward leg. curPosIndex indexes it.
    /// </summary>
    private List<SelectedRouteConfig> routeSelectedList = new List<SelectedRouteConfig>();
    /// <summary>
    /// Start and end of the whole trade in server seconds, taken from the market data; SetRoute may
    /// replace endTimer.
    /// </summary>
    private int beginTimer = 0;
    private int endTimer = 0;
    private int curPosIndex = 0;
    private Transform Pointer;

    private GameObject AccountPanel;
    private UISprite Img_TradeStatue;
    private UILabel Lbl_TradeState;
    private UILabel Lbl_Event;
    private UIWidget widget;
    /// <summary>
    /// Expected and actual income blocks of the account panel, cleared and refilled on each
    /// book-info reply.
    /// </summary>
    private IncomeConfig Schedule;
    private IncomeConfig Result;
    private GameObject Btn_Refresh;


    protected override void Start()
    {
        // Finds every widget once by its hierarchy path, fills static localized texts and wires
        // click handlers. All later methods use these cached references.
        Schedule = new IncomeConfig(GetChild("Center/AccountPanel/Schedule").transform);
        Result = new IncomeConfig(GetChild("Center/AccountPanel/Result").transform);

        titlelab = GetChild("Top/Title/Label").GetComponent<UILabel>();

        UILabel msgLab = GetChild("Top/BusinessMan/State").GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketBusinessManWeek");

        msgLab = GetChild("Top/CityTitle/MoreBtn/Label").GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketBusinessManMore");

        msgLab = GetChild("Top/CityTitle/Title/Label").GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketCityTitle");

        msgLab = GetChild("Bottom/Container/Money/Label").GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketMoneyLabel");

        msgLab = GetChild("Top/CityTitle/Time/Label").GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketTimeLabel");

        businessManTf = GetChild("Top/BusinessMan").transform;
        cityTitleTf = GetChild("Top/CityTitle").transform;
        cityItemTf = GetChild("Center/Scroll View/TradeMap/CityItem").transform;
        containerObj = GetChild("Bottom/Container");
        bodyTex = GetChild("Top/BusinessMan/Body").GetComponent<UISprite>();
        nameLab = GetChild("Top/BusinessMan/Name").GetComponent<UILabel>();
        descLab = GetChild("Top/BusinessMan/Desc").GetComponent<UILabel>();
        businessManLab = GetChild("Top/BusinessMan/Num").GetComponent<UILabel>();
        openMsgObj = GetChild("Center/OpenMsg");
        msgLab = openMsgObj.GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("MarketOpenMsg");
        moneyLab = GetChild("Bottom/Container/Money/Num").GetComponent<UILabel>();
        timeLab = GetChild("Top/CityTitle/Time/Num").GetComponent<UILabel>();
        numLab = GetChild("Top/CityTitle/Num").GetComponent<UILabel>();
        btnSp = GetChild("Bottom/Button").GetComponent<UISprite>();
        btnLab = GetChild("Bottom/Button/Label").GetComponent<UILabel>();
        this.cityGroup0 = this.FindChild("Center/Scroll View/TradeMap/CityItem/CityGroup0");
        this.cityGroup1 = this.FindChild("Center/Scroll View/TradeMap/CityItem/CityGroup1");

        this.Pointer = GetChild("Center/Scroll View/TradeMap/Pointer").transform;

        // Slots 0–2 sit under CityGroup0 and 3–5 under CityGroup1. They all share OnClickCity,
        // which recovers the slot index from the object name.
        cityItems = new MarketCityItem[6];
        GameObject obj;
        for (int i = 0; i < 6; i++)
        {
            if (i < 3)
            {
                obj = GetChild("Center/Scroll View/TradeMap/CityItem/CityGroup0/CityItem" + i);
            }
            else
            {
                obj = GetChild("Center/Scroll View/TradeMap/CityItem/CityGroup1/CityItem" + i);
            }
            cityItems[i] = new MarketCityItem(obj, i + 1);
            UIEventListener.Get(obj).onClick = OnClickCity;
        }
        obj = GetChild("Top/BackBtn");
        UIEventListener.Get(obj).onClick = OnClickBack;
        obj = GetChild("Top/CityTitle/MoreBtn");
        UIEventListener.Get(obj).onClick = OnClickMore;
        obj = GetChild("Bottom/Button");
        Btn_GoTrade = obj;
        UIEventListener.Get(obj).onClick = OnClickButton;

        obj = GetChild("Bottom/Container/Btn_Record");
        NewTip = GetChild("Bottom/Container/Btn_Record/NewTip").gameObject;
        UIEventListener.Get(obj).onClick = OnclickAccount;

        obj = GetChild("Bottom/Btn_Accelerate");
        GetChild("Bottom/Btn_Accelerate/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AccelerateTitle");
        this.Btn_Accelerate = obj;
        UIEventListener.Get(obj).onClick = OnclickAccelerate;

        CityUnlockLevel();

        // Route configs are stored in child order with their position as index. SetCityItem picks
        // them by that position, so the child order must follow the route order.
        Transform routeParent = GetChild("Center/Scroll View/TradeMap/RouteGroup").transform;
        for (int i = 0; i < routeParent.childCount; ++i)
        {
            routeConfigList.Add(new RouteConfig(routeParent.GetChild(i), i));
        }

        this.GetChild("Top/BusinessMan/Body/Bg/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("FREE");
        this.GetChild("Bottom/Container/Btn_Record/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AccountRecorder");

        map = GetChild("Center/Scroll View").gameObject;
        BgMap = GetChild("Top/BgMap").gameObject;

        AccountPanel = GetChild("Center/AccountPanel").gameObject;
        GetChild("Center/AccountPanel/Lbl_AccountTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AccountRecorder");
        GetChild("Center/AccountPanel/Schedule/ImgResource/Lbl_ResourceTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ExpectedIncome");
        GetChild("Center/AccountPanel/Result/ImgResource/Lbl_ResourceTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("RealIncome");
        GetChild("Center/AccountPanel/Lbl_EventTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("EventTitle");
        GetChild("Center/AccountPanel/Btn_Refresh/Lbl_Value").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("TradeRefreshTitle");

        Img_TradeStatue = GetChild("Center/AccountPanel/Img_TradeStatue").GetComponent<UISprite>();
        Lbl_TradeState = GetChild("Center/AccountPanel/Img_TradeStatue/Lbl_TradeState").GetComponent<UILabel>();
        Lbl_Event = GetChild("Center/AccountPanel/Scroll View/Lbl_Event").GetComponent<UILabel>();
        widget = Lbl_Event.GetComponent<UIWidget>();
        Btn_Refresh = GetChild("Center/AccountPanel/Btn_Refresh");
        UIEventListener.Get(Btn_Refresh).onClick = OnclickRefreshAccount;

        UIEventListener.Get(GetChild("Center/AccountPanel/Mask")).onClick = OnclickCloseAccount;
    }

    /// <summary>
    /// Registers for four server commands, which Dormancy removes again. It then hides the account
    /// panel and its new-record tip, asks for book info so SetAccountPanel can fill the panel when
    /// the reply arrives, and draws the current data. An optional first argument replaces the
    /// default title text.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)global::Command.MarketInfoRsp, this);
        Message.instance.Add((int)global::Command.SpotRouteSelect, this);
        Message.instance.Add((int)global::Command.UserMarketBookInfo, this);
        Message.instance.Add((int)global::Command.MarketTraderInfoRsp, this);

        AccountPanel.SetActive(false);
        NewTip.SetActive(false);

        Client.Instance.ClientSender.UserMarketBookInfo(0);
        this.SetData();
        titlelab.text = LanguageManager.Instance.GetLanguage("MarketTitle");
        if(data.Length>0)
        {
          titlelab.text = data[0].ToString();
        }
    }

    /// <summary>
    /// Undoes Enable's registrations and stops both timers. The ids are reset to -1 so the next
    /// SetData and SetRoute can register them again.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove((int)global::Command.MarketInfoRsp, this);
        Message.instance.Remove((int)global::Command.SpotRouteSelect, this);
        Message.instance.Remove((int)global::Command.UserMarketBookInfo, this);
        Message.instance.Remove((int)global::Command.MarketTraderInfoRsp, this);

        TimerManager.instance.Remove(timeId);
        timeId = -1;
        if (routeTimeId != -1)
        {
            TimerManager.instance.Remove(routeTimeId);
            routeTimeId = -1;
        }
    }

    /// <summary>
    /// SetRoute payloads are cast directly: a list of stops, the current position and the end time.
    /// Any other shape throws an InvalidCastException.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)global::Command.MarketInfoRsp)
        {
            this.SetData();
        }
        else if (cmd == (int)global::Command.SpotRouteSelect)
        {
            this.SetRoute((List<MarketUserInfo>)data[0], (int)data[1], (int)data[2]);
        }
        else if (cmd == (int)global::Command.UserMarketBookInfo)
        {
            this.SetAccountPanel((UserMarketBookInfoRes)data[0]);
        }
        else if (cmd == (int)global::Command.MarketTraderInfoRsp)
        {
            // The trader-info reply closes the account panel if it is open. Otherwise it clears
            // the market data and leaves for the main UI.
            if (AccountPanel.activeSelf)
            {
                AccountPanel.SetActive(false);
            }
            else
            {
                DatabaseManager.MarketDatabase.Clear();
                UIManager.Instance.ShowView("MainUIView");
            }
        }
    }

    /// <summary>
    /// Drops the first and last characters of the MarketLevel parameter and parses the
    /// comma-separated rest. For example, "[3,5,8,10,12,15]" yields 3, 5, 8, 10, 12, 15. A
    /// non-numeric entry makes int.Parse throw.
    /// </summary>
    private void CityUnlockLevel()
    {
        string str = LanguageManager.Instance.GetParameter("MarketLevel");
        str = str.Substring(1, str.Length - 2);
        string[] unlockArr = str.Split(',');
        int count = unlockArr.Length;
        unlockLevels = new int[count];
        for (int i = 0; i < count; i++)
        {
            unlockLevels[i] = int.Parse(unlockArr[i]);
        }
    }

    private void SetData()
    {
        // Without an alliance, only the open message and a join button are shown. The map, trader,
        // cities and acceleration button stay hidden.
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            businessManTf.gameObject.SetActive(false);
            cityTitleTf.gameObject.SetActive(false);
            cityItemTf.gameObject.SetActive(false);
            containerObj.SetActive(false);
            openMsgObj.SetActive(true);
            btnSp.spriteName = "Btn_blue";
            btnLab.text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");

            map.SetActive(false);
            BgMap.SetActive(false);

            this.Btn_Accelerate.SetActive(false);
        }
        else
        {
            map.SetActive(true);
            BgMap.SetActive(true);
            businessManTf.gameObject.SetActive(true);
            cityTitleTf.gameObject.SetActive(true);
            cityItemTf.gameObject.SetActive(true);
            containerObj.SetActive(true);
            openMsgObj.SetActive(false);
            MarketDatabase data = DatabaseManager.MarketDatabase;
            UserMarketInfoRes dBData = data.MarketData;

            // With no market data yet, only visibility changes. The timer below still starts.
            if (dBData != null)
            {
                this.beginTimer = dBData.nBeginTime;
                this.endTimer = dBData.nEndTime;
                SetCityItem();
                MarketConfig marketConfig = data.GetMarketConfig(dBData.nTrader);
                if (marketConfig != null)
                {
                    ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(marketConfig.res);
                    if (artsConfig != null)
                    {
                        bodyTex.atlas = ResourceManager.instance.GetAtlas("TradeMap", "TradeMap");
                        bodyTex.spriteName = artsConfig.pathWithName;
                    }
                    nameLab.text = LanguageManager.Instance.GetLanguage(marketConfig.name.ToString());
                    descLab.text = LanguageManager.Instance.GetLanguage(marketConfig.desc.ToString());
                }
                businessManLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketBusinessManNum"),data.CurrentBusinessManNum,data.BusinessManMaxNum);
                numLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketOverNum"), dBData.nCount);

                // A running trade (the database beginTime lies before its endTime) turns the
                // button into a green query button. Otherwise it is a start button, green only
                // while trades remain (nCount > 0) and gray at zero.
                if (data.beginTime > 0 && data.beginTime < data.endTime)
                {
                    btnSp.spriteName = "Btn_green";
                    btnLab.text = LanguageManager.Instance.GetLanguage("MapBattleQueueArmyMassQuery");
                }
                else
                {
                    btnSp.spriteName = dBData.nCount > 0 ? "Btn_green" : "Btn_gray";
                    btnLab.text = LanguageManager.Instance.GetLanguage("MarketGo");
                }
                // Passes endTimer, which was just read from the data, so SetRoute keeps the same
                // overall end.
                SetRoute(dBData.tUserList, dBData.ncurpos, endTimer);
            }
        }

        // Registered only once. It repeats every second until TimerCallBack or Dormancy removes
        // it.
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 1f, Int32.MaxValue, true);
        }
    }

    /// <summary>
    /// Draws the route state for position posIndex. 0 means no trade is under way. Any other value
    /// means the caravan is on leg posIndex-1, whose start and end times come from the stops' end
    /// times. Both action buttons are hidden first, and then exactly one is shown again.
    /// </summary>
    private void SetRoute(List<MarketUserInfo> list, int posIndex, int finalEndTimer)
    {
        // -1 keeps the end time already stored.
        if (finalEndTimer != -1)
        {
            this.endTimer = finalEndTimer;
        }
        this.Btn_GoTrade.SetActive(false);
        this.Btn_Accelerate.SetActive(false);
        // Idle trade: the pointer is hidden, all legs are emptied, every city gets state -2, the
        // start button is shown and the route timer stops.
        if (posIndex == 0)
        {
            this.Pointer.gameObject.SetActive(false);
            for (int index = 0; index < routeSelectedList.Count; ++index)
            {
                this.routeSelectedList[index].SetProgress(0);
            }
            for (int index = 0; index < this.cityItems.Length; ++index)
            {
                this.cityItems[index].SetState(-2);
            }
            this.Btn_GoTrade.SetActive(true);
            if (this.routeTimeId != -1)
            {
                TimerManager.instance.Remove(this.routeTimeId);
                this.routeTimeId = -1;
            }
        }
        else
        {
            this.Btn_Accelerate.SetActive(true);
            if (posIndex == 1)//是否为起点指向第一个投放点
            {
                this.routeStartTimer = this.beginTimer;
                this.routeEndTimer = list[posIndex - 1].endtime;
            }
            else if (posIndex > list.Count)//是否为最后一个投放点指向终点
            {
                this.routeStartTimer = list[posIndex - 2].endtime;
                this.routeEndTimer = this.endTimer;
            }
            else
            {
                // Example with three stops: posIndex 2 runs from list[0].endtime to
                // list[1].endtime, and posIndex 4 takes the previous branch, running from
                // list[2].endtime to endTimer.
                this.routeStartTimer = list[posIndex - 2].endtime;
                this.routeEndTimer = list[posIndex - 1].endtime;
            }

            // On reaching a new leg, the record tip is shown (unless the panel is already open)
            // and fresh book info is requested, because a stop has been passed.
            if (curPosIndex != posIndex - 1)
            {
                if (!AccountPanel.activeSelf)
                {
                    NewTip.SetActive(true);
                }
                Client.Instance.ClientSender.UserMarketBookInfo(0);
            }

            this.curPosIndex = posIndex - 1;
            // Draws the new leg at once instead of waiting one second for the route timer.
            RouteTimerCallback(0);
            if (routeTimeId == -1)
            {
                routeTimeId = TimerManager.instance.Add(RouteTimerCallback, 1f, Int32.MaxValue, false);
            }

            for (int i = 0; i < curPosIndex; i++)
            {
                this.routeSelectedList[i].SetProgress(1);
            }

            // Each stop already passed gets a full leg and a city state from that stop's event
            // value.
            int listCount = posIndex - 1;
            if (listCount > 0)
            {
                for (int i = 0; i < listCount; ++i)
                {
                    if (i <= listCount - 1)
                    {
                        this.routeSelectedList[i].SetProgress(1);
                        this.cityItems[i].SetState(list[i].@event);
                    }
                    else
                    {
                        this.cityItems[i].SetState(-1);
                    }
                }
            }
            else
            {
                // Still on the first leg: every chosen city gets state -1.
                for (int i = 0; i < list.Count; ++i)
                {
                    this.cityItems[i].SetState(-1);
                }
            }
        }
    }

    /// <summary>
    /// Progress is (now − start) / (end − start), rounded to one decimal. With start 100, end 200
    /// and now 146, 0.46 becomes 0.5. The value is not clamped here. The time label counts down to
    /// the end of the whole trade, not the end of the leg.
    /// </summary>
    private void RouteTimerCallback(int value)
    {
        int serverTimer = DatabaseManager.SysTime;
        double routeValue = (float)(serverTimer - this.routeStartTimer) / (float)(this.routeEndTimer - this.routeStartTimer);
        routeValue = System.Math.Round(routeValue, 1);
        this.routeSelectedList[curPosIndex].SetProgress((float)routeValue);
        timeLab.text = TimerUtil.SecondsToFormatTime(this.endTimer - serverTimer);
        this.routeSelectedList[curPosIndex].SetPointer(this.Pointer, (float)routeValue);
    }

    /// <summary>
    /// Shows the trading state, the expected and actual income, and the event log. The refresh
    /// button appears only when actual income exists while no trade is running.
    /// </summary>
    private void SetAccountPanel(UserMarketBookInfoRes body)
    {
        Btn_Refresh.SetActive(false);
        if (body.marketing)
        {
            Img_TradeStatue.spriteName = "tip_green";
            Lbl_TradeState.text = LanguageManager.Instance.GetLanguage("TradeState2");
        }
        else if (body.actual != null)
        {
            Btn_Refresh.SetActive(true);
            Img_TradeStatue.spriteName = "tip_yellow";
            Lbl_TradeState.text = LanguageManager.Instance.GetLanguage("TradeState3");
        }
        else
        {
            Img_TradeStatue.spriteName = "tip_blue";
            Lbl_TradeState.text = LanguageManager.Instance.GetLanguage("TradeState1");
        }

        Schedule.Clear();
        Result.Clear();

        // Expected amounts keyed by resource type, used to grade the actual amounts. A repeated
        // type in expect.finance makes Dictionary.Add throw.
        Dictionary<eProperty, int> Dic_Expect = new Dictionary<eProperty, int>();

        if (body.expect != null)
        {
            for (int i = 0; i < body.expect.finance.Count; ++i)
            {
                Schedule.SetValue(body.expect.finance[i].value, (eProperty)body.expect.finance[i].type, IncomeType.None);

                Dic_Expect.Add((eProperty)body.expect.finance[i].type, body.expect.finance[i].value);
            }
        }

        if (body.actual != null)
        {
            for (int i = 0; i < body.actual.finance.Count; ++i)
            {
                eProperty type = (eProperty)body.actual.finance[i].type;
                int value = body.actual.finance[i].value;
                IncomeType incomeType = IncomeType.None;
                // Grading: with 100 expected, 120 actual is Up and 80 is Down; an equal amount
                // stays None. A type with no expectation is Up only if it is positive.
                if (Dic_Expect.ContainsKey(type))
                {
                    if (value > Dic_Expect[type])
                    {
                        incomeType = IncomeType.Up;
                    }
                    else if (value < Dic_Expect[type])
                    {
                        incomeType = IncomeType.Down;
                    }
                }
                else
                {
                    if (value > 0)
                    {
                        incomeType = IncomeType.Up;
                    }
                }
                Result.SetValue(value, type, incomeType);
            }
        }

        Lbl_Event.text = String.Empty;
        if (body.@event != null && body.@event.Count > 0)
        {
            StringBuilder ContentBuilder = new StringBuilder();

            for (int i = 0; i < body.@event.Count; ++i)
            {
                string EventFormatStr = string.Format("[3E1A05]■{0}[-]", LanguageManager.Instance.GetLanguage("TradeEvent"));

                // An empty name falls back to the CofCTitle text.
                string cityName = GameUtils.BytesToString(body.@event[i].name);
                // if empty
                if (cityName == String.Empty)
                {
                    cityName = LanguageManager.Instance.GetLanguage("CofCTitle");
                }

                int type = body.@event[i].type;
                int param = body.@event[i].param;
                string eventName = string.Empty;
                string incomeStr = string.Empty;
                const string addstr = "[126E28] +{0}%[-]";
                const string reducestr = "[EB2D25] -{0}%[-]";
                // An unknown type, or type 1 with a param other than 1 or 2, leaves both strings
                // empty, so only the heading with an empty event name is written.
                switch (type)
                {
                    case 1:
                        if (param == 1)
                        {
                            incomeStr = string.Format(addstr, LanguageManager.Instance.GetParameter("MarketAddParam"));
                            eventName = LanguageManager.Instance.GetLanguage("RescureEvent");
                        }
                        else if (param == 2)
                        {
                            incomeStr = string.Format(reducestr, LanguageManager.Instance.GetParameter("MarketReduceParam"));
                            eventName = LanguageManager.Instance.GetLanguage("MobEvent");
                        }
                        break;
                    case 2:     // 交易失败
                        incomeStr = string.Empty;
                        eventName = LanguageManager.Instance.GetLanguage("TradeFailEvent");
                        break;
                    case 3:
                        MarketConfig confige = ConfigManager.Instance.GetConfig<MarketConfig>(param);
                        float value = confige.parameter;
                        // Params 7 and 8 show +100%, 9 shows +200%, and 5 and 6 show no income.
                        // All others use the config's parameter value. The config lookup runs for
                        // every param before this switch.
                        switch (param)
                        {
                            case 7:
                            case 8:
                                incomeStr = string.Format(addstr, 100);
                                break;
                            case 5:
                            case 6:
                                incomeStr = string.Empty;
                                break;
                            case 9:
                                incomeStr = string.Format(addstr, 200);
                                break;
                            default:
                                incomeStr = string.Format(addstr, value);
                                break;
                        }
                        eventName = LanguageManager.Instance.GetLanguage(confige.syn.ToString());
                        break;
                    case 4:     // 跑商船长
                        incomeStr = string.Empty;
                        MarketConfig confige2 = ConfigManager.Instance.GetConfig<MarketConfig>(param);
                        eventName = string.Format(LanguageManager.Instance.GetLanguage("BussinessManEvent"),LanguageManager.Instance.GetLanguage(confige2.name.ToString()));
                        break;
                }
                // Any {0} and {1} in the localized TradeEvent heading receive the city and event
                // names. The income part is appended only when it is not empty.
                if (incomeStr == String.Empty)
                {
                    EventFormatStr = string.Format(EventFormatStr, cityName, eventName) + "\n";
                }
                else
                {
                    EventFormatStr = string.Format(EventFormatStr, cityName, eventName) + " " + string.Format("[3E1A05]{0}[-]", LanguageManager.Instance.GetLanguage("TradeIncomeTitle")) + incomeStr + "\n";
                }
                ContentBuilder.Append(EventFormatStr);
            }
            Lbl_Event.text = ContentBuilder.ToString();
        }
    }

    /// <summary>
    /// Resets every route, then picks the legs of the current selection. It fills each city slot
    /// with its stop data, building level and unlock level, sums the expected money and shows the
    /// trade time.
    /// </summary>
    private void SetCityItem()
    {
        for (int i = 0; i < routeConfigList.Count; ++i)
        {
            routeConfigList[i].Init();
        }
        routeSelectedList.Clear();

        if (DatabaseManager.MarketDatabase.GetSelectedCityCount() > 0)
        {
            int selectedCityCount = DatabaseManager.MarketDatabase.GetSelectedCityCount();
            // Example with two selected cities: forward legs of routes 0 and 1, then the backward
            // leg of route 2, giving three legs. routeConfigList must hold more routes than there
            // are selected cities.
            for (int i = 0; i < selectedCityCount + 1; ++i)
            {
                if (i == selectedCityCount)
                {
                    routeSelectedList.Add(routeConfigList[i].GetBackward());
                }
                else
                {
                    routeSelectedList.Add(routeConfigList[i].GetForward());
                }
            }
        }
        UserMarketInfoRes dBData = DatabaseManager.MarketDatabase.MarketData;
        if (dBData != null)
        {
            // Without this building, the city slots, money and time labels are left as they were.
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.SmuggleHouse);
            if (building != null)
            {
                MarketUserInfo userMarketInfo;
                int totalMarketMoney = 0;
                int count = cityItems.Length;
                for (int i = 0; i < count; ++i)
                {
                    // Slot i holds the stop whose pos is i+1. Empty slots receive null.
                    userMarketInfo = GetCityData(dBData.tUserList, i + 1);
                    if (userMarketInfo != null)
                    {
                        totalMarketMoney += DatabaseManager.MarketDatabase.GetMarketMoney(userMarketInfo.uid, userMarketInfo.level);
                    }
                    cityItems[i].SetData(userMarketInfo, building.Level, unlockLevels[i]);
                }
                moneyLab.text = MathUtil.ResourceCountConversion((long)totalMarketMoney);
                timeLab.text = TimerUtil.SecondsToFormatTime(DatabaseManager.MarketDatabase.GetTradeTime());
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first stop with a matching pos, or null if none matches.
    /// </summary>
    private MarketUserInfo GetCityData(List<MarketUserInfo> cityList, int pos)
    {
        int count = cityList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (cityList[i].pos == pos)
            {
                return cityList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Once server time passes the refresh time, the market data is dropped and re-requested, and
    /// this timer stops. SetData restarts it when the MarketInfoRsp reply redraws the view.
    /// </summary>
    private void TimerCallBack(int value)
    {
        UserMarketInfoRes dBData = DatabaseManager.MarketDatabase.MarketData;
        if (dBData != null)
        {
            if (DatabaseManager.SysTime > dBData.nRefreshTime)
            {
                DatabaseManager.MarketDatabase.Clear();
                Client.Instance.ClientSender.UserMarketInfoReq();
                TimerManager.instance.Remove(timeId);
                timeId = -1;
            }
        }
    }

    /// <summary>
    /// Clears the market data before leaving, so the next visit loads it again.
    /// </summary>
    private void OnClickBack(GameObject obj)
    {
        DatabaseManager.MarketDatabase.Clear();
        UIManager.Instance.ShowView("MainUIView");
    }

    /// <summary>
    /// The reply comes back as MarketTraderInfoRsp and is handled in RecvMsg.
    /// </summary>
    private void OnClickMore(GameObject obj)
    {
        Client.Instance.ClientSender.UserMarketTraderInfo();
    }

    /// <summary>
    /// The slot index comes from the name: "CityItem4" gives 4, which is the slot built with id 5.
    /// Locked cities ignore the click. Cities can be chosen only while no trade is running (ncurpos
    /// 0); otherwise an alert is shown.
    /// </summary>
    private void OnClickCity(GameObject obj)
    {
        int index = int.Parse(obj.name.Replace("CityItem", string.Empty));
        MarketCityItem cityItem = cityItems[index];
        if (cityItem.IsUnlock())
        {
            if (DatabaseManager.MarketDatabase.MarketData.ncurpos == 0)
            {
                DatabaseManager.MarketDatabase.SetTargetIndex(index);
                DatabaseManager.MarketDatabase.ReqsCityData();
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectTradeCityTitle"), 260);
            }
        }
    }

    /// <summary>
    /// Without an alliance, the button leads to the alliance view. During a trade it requests the
    /// troop view. Otherwise it starts a trade only if at least one city is selected and trades
    /// remain.
    /// </summary>
    private void OnClickButton(GameObject obj)
    {
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.Instance.GotoAllianceView();
            return;
        }
        MarketDatabase mDB = DatabaseManager.MarketDatabase;
        UserMarketInfoRes dBData = mDB.MarketData;
        if (dBData != null)
        {
            if (mDB.beginTime > 0 && mDB.beginTime < mDB.endTime) // 查看部队
            {
                Client.Instance.ClientSender.UserLookMarketReq();
            }
            else
            {
                if (dBData.tUserList.Count <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("MarketNotSelectCity"), 260);
                    return;
                }
                if (dBData.nCount <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("MarketTradeNotEnough"), 260);
                    return;
                }
                Client.Instance.ClientSender.UserStartMarketReq();
            }
        }
    }

    /// <summary>
    /// If the player owns market acceleration items, the item view opens and receives the whole
    /// trade duration (endTimer − beginTimer), the end time and two callbacks. The first sends the
    /// chosen item id and amount as a speed-up request; the second only logs an error. Without such
    /// items, the shop opens for them instead.
    /// </summary>
    private void OnclickAccelerate(GameObject go)
    {
        List<ItemData> itemDatas = DatabaseManager.ItemDatabase.GetItemsByType(eItemType.RunMarketAcc);
        if (itemDatas.Count > 0)
        {
            UIManager.Instance.ShowView("ItemAccView");
            Message.instance.Send((int)global::Command.AccelerateClick, eAccType.RunMarketAcc, this.endTimer - this.beginTimer, this.endTimer, new Action<int, int, bool>((id, num, isfree) =>
            {
                Client.Instance.ClientSender.UserMarketAddSpeed(id, num);
            }), new Action<bool>((isfree) =>
            {
                // logError
                Debuger.LogError("跑商不能直接秒.............");

            }));
            return;
        }
        UIManager.Instance.ShowView("FastShopView", eShopType.RunAddSpeed, (long)0, 0, false, false);
    }

    /// <summary>
    /// Opening the record panel clears the new-record tip.
    /// </summary>
    private void OnclickAccount(GameObject go)
    {
        NewTip.SetActive(false);
        AccountPanel.SetActive(true);
    }

    private void OnclickCloseAccount(GameObject go)
    {
        AccountPanel.SetActive(false);
    }

    /// <summary>
    /// The button hides until the next reply decides again whether to show it. This request passes
    /// 1, while Enable and SetRoute pass 0.
    /// </summary>
    private void OnclickRefreshAccount(GameObject go)
    {
        Btn_Refresh.SetActive(false);
        Client.Instance.ClientSender.UserMarketBookInfo(1);
    }
}

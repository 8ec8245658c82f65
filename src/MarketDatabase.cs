/*
 * Holds the player's market trading state: the trader and transport config tables, the alliance
 * cities that can join a trade route, the six-slot route itself, the running trade timer and the
 * owned traders. Server responses come in through the MarketData setter, SetCityData,
 * RefreshCityData, SetSaveCityData and SetBussinessManTimer, which turn user records into
 * MarketCityData lists sorted by level and then rebuild the route slots from marketData. The UI
 * edits the route by calling SetTargetIndex and then SelectCity, prices it with GetTradeDistance
 * and GetTradeTime, and sends it with ReqsSaveCity. StartTrade, AccTrade and TradeFinish keep
 * beginTime and endTime and pass them to the building queue through SetBuildTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MarketDatabase
{
    #region Market数据
    /// <summary>
    /// Keyed by trader id: IsBusinessMan ids, nTrader and the fixed lookup of id 9 in GetTradeTime
    /// all index this table.
    /// </summary>
    private Dictionary<int, MarketConfig> marketConfigDic;
    /// <summary>
    /// Transport configs keyed by id; GetTransportList reads ids 1 to 30 from it.
    /// </summary>
    private Dictionary<int, TransportConfig> TransportConfigDic;

    /// <summary>
    /// 市场每分钟的基础利润
    /// </summary>
    private int marketBaseMoney;
    /// <summary>
    /// 市场贸易路线速度
    /// </summary>
    private int tradeSpeed;

    #endregion

    #region 玩家的贸易数据
    /// <summary>
    /// Last market info from the server; most trader and route methods do nothing or fall back to
    /// defaults while it is null.
    /// </summary>
    private Dragon.UserMarketInfoRes marketData;
    /// <summary>
    /// 盟友列表（服务端倒序给）
    /// </summary>
    private List<MarketCityData> cityList;//可选的贸易城市
    private List<MarketCityData> selectedCityList;//选择的贸易城市
    /// <summary>
    /// Six route slots holding city uids in route order, with -1 meaning empty; a server record
    /// with pos p lives in slot p - 1.
    /// </summary>
    private List<long> selectCity;
    /// <summary>
    /// Slot that the next SelectCity call writes into; SetTargetIndex moves it to the leftmost
    /// empty slot up to the requested one.
    /// </summary>
    public int targetIndex;
    /// <summary>
    /// A single queue entry that is reused; SetBuildTime refreshes its times and hands this same
    /// instance to the building database.
    /// </summary>
    private BuildQueueData marketTime;
    public int beginTime;
    public int endTime;
    /// <summary>
    /// Trade duration taken when StartTrade runs; AccTrade changes endTime but leaves this value as
    /// it was.
    /// </summary>
    public int marketTimeNum;
    private const int cofcId = 10101;//联盟大厅id
    
    public Dragon.UserMarketInfoRes MarketData
    {
        get { return marketData; }
        // Rebuilds selectedCityList from tUserList with the same filter and level sort as the city
        // list methods, then resyncs the slots and the build timer before opening MarketView.
        set
        {
            marketData = value;
            Player player = DatabaseManager.PlayerDatabase.Player;
            int count = marketData.tUserList.Count;
            selectedCityList.Clear();
            for (int i = 0; i < count; i++)
            {
                Dragon.MarketUserInfo userInfo = marketData.tUserList[i];

                // Skips the player's own entry and any entry with a negative coordinate; these
                // still reach the slots, because SetSelectCity reads tUserList directly.
                if (player.uid != userInfo.uid && userInfo.x >= 0 && userInfo.y >= 0)
                {
                    MarketCityData data = new MarketCityData();
                    data.id = userInfo.uid;
                    data.icon = userInfo.icon;
                    data.name = GameUtils.BytesToString(userInfo.name);
                    data.posX = userInfo.x;
                    data.posY = userInfo.y;
                    data.level = userInfo.level;
                    data.businessManId = userInfo.trader;
                    data.money = GetMarketMoney(userInfo.uid, userInfo.level);
                    selectedCityList.Add(data);
                }
            }

            if (selectedCityList.Count > 0)
            {
                selectedCityList.Sort(MarketCitySort);
            }
            // Runs after marketData is assigned, because SetSelectCity reads the slots from it.
            SetSelectCity();

            SetBuildTime();

            UIManager.Instance.ShowView("MarketView");
        }
    }
    #endregion

    /// <summary>
    /// Every route slot starts empty (-1). The two config parameters are read with int.Parse, so a
    /// value that is not an integer throws here.
    /// </summary>
    public MarketDatabase()
    {
        cityList = new List<MarketCityData>();
        selectedCityList = new List<MarketCityData>();
        selectCity = new List<long>(6) { -1, -1, -1, -1, -1, -1 };
        marketConfigDic = ConfigManager.Instance.GetConfigs<MarketConfig>();
        TransportConfigDic = ConfigManager.Instance.GetConfigs<TransportConfig>();
        marketBaseMoney = int.Parse(LanguageManager.Instance.GetParameter("MarketProfit"));
        tradeSpeed = int.Parse(LanguageManager.Instance.GetParameter("MarketSpeed"));
        marketTime = new BuildQueueData();
        marketTime.icon = "Jd_maoyi";

        bussinessManTimer = new Dictionary<int, int>();
    }
    /// <summary>
    /// 加载城市数据
    /// </summary>
    public void ReqsCityData()
    {
        // When no cities are cached, the server is asked for them and the view is not opened yet;
        // when cities are cached, the slots are resynced and the selection view opens at once.
        if (cityList.Count == 0)
        {
            Client.Instance.ClientSender.AllianceUserListMakectInfoReq();
        }
        else
        {
            SetSelectCity();
            UIManager.Instance.ShowView("MarketSelectCityView");
        }
    }
    /// <summary>
    /// 更新城市数据（商人改变的时候）
    /// </summary>
    /// <param name="list"></param>
    public void RefreshCityData(List<Dragon.AllianceUserMarketInfo> list)
    {
        Dragon.AllianceUserMarketInfo userInfo;
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Replaces the cached cities outright, unlike SetCityData, which adds to what is already
        // there.
        cityList.Clear();
        for (int count = list.Count, i = 0; i < count; i++)
        {
            userInfo = list[i];
            if (player.uid != userInfo.uid && userInfo.x >= 0 && userInfo.y >= 0)
            {
                MarketCityData data = new MarketCityData();
                data.id = userInfo.uid;
                data.icon = userInfo.icon;
                data.name = GameUtils.BytesToString(userInfo.name);
                data.posX = userInfo.x;
                data.posY = userInfo.y;
                data.level = userInfo.lv;
                data.businessManId = userInfo.trader;
                data.money = GetMarketMoney(userInfo.uid, userInfo.lv);
                cityList.Add(data);
            }
        }
        if (cityList.Count > 0)
        {
            cityList.Sort(MarketCitySort);
        }
        SetSelectCity();
    }
    /// <summary>
    /// 加载城市数据
    /// </summary>
    /// <param name="list"></param>
    public void SetCityData(List<Dragon.AllianceUserMarketInfo> list)
    {
        Dragon.AllianceUserMarketInfo userInfo;
        Player player = DatabaseManager.PlayerDatabase.Player;

        // Entries are added to whatever cityList holds already, with the same self and
        // negative-position filter, and the view opens afterwards.
        for (int count = list.Count, i = 0; i < count; i++)
        {
            userInfo = list[i];
            if (player.uid != userInfo.uid && userInfo.x >= 0 && userInfo.y >= 0)
            {
                MarketCityData data = new MarketCityData();
                data.id = userInfo.uid;
                data.icon = userInfo.icon;
                data.name = GameUtils.BytesToString(userInfo.name);
                data.posX = userInfo.x;
                data.posY = userInfo.y;
                data.level = userInfo.lv;
                data.businessManId = userInfo.trader;
                data.money = GetMarketMoney(userInfo.uid, userInfo.lv);
                cityList.Add(data);
            }
        }
        if (cityList.Count > 0)
        {
            cityList.Sort(MarketCitySort);
        }
        SetSelectCity();
        
        UIManager.Instance.ShowView("MarketSelectCityView");
    }
    /// <summary>
    /// 可选的贸易城市
    /// </summary>
    public List<MarketCityData> CityList
    {
        get { return cityList; }
    }
    /// <summary>
    /// 选择的贸易城市
    /// </summary>
    public List<MarketCityData> SelectedCityList
    {
        get { return selectedCityList; }
    }

    /// <summary>
    /// 得到Market的相关数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public MarketConfig GetMarketConfig(int id)
    {
        MarketConfig result;
        // An unknown id gives null instead of throwing.
        marketConfigDic.TryGetValue(id, out result);
        return result;
    }

    public TransportConfig GetTransportConfig(int id)
    {
        TransportConfig result;
        TransportConfigDic.TryGetValue(id, out result);
        return result;
    }

    public List<TransportConfig> GetTransportList()
    {
        List<TransportConfig> list = new List<TransportConfig>();

        // Reads ids 1 to 30 in order; an id with no config adds a null entry, so the list always
        // has 30 items.
        for (int i = 1; i < 31; i++)
        {
            list.Add(GetTransportConfig(i));
        }

        return list;
    }
    /// <summary>
    /// 得到市场收入每分钟涨价
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetMarketMoney(long uid, int level)
    {
        // Profit depends on the player's own market building; with no market it is 0. A uid of 0
        // stands for the alliance and uses the alliance hall config; otherwise a positive level
        // uses the market config at that level; anything else uses the base profit parameter.
        BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.iTownHallKind_Market);
        if (building != null)
        {
            if (uid == 0)//联盟
            {
                AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(cofcId);//联盟大厅id
                if (config != null)
                {
                    // The product is cast to int once, while the level branch below casts each
                    // factor before it multiplies: if the factors were 2.5 and 3.7, this path
                    // gives 9 and the level path gives 2 * 3 = 6.
                    return (int)(building.config.parameter[0] * config.parameter[0]);
                }
                else
                {
                    return 0;
                }
            }
            if (level > 0)
            {
                BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.iTownHallKind_Market, level);
                if (config != null)
                {
                    int result = (int)building.config.parameter[0] * (int)(config.parameter[1]);
                    return result;
                }
            }
            // Reached when the level is 0 or below, or when no market config exists for that
            // level.
            return (int)building.config.parameter[0] * marketBaseMoney;
        }
        return 0;
    }

    /// <summary>
    /// 当前的贸易城市数量
    /// </summary>
    public int CurrentCityNum
    {
        get 
        {
            int num = 0;
            // Counts filled slots, whatever order they are in; slots [A, -1, B, -1, -1, -1] give
            // 2.
            for (int i = 0, count = selectCity.Count; i < count; i++)
            {
                if (selectCity[i] > -1)
                {
                    num++;
                }
            }
            return num;
        }
    }
    /// <summary>
    /// 最大的贸易城市数
    /// </summary>
    public int MaxCityNum
    {
        get 
        {
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.iTownHallKind_Market);
            if (building != null)
            {
                // The route size limit is the third parameter of the player's market config;
                // without a market it is 0.
                return (int)building.config.parameter[2];
            }
            return 0;
        }
    }

    /// <summary>
    /// 选择或取消一个城市
    /// </summary>
    /// <param name="id"></param>
    public void SelectCity(long id)
    {
        // Works as a toggle on the target slot: picking the city already there empties it, and
        // picking any other city replaces it. Other slots are not checked, so the same uid can sit
        // in two slots.
        selectCity[targetIndex] = selectCity[targetIndex] == id ? -1 : id;

        Message.instance.Send((int)MessageID.MarketSelectedCityUpdate);//界面上按钮的显示
    }

    public int GetCityIndex(long id)
    {
        // Returns the first slot that holds the uid, or -1.
        return selectCity.IndexOf(id);
    }
    /// <summary>
    /// 设置目标索引值(由于插入模式，从左到右优先选择无值的索引)
    /// </summary>
    /// <param name="index"></param>
    public void SetTargetIndex(int index)
    {
        // index must lie between 0 and 5. With slots [A, -1, B, -1, -1, -1] and index 3, the scan
        // stops at slot 1, so the pick fills the earlier gap; if no slot up to index is empty,
        // index is kept.
        targetIndex = index;
        for (int i = 0; i <= index; i++)
        { 
            if (selectCity[i] == -1)
            {
                targetIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// 获得贸易线路距离,支持增量计算
    /// </summary>
    /// <param name="targetX">目标X坐标</param>
    /// <param name="targetY">目标Y坐标</param>
    /// <returns>城市间距离</returns>
    public int GetTradeDistance(int targetX, int targetY)
    {
        int startX;
        int startY;
        // Measures only the leg into the target slot. An empty previous slot is looked up as the
        // uid -1.
        if (targetIndex == 0)//如果是第1个位置,则起点为玩家城市
        {
            Player player = DatabaseManager.PlayerDatabase.Player;
            startX = player.posX;
            startY = player.posY;
        }
        else//不为第1位置,则起点为前一个
        {
            // The start is the city in the previous slot. Its position comes from selectedCityList,
            // then cityList, and an id found in neither gives (0,0).
            GetCityPos(selectCity[targetIndex - 1], out startX, out startY);
        }
        return MathUtil.GetMapDistance(startX, startY, targetX, targetY);
    }

    /// <summary>
    /// 获得贸易线路总时间,每次获得完整线路
    /// </summary>
    /// <returns>贸易路线总时间</returns>
    public int GetTradeTime()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        int startX = player.posX;
        int startY = player.posY;
        int targetX;
        int targetY;
        int time = 0;
        int count = selectCity.Count;
        int speed = tradeSpeed;

        // Owning trader 9 scales the route speed by its config parameter; this reads the table by
        // indexer, so a table without id 9 throws.
        if (IsBusinessMan(9))
        {
            MarketConfig config = marketConfigDic[9];
            speed = (int)(speed * config.parameter);
        }
        // Empty slots are skipped, so the legs join the filled slots: [A, -1, B] costs home to A,
        // then A to B, and the line below adds B back to home. Unlike GetTradeDistance, a gap does
        // not become a leg.
        for (int i = 0; i < count; i++)
        {
            if (selectCity[i] == -1)//检查空位置;
            {
                continue;
            }
            GetCityPos(selectCity[i], out targetX, out targetY);
            time += MathUtil.BattleTime(startX, startY, targetX, targetY, speed);//速度
            startX = targetX;
            startY = targetY;
        }
        // Closing leg back to the player's city; with every slot empty the route is home to home.
        time += MathUtil.BattleTime(startX, startY, player.posX, player.posY, speed);
        return time;
    }
    /// <summary>
    /// 贸易路线中
    /// </summary>
    /// <returns></returns>
    public bool IsTrading()
    {
        // Only the stored times are compared, not the current time; after endTime passes this
        // stays true until TradeFinish zeroes the times.
        return beginTime > 0 && beginTime < endTime;
    }

    /// <summary>
    /// 保存贸易选择的城市
    /// </summary>
    public void ReqsSaveCity()
    {
        List<Dragon.MarketUserInfo> list = null;
        int count = selectCity.Count;
        if (count > 0)
        {
            list = new List<Dragon.MarketUserInfo>();
            // Filled slots get new positions 1, 2, … in slot order, so gaps are closed: [A, -1, B]
            // is sent as A at pos 1 and B at pos 2.
            for (int i = 0; i < count; i++)
            {
                long uid = selectCity[i];
                if (uid > -1)//空白的略过，服务器自动添加
                {
                    Dragon.MarketUserInfo info = new Dragon.MarketUserInfo();
                    info.pos = list.Count + 1;
                    info.uid = uid;
                    list.Add(info);
                }
            }
            Client.Instance.ClientSender.UserAddMakectObjListReq(list);
        }
        else
        {
            list = new List<Dragon.MarketUserInfo>();
            Client.Instance.ClientSender.UserAddMakectObjListReq(list);
        }
    }
    /// <summary>
    /// 服务器确定后由控制器调用
    /// </summary>
    /// <param name="list">选择的城市</param>
    /// <param name="cityList">可选择的城市（有更新）</param>
    public void SetSaveCityData(List<Dragon.MarketUserInfo> list, List<Dragon.AllianceUserMarketInfo> cityList)
    {
        if (marketData != null)
        {
            // The confirmed list replaces tUserList, and selectedCityList is rebuilt with the same
            // filter and sort that the MarketData setter uses.
            marketData.tUserList.Clear();
            selectedCityList.Clear();
            marketData.tUserList.AddRange(list);
            Dragon.MarketUserInfo userInfo;
            Player player = DatabaseManager.PlayerDatabase.Player;

            for (int count = marketData.tUserList.Count, i = 0; i < count; i++)
            {
                userInfo = marketData.tUserList[i];
                if (player.uid != userInfo.uid && userInfo.x >= 0 && userInfo.y >= 0)
                {
                    MarketCityData data = new MarketCityData();
                    data.id = userInfo.uid;
                    data.icon = userInfo.icon;
                    data.name = GameUtils.BytesToString(userInfo.name);
                    data.posX = userInfo.x;
                    data.posY = userInfo.y;
                    data.level = userInfo.level;
                    data.businessManId = userInfo.trader;
                    data.money = GetMarketMoney(userInfo.uid, userInfo.level);
                    selectedCityList.Add(data);
                }
            }

            if (selectedCityList.Count > 0)
            {
                selectedCityList.Sort(MarketCitySort);
            }

            // Clears the caller's list after AddRange has copied its elements into tUserList, so
            // tUserList keeps them.
            list.Clear();

            // This cityList is the parameter, which hides the field; RefreshCityData also resyncs
            // the route slots from the new tUserList.
            if (cityList != null && cityList.Count > 0)
            {
                RefreshCityData(cityList);
            }
        }

        // The selection view's link entry is removed before MarketView opens.
        UIManager.Instance.RemoveLinkContentByName("MarketSelectCityView");
        UIManager.Instance.ShowView("MarketView");
    }

    #region 商人数据
    /// <summary>
    /// 商人总数
    /// </summary>
    public int BusinessManMaxNum
    {
        // Counts every configured trader, owned or not.
        get { return marketConfigDic.Count; }
    }
    /// <summary>
    /// 已拥有的商人数量
    /// </summary>
    public int CurrentBusinessManNum
    {
        get 
        {
            if (marketData != null)
            {
                // nTrader is counted as one, on top of the bought traders in tTraderList; with no
                // data only that one is counted.
                return marketData.tTraderList.Count + 1;//1为顶级，tTraderList为买的
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// 判断是否商人
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsBusinessMan(int id)
    {
        if (id > 0 && marketData != null)
        {
            // An id counts when it is the nTrader one or appears among the bought ones; 0 or a
            // negative id is never a trader.
            return marketData.nTrader == id || marketData.tTraderList.IndexOf(id) >= 0;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 得到商人列表，已经拥有的至于顶部
    /// </summary>
    public List<MarketConfig> GetBusinessManList()
    {
        // Copies the config values in dictionary order; only the config that matches nTrader is
        // moved to the front, and the bought traders keep their places.
        List<MarketConfig> list = new List<MarketConfig>(marketConfigDic.Values);
        if (marketData != null)
        {
            MarketConfig config;
            for (int count = list.Count, i = 0; i < count; i++)
            {
                config = list[i];
                if (config.id == marketData.nTrader)
                {
                    list.RemoveAt(i);
                    list.Insert(0, config);
                    break;
                }
            }
        }
        return list;
    }
    /// <summary>
    /// 购买商人
    /// </summary>
    /// <param name="id"></param>
    public void BuyBusinessMan(int id)
    {
        if (marketData != null)
        {
            // The id is added locally before the trader info request goes out; with no marketData
            // there is no alert and no request.
            marketData.tTraderList.Add(id);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MarketBusinessManBuySuccess"), 260);
            Client.Instance.ClientSender.UserMarketTraderInfo();
        }
    }

    #endregion
    /// <summary>
    /// 开始交易
    /// </summary>
    public void StartTrade(int beginTime, int endTime,bool isLook)
    {
        this.beginTime = beginTime;
        this.endTime = endTime;
        // A begin of 100 and an end of 700 store a duration of 600, in the same time unit as the
        // two values.
        marketTimeNum = endTime - beginTime;
        SetBuildTime();
        Message.instance.Send((int)MessageID.MarketInstallStatusChanged);

        if (isLook)
        {
            Client.Instance.ClientSender.UserLookMarketReq();
        }
    }
    /// <summary>
    /// 交易加速
    /// </summary>
    public void AccTrade(int endTime)
    {
        this.endTime = endTime;
        // An end that has already passed is sent as 0 in the acceleration message; a future end is
        // sent as it is.
        if (endTime >= DatabaseManager.SysTime)
        {
            Message.instance.Send((int)MessageID.ReqAcc, new object[] { eAccType.RunMarketAcc, endTime });
        }
        else
        {
            Message.instance.Send((int)MessageID.ReqAcc, new object[] { eAccType.RunMarketAcc, 0 });
        }
        SetBuildTime();
    }
    /// <summary>
    /// 交易完成
    /// </summary>
    public void TradeFinish()
    {
        // Zeroing both times makes SetBuildTime remove the market entry from the building queue.
        beginTime = 0;
        endTime = 0;
        SetBuildTime();
        if (marketData != null)
        {
            marketData.ncurpos = 0;//清掉当前位置
        }
        Message.instance.Send((int)MessageID.MarketStart);//清掉选中城市的UI
        Message.instance.Send((int)MessageID.MarketInstallStatusChanged);
    }

    public void Clear()
    {
        cityList.Clear();
        selectedCityList.Clear();
        if (marketData != null)
        {
            // ncurpos is reset on the shared object before the reference is dropped. The route
            // slots, trade times and trader timers are kept.
            marketData.ncurpos = 0;//清掉当前位置
            marketData = null;
        }
    }
    /// <summary>
    /// 得到被选择的城市数目
    /// </summary>
    /// <returns></returns>
    public int GetSelectedCityCount()
    {
        int result = 0;
        if (selectedCityList != null)
        {
            result = selectedCityList.Count;
        }
        return result;
    }
    /// <summary>
    /// 根据id得到城市坐标
    /// </summary>
    /// <param name="id"></param>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    private void GetCityPos(long id, out int posX, out int posY)
    {
        // The selected cities are searched before the candidate list, and the first matching uid
        // wins.
        posX = posY = 0;
        for (int i = 0, count = selectedCityList.Count; i < count; i++)
        {
            if (selectedCityList[i].id == id)
            {
                posX = selectedCityList[i].posX;
                posY = selectedCityList[i].posY;
                return;
            }
        }
        for (int i = 0, count = cityList.Count; i < count; i++)
        {
            if (cityList[i].id == id)
            {
                posX = cityList[i].posX;
                posY = cityList[i].posY;
                return;
            }
        }
    }

    private void SetBuildTime()
    {
        if (beginTime > 0 && beginTime < endTime)
        {
            // Same test as IsTrading: only a running trade is published, and otherwise the
            // building queue's market entry is cleared to null.
            marketTime.startTime = beginTime;
            marketTime.endTime = endTime;
            DatabaseManager.BuildingDatabase.marketTime = marketTime;
        }
        else
        {
            DatabaseManager.BuildingDatabase.marketTime = null;
        }
    }

    /// <summary>
    /// Orders cities by level, highest first, with null entries last. List.Sort is not stable, so
    /// cities of equal level may change their relative order.
    /// </summary>
    private int MarketCitySort(MarketCityData a,MarketCityData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (b == null)
            {
                return -1;
            }
            else
            {
                if (a.level > b.level)
                {
                    return -1;
                }
                else if(a.level < b.level)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }

    private void SetSelectCity()
    {
        if (marketData != null)
        {
            Dragon.MarketUserInfo userInfo;
            int count = selectCity.Count;
            for (int i = 0; i < count; i++)
            {
                // Every slot is emptied first, so any slot missing from tUserList ends up empty.
                selectCity[i] = -1;
            }

            count = marketData.tUserList.Count;
            for (int i = 0; i < count; i++)
            {
                userInfo = marketData.tUserList[i];
                // pos must be 1 to 6; any other value indexes outside the six slots and throws.
                selectCity[userInfo.pos - 1] = userInfo.uid;
            }
        }
    }

    #region 商人加速
    private Dictionary<int, int> bussinessManTimer;
    public void SetBussinessManTimer(List<Dragon.MarketTraderInfo> list)
    {
        // Needs marketData to be set. The bought list is rebuilt from the response: status 0 sets
        // nTrader, statuses 1 and 2 go into tTraderList, and every entry gets a timer whatever its
        // status.
        bussinessManTimer.Clear();
        marketData.tTraderList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].status == 0)
            {
                marketData.nTrader = list[i].id;
            }
            else if(list[i].status == 1 || list[i].status == 2)
            {
                marketData.tTraderList.Add(list[i].id);
            }
            // Dictionary.Add throws if the response repeats a trader id.
            bussinessManTimer.Add(list[i].id, list[i].endtime);
        }
    }
    public int GetBussinessManTimer(int id)
    {
        int result = -1;
        if (bussinessManTimer.ContainsKey(id))
        {
            // Gives the time left, never below 0: an end of 1000 with a current time of 940 gives
            // 60, and a current time of 1010 gives 0. An unknown id gives -1.
            result = bussinessManTimer[id] - DatabaseManager.SysTime;
            if (result <= 0)
            {
                result = 0;
            }
        }
        return result;
    }
    #endregion

    #region 运输
    public bool isBackToLastUI;//是否返回上一级

    public void SetAllianceList(List<Dragon.UserShortInfo> list)
    {
        List<Dragon.UserShortInfo> userList = new List<Dragon.UserShortInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            // Leaves out the player and any exiled member before the list view is built.
            if (list[i].uid != DatabaseManager.PlayerDatabase.Player.uid && !list[i].is_exile)
            {
                userList.Add(list[i]);
            }
        }
        UIManager.Instance.ShowView("AllianceListView", new object[] { userList });
        // The transport view is hidden only when it is showing.
        if (UIManager.Instance.IsShowView("ResourceTransportView"))
        {
            UIManager.Instance.HideView("ResourceTransportView");
        }
    }
    #endregion
}

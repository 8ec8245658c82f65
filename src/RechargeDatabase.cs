/*
 * Provides the data behind the recharge and shop screens, in two classes. RechargeDatabase reads
 * the recharge, month-card and gift config tables, then keeps one state entry per month card.
 * Server responses refresh that state through SetMonthCardData or SetRechargeData. It also starts
 * purchases through the platform SDK after logging an app event, and opens Lua views for recharge
 * and reward details. ShopItemDataBase builds shop and quick-buy item lists from ShopConfig and
 * ShopQuickConfig, joined with the player's counts from ItemDatabase; SellShopData must run before
 * GetDataList or GetShopBarList can return a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class RechargeDatabase
{
    /// <summary>
    /// Field initializers run before the constructor body, so mConfig is already filled when
    /// InitRechargeData enumerates it.
    /// </summary>
    private Dictionary<int, RechargeConfig> _rConfig =  ConfigManager.Instance.GetConfigs<RechargeConfig>();
    private Dictionary<int, MonthCardConfig> mConfig = ConfigManager.Instance.GetConfigs<MonthCardConfig>();
    private Dictionary<int, GiftConfig> gConfig = ConfigManager.Instance.GetConfigs<GiftConfig>();

    public int currentCardId = 0;
    /// <summary>
    /// Stored through the write-only BuyItemSprite property; SetMonthCardRewardTip consumes it and
    /// then clears it.
    /// </summary>
    private UISprite buyItemSprite;

    /// <summary>
    /// Keyed by month card id with one entry per MonthCardConfig; the setters below only update
    /// keys that already exist and never add new ones.
    /// </summary>
    private Dictionary<int, RechargeData> monthcardData;
    public  UISprite BuyItemSprite
    {
        set { buyItemSprite = value; }
    }

    public RechargeDatabase()
    {
        this.monthcardData = new Dictionary<int, RechargeData>();
        InitRechargeData();
    }

    /// <summary>
    /// Clears first so the table can be rebuilt; every card starts with zero current and total
    /// counts and isGet false until server data arrives.
    /// </summary>
    private void InitRechargeData()
    {
        monthcardData.Clear();
        foreach (var item in mConfig.Values)
        {
            this.monthcardData.Add(item.id, new RechargeData(item, 0,0, false));
        }
    }

    /// <summary>
    /// An unknown id is ignored; the modified value is stored back under the same key so the update
    /// is kept whether RechargeData is a class or a struct.
    /// </summary>
    public void SetRechargeData(int id, int cur, int max, bool isGet)
    {
        RechargeData data;
        if (this.monthcardData.TryGetValue(id, out data))
        {
            data.curCardCount = cur;
            data.allCardCount = max;
            data.isGet = isGet;
            this.monthcardData[id] = data;
        }
    }

    /// <summary>
    /// Applies the server card list: for example a card with id 3, last 5, max 30 and give 1
    /// becomes curCardCount 5, allCardCount 30, isGet true. Any nonzero give counts as true. Cards
    /// whose id was not seeded from MonthCardConfig are skipped.
    /// </summary>
    public void SetMonthCardData(Dragon.UserMonthCardRes body)
    {
        int length = body.cardlist.Count;
        for (int i = 0; i < length; i++)
        {
            Dragon.OnceMonthCard card = body.cardlist[i];
            RechargeData card1;
            if (this.monthcardData.TryGetValue(card.id, out card1))
            {
                
                card1.curCardCount = card.last;
                card1.allCardCount = card.max;
                card1.isGet = card.give ==0? false:true;

                this.monthcardData[card.id] = card1;
            }
           
        }
       
    }
    

    /// <summary>
    /// On a missing id TryGetValue sets result to the default of RechargeData, so both paths return
    /// the same variable; the three accessors below read a field of this result directly.
    /// </summary>
    public RechargeData GetRechargeData(int id)
    {
        RechargeData result;
        if (this.monthcardData.TryGetValue(id, out result))
        {
            return result;
        }
        return result;
    }

    public int  GetRechargeDataCur(int id)
    {
        return GetRechargeData(id).curCardCount;
    }
    public int GetRechargeDataMax(int id)
    {
        return GetRechargeData(id).allCardCount;
    }
    public bool GetRechargeDataIsGet(int id)
    {
        return GetRechargeData(id).isGet;
    }

    /// <summary>
    /// Walks the entries in dictionary order: min ends as the last entry's id and max as the last
    /// entry with isBuy set. For ids 1, 2, 3 with only 2 bought it returns 2; with none bought it
    /// returns 3; an empty table returns 0.
    /// </summary>
    public int GetDataMax()
    {
        int min = 0;
        int max = 0;
        foreach (var item in this.monthcardData.Values)
        {
            min = item.id;
            if (item.isBuy)
            {
                max = item.id;
            }
        }
        return max!=0? max:min;
    }

    /// <summary>
    /// Returns null when the id has no month card config.
    /// </summary>
    public MonthCardConfig GetMonthCardCfg(int id)
    {
        MonthCardConfig cfg;
        if (mConfig.TryGetValue(id, out cfg))
        {
            return cfg;
        }
        return null;
    }

    /// <summary>
    /// Builds a new list on every call in mConfig enumeration order; OpenMonthCardView and
    /// GetMonthCardCfgByCfg use positions in this same order.
    /// </summary>
    public List<MonthCardConfig> GetMonthCardAllCfg()
    {
        List<MonthCardConfig> cfgList = new List<MonthCardConfig>();
        foreach (var item in mConfig.Values)
        {
           cfgList.Add(item);
        }
        return cfgList;
    }

    /// <summary>
    /// The result always equals the number of month card configs.
    /// </summary>
    public int GetMonthCardAllCfgCount()
    {
        List<MonthCardConfig> cfgList = new List<MonthCardConfig>();
        foreach (var item in mConfig.Values)
        {
            cfgList.Add(item);
        }
        return cfgList.Count;
    }

    /// <summary>
    /// SetAtlas returns at once for a null sprite; the sprite is then dropped so a later call does
    /// not touch it again.
    /// </summary>
    public void SetMonthCardRewardTip()
    {
        SetAtlas(buyItemSprite,false);
        this.buyItemSprite = null;
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"), 260);
    }

    /// <summary>
    /// Keeps only configs whose platform is "android" and whose isView is 1, then sorts them by
    /// order ascending. List.Sort is not stable, so entries with equal order may come back in any
    /// order.
    /// </summary>
    public RechargeConfig[] GetRechargeArray()
    {
        string platform = "android";
            platform = "android";
        List<RechargeConfig> array = new List<RechargeConfig>();
        foreach (KeyValuePair<int, RechargeConfig> item in _rConfig)
        {
            if (item.Value.platform == platform)
            {
                if (item.Value.isView == 1)
                {
                    array.Add(item.Value);
                }
            }
        }

        array.Sort((a1, a2) => a1.order.CompareTo(a2.order));
        return array.ToArray();
    }

    /// <summary>
    /// Returns every recharge config, with no platform or visibility filter, in dictionary order.
    /// </summary>
    public RechargeConfig[] GetRechargeCofig()
    {
        string platform = "android";
            platform = "android";
        List<RechargeConfig> array = new List<RechargeConfig>();
        foreach (var item in _rConfig)
        {
            array.Add(item.Value);
        }

        return array.ToArray();
    }

    public MonthCardConfig[] GetMonthCardArray()
    {
        List<MonthCardConfig> array = new List<MonthCardConfig>();
        foreach (var item in mConfig)
        {
            array.Add(item.Value);
        }

        return array.ToArray();
    }

    /// <summary>
    /// Collects the daily rewards of the config whose id matches cfgs.id. dailyReward1 is read with
    /// string keys "1" up to its Count, and each value must hold at least three ints. For example,
    /// {"1": [10, 5, 20]} yields ["10,5,20"]. Keys missing from that range are skipped.
    /// </summary>
    public string[] GetMonthCardReward(MonthCardConfig cfgs)
    {
        
        List<string> strArray = new List<string>();
        foreach (var item in this.mConfig)
        {
            if (cfgs.id == item.Value.id)
            {
                for (int i = 0; i < item.Value.dailyReward1.Count; i++)
                {
                    List<int> intColler;
                    if (item.Value.dailyReward1.TryGetValue((i+1).ToString(), out intColler))
                    {
                        int prodId = intColler[0];
                        int number = intColler[1];
                        int propId = intColler[2];
                        strArray.Add(prodId +"," + number + "," + propId);
                    }
                }
            }
        }
        return strArray.ToArray();

    }

    /// <summary>
    /// The PayFlow event is logged before the store check, so the attempt is recorded even when the
    /// purchase cannot start; momey is only written to the log.
    /// </summary>
    public void OnclickToBuy(int id, int configId, float momey, int goodtype = 1, int index = 0)
    {
        Debuger.Log(" id---> " + id + " configId---> " + configId + " momey----> " + momey + "  goodtype ---> " + goodtype + " index---> " + index);

        string str = "id=" + id + "  goodtype=" + goodtype + "  index=" + index;
        string eventName = "PayFlow";
        Dictionary<string, object> T_param = new Dictionary<string, object>();
        T_param.Add("OpenID", LoginAccount.Instance.openId);
        T_param.Add("uid", DatabaseManager.PlayerDatabase.Player.uid);
        T_param.Add("Time", DateTime.Now.ToString());
        T_param.Add("Function", "OnclickToBuy");
        T_param.Add("Data", str);
        FB.LogAppEvent(eventName, null, T_param);

        // The purchase flow gets the recharge id as a string product id, together with goodtype,
        // configId and index.
        if (PlatformSDKManager.isGooglePlaySetupSuccess)
        {
            Debuger.Log("OnClickBuy");
            Singleton<PlatformSDKManager>.Instance.StartPurchaseFlow(id.ToString(), goodtype , configId, index);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED"), 260);
        }
    }

    /// <summary>
    /// Only sends the claim request for cardId; local card state is not changed here.
    /// </summary>
    public void GetCardReward(int cardId)
    {
        Client.Instance.ClientSender.UserGiveMonthCardReward(cardId);
    }

    /// <summary>
    /// Returns an empty string when no ArtsConfig exists for the id.
    /// </summary>
    public string GetPathName(int id)
    {
        string iconPath = string.Empty;
        ArtsConfig info = ConfigManager.Instance.GetConfig<ArtsConfig>(id);
        if (info != null)
        {
            iconPath = info.pathWithName;
        }
        return iconPath;
    }

    /// <summary>
    /// With platform set to "android", the id comes from config.rechargeAndroid.
    /// </summary>
    public int GetChargePlatformId(MonthCardConfig config)
    {
        int card = 0;
        string platform = string.Empty ;
            platform = "android";

        if (platform == "android")
        {
            card = config.rechargeAndroid;
        }
        else if (platform == "ios")
        {
            card = config.rechargeIOS;
        }
        return card; 
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when rechargeAndroid has no entry in the
    /// recharge config table.
    /// </summary>
    public RechargeConfig CheckCard(MonthCardConfig config)
    {
        RechargeConfig _cfg = null;
        string platform = string.Empty;
            platform = "android";

        if (platform == "android")
        {
           _cfg = this._rConfig[config.rechargeAndroid];
        }
        else if (platform == "ios")
        {
            _cfg = this._rConfig[config.rechargeIOS];
        }
        return _cfg;   
    }

    /// <summary>
    /// A null sprite is ignored; otherwise the atlas is loaded from the "LuckyReward" bundle.
    /// </summary>
    public void SetAtlas(UISprite sprite, bool isNormal)
    {
        if (sprite == null)
            return;

        if (isNormal)
        {
            sprite.atlas = ResourceManager.instance.GetAtlas("LuckyReward", "LuckyReward");
        }
        else
        {
            sprite.atlas = ResourceManager.instance.GetAtlas("LuckyReward", "LuckyReward");
        }

    }

   /// <summary>
   /// Asks the Android extension for the locale country and falls back to "EN" when the result is
   /// null or empty.
   /// </summary>
   public string   GetCountryName()
    {
        string localName = null;
            localName=ExtendManager.instance.Call<string>(ExtendManager.ANDROID_FUNC_GETLOCALE_COUNTY);

        if (string.IsNullOrEmpty(localName))
            localName = "EN";
        Debuger.Log("-- CountryName ---->  " + localName);
        return localName;
    }

    /// <summary>
    /// Formats the player's Currency property value for display with MathUtil.SetDiamondNum.
    /// </summary>
    public string GetCurrency()
    {
        string hardCurrency = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        return hardCurrency;
    }

    /// <summary>
    /// The audit build shows the test recharge view instead of the normal one; the map controls are
    /// hidden in both cases.
    /// </summary>
    public void ShowRecharge()
    {
        if (GameMain.instance.IsAuditVersion)
        {
            UIManager.Instance.ShowLuaView("RechargeTestView", UILayer.Default);
        }
        else
        {
            UIManager.Instance.ShowLuaView("RechargeView", UILayer.Default);
        }
        UIManager.Instance.HideMapOperate();
    }

    /// <summary>
    /// Expects an ArtsConfig for cfg.icon and casts the resource loaded from the "NTexRole" bundle
    /// to Texture2D.
    /// </summary>
    public Texture2D GetArmyRes(ArmyConfig cfg)
    {
        string prefabName = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
        Texture2D tex = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", prefabName);
        return tex;
    }

    /// <summary>
    /// i is a position in GetMonthCardAllCfg order; an index outside the list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void OpenMonthCardView(int i)
    {
        MonthCardConfig card = DatabaseManager.RechargeDatabase.GetMonthCardAllCfg()[i];
        UIManager.Instance.ShowLuaView("RewardDetailsView",UILayer.Pupop,false,card);
        Message.instance.Send(9054, new object[] {true});
    }

    /// <summary>
    /// Passes whatever GetMonthCardCfg returns to the view, which is null for an unknown id.
    /// </summary>
    public void OpenMonthCardViewById(int id)
    {
        MonthCardConfig card = DatabaseManager.RechargeDatabase.GetMonthCardCfg(id);
        UIManager.Instance.ShowLuaView("RewardDetailsView",UILayer.Pupop,false,card);
        Message.instance.Send(9054, new object[] { true });
    }

    /// <summary>
    /// Returns the position of the config with the same id, taking the last match. When there is no
    /// match the result is 0, which cannot be told apart from a match at the first position.
    /// </summary>
    public int GetMonthCardCfgByCfg(MonthCardConfig moncfg)
    {
        int mIndex = 0;
        List<MonthCardConfig> mCard = DatabaseManager.RechargeDatabase.GetMonthCardAllCfg();

        for (int i = 0; i < mCard.Count; i++)
        {
            if (moncfg.id == mCard[i].id)
            {
                mIndex = i;
            }
        }

        return mIndex;
    } 
}


    /// <summary>
    /// Builds item lists for the shop tabs and the quick-buy panels; ShopList caches tabs 1 to 4
    /// once SellShopData has run.
    /// </summary>
    public class ShopItemDataBase
    {
        private Dictionary<int, ShopConfig> ShopConfigs;
        public bool isFrist = true;
        private List<List<ShopItemData>> shopBarList;
        private Dictionary<int, ShopQuickConfig> shopQuickConfigs;

        public bool isSend = false;
        public Dictionary<int, List<ShopItemData>> ShopList;
        private List<List<ShopItemData>> list;
        /// <summary>
        /// Static, yet replaced with an empty dictionary each time a ShopItemDataBase is
        /// constructed.
        /// </summary>
        public static Dictionary<eProperty, long> NumList;
        public static long lackNumber = 0;
        public static eShopType lastType;
        /// <summary>
        /// Config tables are read once here; later config changes are not seen by this instance.
        /// </summary>
        public ShopItemDataBase()
        {
            ShopConfigs = ConfigManager.Instance.GetConfigs<ShopConfig>();
            shopQuickConfigs = ConfigManager.Instance.GetConfigs<ShopQuickConfig>();
            shopBarList = new List<List<ShopItemData>>();
            NumList = new Dictionary<eProperty, long>();
            if (ShopList == null)
            {
                ShopList = new Dictionary<int, List<ShopItemData>>();
            }
            else
            {
                ShopList.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the cache for shop ids 1, 2, 3 and 4 from scratch on each call.
        /// </summary>
        public void SellShopData()
        {
            ShopList.Clear();
            for (int i = 1; i < 5; i++)
            {
                ShopList.Add(i, GetShopItemList(i));
            }
        }

        private ItemConfig GetQuickItemConfig(int id)
        {
            int itemid = id;
            ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(itemid);
            return cfg;
        }

        /// <summary>
        /// Maps a quick config id to the ItemConfig of its item; GetQuickConfig returns null for an
        /// unknown id, and qcfg.item is then read from it directly.
        /// </summary>
        private ItemConfig GetOtherQuickItemConfig(int id)
        {
            ShopQuickConfig qcfg = GetQuickConfig(id);
            ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(qcfg.item);
            return cfg;
        }

        /// <summary>
        /// Goes from an item id to the first ShopConfig selling it, then to that shop entry's
        /// ItemConfig; GetShopid returns 0 when no shop entry sells the item.
        /// </summary>
        private ItemConfig GetShopItemConfig(int id)
        {
            int sId = GetShopid(id);         
            ShopConfig scfg = GetShopItemCfg(sId);
            int itemid = scfg.item;
            ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(itemid);
            return cfg;
        }

        private int GetShopid(int id)
        {
            foreach (ShopConfig cfg in ShopConfigs.Values)
            {
                if (cfg.item == id)
                {
                    return cfg.id;
                }
            }

            return 0;
        }

        /// <summary>
        /// Lists the items of quick shop 23 with the player's owned count, including unowned items
        /// with count 0; only 1032801 is left out when none is owned.
        /// </summary>
        public List<ItemData> GetProtectTowerList()
        {
            List<ItemData> saleList = new List<ItemData>();
            List<int> ShopTower = GetItemList(23);

            for (int i = 0; i < ShopTower.Count; i++)
            {
                int count = 0;
                ItemConfig cfg = GetQuickItemConfig(ShopTower[i]);

                ItemData item = new ItemData();
                if (DatabaseManager.ItemDatabase.HasItem(cfg.id))
                {
                    count = DatabaseManager.ItemDatabase.GetItem(cfg.id).Number;
                }
                if (cfg.id == 1032801 && count <= 0)
                {
                    continue;
                }
                item.SetItem(cfg, count);
                saleList.Add(item);
            }

            return saleList;
        }

        /// <summary>
        /// The first pass adds only items the player owns (count above 0) and skips the listed ids.
        /// The second pass appends every isSeen entry with count 0, after the owned items, whether
        /// or not that item was already added.
        /// </summary>
        private List<ItemData> GetList(int id)
        {
            List<ItemData> list = new List<ItemData>();
            List<int> shopItem = GetItemList(id);
            List<int> showItemList = GetShowItemList(id);
            for (int i = 0; i < shopItem.Count; i++)
            {
                int count = 0;
                ItemConfig cfg = GetQuickItemConfig(shopItem[i]);

                ItemData item = new ItemData();
                if (DatabaseManager.ItemDatabase.HasItem(cfg.id))
                {
                    count = DatabaseManager.ItemDatabase.GetItem(cfg.id).Number;
                }
                if (cfg.id == 1032101 && count <= 0|| cfg.id == 1032201 && count <= 0||cfg.id== 1033919 || cfg.id == 1033920)
                {
                    continue;
                }


                if (count > 0)
                {
                    item.SetItem(cfg, count);
                    list.Add(item);
                }
            }
            int length = showItemList.Count;
            for (int i = 0; i < length; i++)
            {
                ItemData item = new ItemData();
                ItemConfig cfg = GetQuickItemConfig(showItemList[i]);
                item.SetItem(cfg, 0);
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Lists visible shop entries of the given shop; a ShopConfig is expected for every id
        /// GetShopList returns.
        /// </summary>
        private List<ShopItemData> GetShopItemList(int id)
        {
            List<ShopItemData> list = new List<ShopItemData>();
            List<int> shopItem = GetShopList(id);
            for (int i = 0; i < shopItem.Count; i++)
            {
                int sid = shopItem[i];
                ShopConfig ccfg = GetShopItemCfg(sid);
                ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(ccfg.item);
                ShopItemData item = new ShopItemData();
                item.SetItemData(cfg, ccfg);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Returns null for a shop id that SellShopData did not build.
        /// </summary>
        public List<ShopItemData> GetDataList(int id)
        {
            List<ShopItemData> list;
            ShopList.TryGetValue(id, out list);
            return list;
        }

        public List<ItemData> GetMnstList()
        {
            return GetOtherList(21);
        }
        //巨龙刷新挑战次数增产
        public List<ItemData> GetBigDragonList()
        {
            return GetOtherList(31);
        }

        //行军号角
        public List<ItemData> GetWorhornList()
        {
            return GetOtherList(22);
        }

        //钻石队列
        public List<ItemData> GetDiamondQueueList()
        {
            return GetOtherList(30);
        }

        public List<ItemData> GetGoldList()
        {
            return GetList(11);
        }
        public List<ItemData> GetWoodList()
        {
            return GetList(12);
        }
        public List<ItemData> GetIronList()
        {
            return GetList(14);
        }
        public List<ItemData> GetStoneList()
        {
            return GetList(13);
        }
        public List<ItemData> GetVipList()
        {
            return GetList(24);
        }
        public List<ItemData> GetVipPointList()
        {
            return GetList(25);
        }
        public List<ItemData> GetLuckyCoinList()
        {
            return GetOtherList(27);
        }
        public List<ItemData> GetRewardTicketList()
        {
            return GetOtherList(26);
        }

        //巨龙增产道具
        public List<ItemData> GetDragonEggList()
        {
            return GetOtherList(28);
        }
        public List<ItemData> GetRunAddSpeedList()
        {
            return GetList(29);
        }

        /// <summary>
        /// Rows with item 0 are skipped here; GetFastIdByShopType looks for exactly those rows.
        /// </summary>
        private List<int> GetItemList(int id)
        {
            List<int> list = new List<int>();
            foreach (ShopQuickConfig cfg in shopQuickConfigs.Values)
            {
                if (cfg.shop == id && cfg.item != 0)
                {
                    list.Add(cfg.item);
                }
            }
            return list;
        }

        private List<int> GetShowItemList(int id)
        {
            List<int> list = new List<int>();
            foreach (ShopQuickConfig cfg in shopQuickConfigs.Values)
            {
                if (cfg.shop == id && cfg.isSeen == 1)
                {
                    list.Add(cfg.item);
                }
            }
            return list;
        }

        private List<int> GetShopList(int id)
        {
            List<int> list = new List<int>();
            foreach (ShopConfig cfg in ShopConfigs.Values)
            {
                if (cfg.shop == id && cfg.isView == 1)
                {
                    list.Add(cfg.id);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads cfg.item directly, so an unknown shop id gives a NullReferenceException.
        /// </summary>
        public int GetItemId(int shopid)
        {
            ShopConfig cfg = GetShopItemCfg(shopid);
            return cfg.item;
        }

        /// <summary>
        /// Returns the first matching quick config in enumeration order, or 0 when no row has that
        /// item; GetFastShopNum below uses the same match.
        /// </summary>
        public int GetFastShopId(int id)
        {
            foreach (ShopQuickConfig item in shopQuickConfigs.Values)
            {
                if (item.item == id)
                {
                    return item.id;
                }
            }
            return 0;
        }

        public int GetFastShopNum(int id)
        {
            foreach (ShopQuickConfig item in shopQuickConfigs.Values)
            {
                if (item.item == id)
                {
                    return item.num;
                }
            }
            return 0;
        }

        public ShopConfig GetShopItemCfg(int id)
        {
            ShopConfig cfg;
            ShopConfigs.TryGetValue(id, out cfg);
            return cfg;
        }

        /// <summary>
        /// Returns the expend of the first shop entry selling the item, or 0 when none does; a
        /// price of 0 and a missing item give the same result.
        /// </summary>
        public int GetPrice(int id)
        {
            foreach (ShopConfig item in ShopConfigs.Values)
            {
                if (item.item == id)
                {
                    return item.expend;
                }
            }
            return 0;
        }

        public int GetShopId(int id)
        {
            foreach (ShopConfig item in ShopConfigs.Values)
            {
                if (item.item == id)
                {
                    return item.id;
                }
            }
            return 0;
        }

        public ShopQuickConfig GetQuickConfig(int id)
        {
            ShopQuickConfig cfg = null;
            shopQuickConfigs.TryGetValue(id, out cfg);
            return cfg;
        }

        /// <summary>
        /// Returns the shop-level row (item 0) for the given shop type; when there is none, the
        /// type value itself is returned.
        /// </summary>
        public int GetFastIdByShopType(int type)
        {
            foreach (ShopQuickConfig item in shopQuickConfigs.Values)
            {
                if (item.shop == type && item.item == 0)
                {
                    return item.id;
                }
            }
            return type; ;
        }

        /// <summary>
        /// Orders by shopConfig.rank ascending and returns 0 for equal ranks.
        /// </summary>
        private int SortShopItem(ShopItemData a, ShopItemData b)
        {
            int is2 = 0;
            if (a.shopConfig.rank > b.shopConfig.rank)
            {
                is2 = 1;
            }
            else if (a.shopConfig.rank < b.shopConfig.rank)
            {
                is2 = -1;
            }          
            return is2;
        }

        /// <summary>
        /// Sorts the cached list for the shop in place and splits it into rows of three. For 7
        /// items the rows hold 3, 3 and 1, with scrollDataIndex 0,0,0,1,1,1,2. When a row already
        /// holds three items a new row is added and i is stepped back so the same item is placed in
        /// it. The same shopBarList object is cleared and returned on every call, and an empty shop
        /// gives a single empty row.
        /// </summary>
        public List<List<ShopItemData>> GetShopBarList(int id)
        {
            //排序  数值小的在前面

            shopBarList.Clear();
            List<ShopItemData> shopdata = GetDataList(id);
            int index = 0;
            List<ShopItemData> item = new List<ShopItemData>();
            shopdata.Sort(SortShopItem);
            shopBarList.Add(item);
            int length = shopdata.Count;
            for (int i = 0; i < length; i++)
            {
                if (shopBarList[index].Count > 2)
                {
                    item = new List<ShopItemData>();
                    shopBarList.Add(item);
                    index++;
                    i -= 1;
                    continue;
                }
                shopdata[i].scrollDataIndex = index;
                shopBarList[index].Add(shopdata[i]);
            }
            return shopBarList;
        }

        /// <summary>
        /// Stores the flag before sending the protect info request, so it is already set when the
        /// reply is handled.
        /// </summary>
        public void SendFastShopRequest(bool isSend = true)
        {
            this.isSend = isSend;
            Client.Instance.ClientSender.SendProtectInfo();
        }

        /// <summary>
        /// Collects the ids of quick configs in this shop whose type is 1.
        /// </summary>
        private  List<int> SetQuickItem(int shoptype)
        {
            List<int> shoplist = new List<int>();
            foreach (ShopQuickConfig item in shopQuickConfigs.Values)
            {
                if (item.shop == shoptype && item.type == 1)
                {
                    shoplist.Add(item.id);
                }
            }
            return shoplist;

        }

        /// <summary>
        /// Each entry carries the quick config id in the count argument of SetItem, not an
        /// inventory count.
        /// </summary>
        private List<ItemData> GetOtherList(int shoptype)
        {
            List<ItemData> TuoguanItem = new List<ItemData>();
            List<int> ShopItem = SetQuickItem(shoptype);

            for (int i = 0; i < ShopItem.Count; i++)
            {
                int count = 0;
              

                  ItemConfig scfg = GetOtherQuickItemConfig(ShopItem[i]);
                ItemData item = new ItemData();
                ShopQuickConfig qcfg= GetQuickConfig(ShopItem[i]);
                count = qcfg.id;

                item.SetItem(scfg, count);
                TuoguanItem.Add(item);
            }

            
            return TuoguanItem;
        }

    }

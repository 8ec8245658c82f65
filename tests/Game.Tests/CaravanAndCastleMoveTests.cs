using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Moving the castle on the world map (J119), the market's trade routes (J123) and the dragon cliff
/// (J124), as the player reaches them.
/// </summary>
public class CaravanAndCastleMoveTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Move = "UIRoot/Secondary/MapMoveCityView/Frame/";
    private const string Tip = "UIRoot/Pupop/MoveCityTipView/Center/";

    /// <summary>
    /// J119: a tap on a free tile, Move castle: MapMoveCityView shows the tile and the price, the
    /// tip pays diamonds; the server puts the castle there and takes the price. Then back home the
    /// same way.
    /// </summary>
    [Fact]
    public void TheCastleMovesToAFreeTileForDiamonds()
    {
        WorldMapTests.EnterMap();
        try
        {
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            MoveTo(302, 402);
            Assert.Equal(302, (int)GameSession.Server.State["position"]["x"]);
            Assert.Equal(402, (int)GameSession.Server.State["position"]["y"]);
            Assert.Equal(diamonds - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.False(UIManager.Instance.IsShowView("MapMoveCityView"));
            MoveTo(300, 400);
            Assert.Equal(400, DatabaseManager.PlayerDatabase.Player.posY);
        }
        finally
        {
            WorldMapTests.LeaveMap();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J119: the castle is exiled (the server pushes it, 2511 at the castle's tile): the dialog's Go
    /// asks to rebuild (2542); the server builds it again and the game goes to the map.
    /// </summary>
    [Fact]
    public void AnExiledCastleIsRebuilt()
    {
        GameSession.LoggedIn();
        try
        {
            using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
            {
                string push = "{\"id\":2511,\"account\":\"" + GameSession.Account + "\",\"message\":{\"x\":300,\"y\":400}}";
                http.PostAsync("http://127.0.0.1:" + GameSession.Server.HttpPort + "/push", new System.Net.Http.StringContent(push)).Wait();
            }
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.isExile));
            Assert.Equal(2, (int)GameSession.Server.State["exile"]);
            Assert.Equal("Your castle was burnt down. Build it again on the map.", GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab"));
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => !DatabaseManager.MapDatabase.isExile && GameMain.instance.fsm.State == 3));
            Assert.Equal(0, (int)GameSession.Server.State["exile"]);
            Assert.Equal(300, DatabaseManager.PlayerDatabase.Player.posX);
        }
        finally
        {
            WorldMapTests.LeaveMap();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static void MoveTo(int x, int y)
    {
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click(Menu + "Btn_MoveCity");
        Assert.True(UIManager.Instance.IsShowView("MapMoveCityView"));
        Assert.Equal("X:" + x + " Y:" + y, GameSession.Label(Move + "Position/Label"));
        Assert.Equal("100", GameSession.Label(Move + "MoveCityBtn/Price"));
        GameSession.Click(Move + "MoveCityBtn");
        Assert.Equal("Move your castle to this tile?", GameSession.Label(Tip + "Lab_Info"));
        GameSession.Click(Tip + "Btn_Diamond");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.posX == x));
    }

    private const string Market = "UIRoot/Default/MarketView/";
    private const string Cities = "UIRoot/Default/MarketSelectCityView/";
    private const string Traders = "UIRoot/Default/MarketBusinessManView/";
    private const string Acc = "UIRoot/Pupop/ItemAccView/Center/";

    /// <summary>A speed-up (ItemAccView, the caravan's, a research's) as it opens: one of its item used.</summary>
    internal static void UseSpeedUpItem()
    {
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ItemAccView")));
        GameSession.Click(Acc + "Container_Items/UIScrollView/UIGrid/AccPropItem(Clone)");
        GameSession.Type(Acc + "Slider_bg/Slider_Bar/Inp_Value", "1");
        GameSession.Click(Acc + "Btn_Use");
    }

    /// <summary>
    /// J123: in an alliance (Silver Hawks), the market's Trade: MarketView with the free trader and
    /// the runs left; the first route slot lists the alliance's cities (Hawk Lord's, the chamber of
    /// commerce), a city's trader is shown, the chosen city is
    /// kept on the server and fills the slot; Trade sends the caravan (a run less, its end from the
    /// distance there and back). Traders: a tap on one shows it, Hire pays its diamonds. The speed-up
    /// item brings the caravan home with its gold.
    /// </summary>
    [Fact]
    public void ACaravanTradesWithAnAllianceCityAndATraderIsHired()
    {
        GameSession.LoggedIn();
        AllianceSteps.JoinSilverHawks();
        int exceptions = EngineLoop.Exceptions.Count;
        try
        {
            GameSession.SelectBuilding(9214);
            GameSession.ClickMenuOption("Trade");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketView")), Scene.Screen());
            Assert.Equal("Gold trader", GameSession.Label(Market + "Top/BusinessMan/Name"));
            // The runs and speed-up items left as the caravan details test leaves them, where it ran first.
            int runs = (int)GameSession.Server.State["market"]["count"];
            int items = DatabaseManager.ItemDatabase.GetItem(1010201).Number;
            Assert.Equal("Runs left today: " + runs, GameSession.Label(Market + "Top/CityTitle/Num"));
            string slot = Market + "Center/Scroll View/TradeMap/CityItem/CityGroup0/CityItem0/";
            Assert.Equal("No. 1", GameSession.Label(slot + "Target"));
            GameSession.Click(slot.TrimEnd('/'));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketSelectCityView")));
            // Hawk Lord (level 12, at 303,402) comes before the chamber (level 0).
            string row = Cities + "Top/Scroll/MarketSelectCityItem/";
            int distance = MathUtil.GetMapDistance(300, 400, 303, 402);
            Assert.Equal("Hawk Lord", GameSession.Label(row + "Name"));
            Assert.Equal("Distance " + distance, GameSession.Label(row + "Position"));
            Assert.Equal("200", GameSession.Label(row + "Num"));
            Assert.Equal("Chamber of Commerce", GameSession.Label(Cities + "Top/Scroll/MarketSelectCityItem#2/Name"));
            // The chamber's income a minute: the market's 2 times the chamber's 50 (AllianceBuildingConfig 10101).
            Assert.Equal("100", GameSession.Label(Cities + "Top/Scroll/MarketSelectCityItem#2/Num"));
            // His city's trader.
            GameSession.Click(row + "BusinessMan");
            Assert.Equal("Rich trader", GameSession.Label("UIRoot/Pupop/MarketBusinessManInfoView/Center/BusinessMan/Name"));
            GameSession.Click("UIRoot/Pupop/MarketBusinessManInfoView/Center/Mask");
            Assert.False(UIManager.Instance.IsShowView("MarketBusinessManInfoView"));
            GameSession.Click(row + "Select");
            Assert.Equal("No. 1", GameSession.Label(row + "Position"));
            Assert.Equal("Cities 1/3", GameSession.Label(Cities + "Bottom/CityNum"));
            GameSession.Click(Cities + "Bottom/SureBtn");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketView")));
            Assert.Equal(20001, (int)GameSession.Server.State["market"]["route"][0]["uid"]);
            Assert.NotNull(Scene.Find(slot + "Icon/CommonHeadItem"));
            Assert.Equal("200", GameSession.Label(Market + "Bottom/Container/Money/Num"));
            // There and back at a tile an hour.
            Assert.Equal(TimerUtil.SecondsToFormatTime(2 * distance * 3600), GameSession.Label(Market + "Top/CityTitle/Time/Num"));

            GameSession.Click(Market + "Bottom/Button");
            Assert.True(GameSession.Frames(() => DatabaseManager.MarketDatabase.IsTrading()
                && GameSession.Label(Market + "Top/CityTitle/Num") == "Runs left today: " + (runs - 1)));
            JsonNode market = GameSession.Server.State["market"];
            Assert.Equal(2 * distance * 3600, (int)market["end"] - (int)market["begin"]);
            Assert.Equal("Speed Up", GameSession.Label(Market + "Bottom/Btn_Accelerate/Label"));

            GameSession.Click(Market + "Top/CityTitle/MoreBtn");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketBusinessManView")));
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            GameSession.Click(Traders + "Top/Scroll/MarketBusinessManItem/BusinessMan2");
            Assert.Equal("Timber trader", GameSession.Label(Traders + "Center/ManPanel/Lbl_Name"));
            Assert.Equal("100", GameSession.Label(Traders + "Center/ManPanel/Btn_Buy/Lbl_Price"));
            GameSession.Click(Traders + "Center/ManPanel/Btn_Buy");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => DatabaseManager.MarketDatabase.IsBusinessMan(2)
                && Scene.Find(Traders + "Top/Scroll/MarketBusinessManItem/BusinessMan2/Hired") != null));
            Assert.Equal(diamonds - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.Equal(2, (int)GameSession.Server.State["market"]["traders"][0]["id"]);

            // The caravan's speed-up item brings it home at once: its gold comes in (the income a minute shown
            // for each minute of the run), the market is free.
            GameSession.Click(Traders + "Top/BackBtn");
            Assert.True(UIManager.Instance.IsShowView("MarketView"));
            GameSession.Click(Market + "Bottom/Btn_Accelerate");
            UseSpeedUpItem();
            long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 200 * 2 * distance * 60));
            Assert.False(DatabaseManager.MarketDatabase.IsTrading());
            Assert.Equal(0, (int)GameSession.Server.State["market"]["begin"]);
            Assert.Equal(items - 1, DatabaseManager.ItemDatabase.HasItem(1010201) ? DatabaseManager.ItemDatabase.GetItem(1010201).Number : 0);
            Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
            if (UIManager.Instance.IsShowView("ItemAccView")) GameSession.Click(Acc + "Btn_Back");
            GameSession.Click(Market + "Top/BackBtn");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J123 (the caravan on its way): a trade with the chamber of commerce sends the caravan out, one of
    /// the player's marches, drawn on the map, where a tap on it offers its details; its queue row's
    /// details ask for its trade details (7408): MarketDetailsView
    /// shows the trader (the lord) and one row a city of the run (the chamber, not reached yet); its mask
    /// closes it. The row's speed-up item brings the caravan home and it leaves the marches.
    /// </summary>
    [Fact]
    public void TheCaravanOnItsWayShowsItsTradeDetails()
    {
        GameSession.LoggedIn();
        AllianceSteps.JoinSilverHawks();
        try
        {
            GameSession.SelectBuilding(9214);
            GameSession.ClickMenuOption("Trade");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketView")), Scene.Screen());
            GameSession.Click(Market + "Center/Scroll View/TradeMap/CityItem/CityGroup0/CityItem0");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketSelectCityView")));
            // The chamber's row (the route's city, where the trade test chose one, may be listed first).
            int n = 1;
            while (GameSession.Label(Cities + "Top/Scroll/MarketSelectCityItem#" + n + "/Name") != "Chamber of Commerce" && n < 9) n++;
            GameSession.Click(Cities + "Top/Scroll/MarketSelectCityItem#" + n + "/Select");
            GameSession.Click(Cities + "Bottom/SureBtn");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketView")));
            Assert.Equal("100", GameSession.Label(Market + "Bottom/Container/Money/Num"));
            GameSession.Click(Market + "Bottom/Button");
            // The market shown again as the run leaves (7401 after 7404), before the player goes back.
            Assert.True(GameSession.Frames(() => DatabaseManager.MarketDatabase.IsTrading() && DatabaseManager.MarketDatabase.MarketData?.nBeginTime > 0));
            GameSession.Click(Market + "Top/BackBtn");
            Assert.True(GameSession.AtHome(), Scene.Screen());

            // On the map the caravan, just left, is drawn on its way from the castle: a tap on it (a march
            // before the tile under it) opens its menu, which asks for the same details.
            WorldMapTests.EnterMap();
            string caravan = DatabaseManager.BattleDatabase.GetQueues().Find(b => b.eventType == BattleEvent.Market_Go).gfbID;
            BoxCollider drawn = null;
            Assert.True(GameSession.Frames(() => (drawn = System.Array.Find(Object.FindObjectsOfType<BoxCollider>(), c => c.enabled && c.transform.parent?.name == caravan)) != null), Scene.Screen());
            GameSession.Tap(GameSession.OnScreen(drawn.bounds.center));
            Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_MarketDetails") != null), Scene.Screen());
            GameSession.Click(Menu + "Btn_MarketDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketDetailsView")));
            GameSession.Click("UIRoot/Pupop/MarketDetailsView/Center/Mask");
            WorldMapTests.LeaveMap();
            Assert.True(GameSession.AtHome(), Scene.Screen());

            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            Assert.True(GameSession.Frames(() => (GameSession.Label(MarchQueueTests.RowOf("Caravan") + "Lab_Name") ?? "") == "Caravan(X:304 Y:400)"));
            string row = MarchQueueTests.RowOf("Caravan");
            GameSession.Click(row + "Btn_detil");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketDetailsView")));
            const string details = "UIRoot/Pupop/MarketDetailsView/Center/";
            Assert.Equal((string)GameSession.Server.State["name"], GameSession.Label(details + "Name"));
            Assert.Equal("Chamber of Commerce", GameSession.Label(details + "Scroll/MarketDetailsHeadItem/Name"));
            Assert.Equal("Not reached yet", GameSession.Label(details + "Scroll/MarketDetailsHeadItem/State"));
            GameSession.Click(details + "Mask");
            Assert.False(UIManager.Instance.IsShowView("MarketDetailsView"));

            GameSession.Click(row + "Lab_time/Spr_AddSpeed");
            UseSpeedUpItem();
            Assert.True(GameSession.Frames(() => !DatabaseManager.MarketDatabase.IsTrading()
                && !DatabaseManager.BattleDatabase.GetQueues().Exists(b => b.eventType == BattleEvent.Market_Go)));
            Assert.DoesNotContain(GameSession.Server.State["marches"].AsArray(), m => (int)m["eventType"] == (int)BattleEvent.Market_Go);
            if (UIManager.Instance.IsShowView("ItemAccView")) GameSession.Click(Acc + "Btn_Back");
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J124 (the egg): the dragon cliff shows its egg bubble while an egg is there; a tap takes it
    /// (8201): the egg is in the bag, the bubble goes and the next egg comes three days later.
    /// </summary>
    [Fact]
    public void TheDragonCliffsEggIsTaken()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        int eggs = DatabaseManager.ItemDatabase.HasItem(1033621) ? DatabaseManager.ItemDatabase.GetItem(1033621).Number : 0;
        Assert.True(GameSession.Frames(() => EggBubble() != null));
        GameSession.ClickObject(EggBubble());
        Assert.True(GameSession.Frames(() => DatabaseManager.ItemDatabase.HasItem(1033621)));
        Assert.True(GameSession.Frames(() => EggBubble() == null && DatabaseManager.DragonCliffDatabase.iGetTime > DatabaseManager.SysTime));
        Assert.Equal(eggs + 1, DatabaseManager.ItemDatabase.GetItem(1033621).Number);
        Assert.InRange((long)GameSession.Server.State["dragon"]["get_time"] - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 3 * 86400 - 60, 3 * 86400);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        // The tip of what was taken fades.
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("AlertView"), 10));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The egg bubble over the dragon cliff, or null.</summary>
    private static GameObject EggBubble()
    {
        foreach (BuildingViewPao pao in Object.FindObjectsOfType<BuildingViewPao>())
        {
            if (pao.gameObject.activeInHierarchy && pao.buildingData != null && pao.buildingData.Type == eBuildingType.Dragon)
            {
                return pao.transform.Find("Background").gameObject;
            }
        }
        return null;
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The world map's look-ups as the player reaches them: a lord on a tile (J112), the mini map
/// (J111), the rally (J116), the search (J110) and the dragon nest / black land information (J122).
/// The server holds the lord Iron Wolf (no alliance) at 296,397; the castle is at 300,400.
/// </summary>
public class MapLookupTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Lord = "UIRoot/Default/OtherThaneDetailView/";
    private const string Info = "UIRoot/Default/PersonalInfoView/";

    /// <summary>
    /// J112: tap Iron Wolf's castle, Lord details: the server's lord (2512) opens his profile with
    /// the name and level it holds, a friend already; his details (1121), his castle's level and power.
    /// Back from the details, or from the chat opened on the map, goes to the city.
    /// </summary>
    [Fact]
    public void LordDetailsOnACastleShowTheLordsProfile()
    {
        WorldMapTests.EnterMap();
        GameSession.TapTile(296, 397);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click(Menu + "Btn_LordDetails");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")
            && GameSession.Label(Lord + "Top/Label_Name") == "Iron Wolf"));
        Assert.Contains(Lord + "Bottom/ProgressBar/SpLvbg/Label \"8\"", Scene.Screen());
        // He is a friend already; his details (1121) tell his castle's level and his power.
        Assert.Equal(LanguageManager.Instance.GetLanguage("ALREADY_ADDED"), GameSession.Label(Lord + "Bottom/Btn_Friend/Label"));
        GameSession.Click(Lord + "Bottom/Btn_Skill");
        Assert.True(GameSession.Frames(() => GameSession.Label(Info + "Center/Lbl_Name") == "Iron Wolf"), Scene.Screen());
        Assert.Equal("Castle level: 8", GameSession.Label(Info + "Center/Lbl_CityLevel"));
        Assert.Equal("6,400", GameSession.Label(Info + "Center/Lbl_Power"));
        // The details' Back is the device's (UIManager.Back), which on the map leaves it for the city:
        // the city alone, not asking whether to quit the game; so does the chat's Back (J098).
        GameSession.Click(Info + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("DialogView") || UIManager.Instance.IsShowView("OtherThaneDetailView"), Scene.Screen());
        WorldMapTests.EnterMap();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        GameSession.Click("UIRoot/Default/ChatView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("DialogView") || UIManager.Instance.IsShowView("ChatView"), Scene.Screen());
    }

    /// <summary>
    /// J111: in the alliance Silver Hawks (joined from the finder), the world map's mini map button
    /// opens the mini map; the server's markers of the alliance (2505) put the member Hawk Lord's
    /// castle (303,402) on it; a tap there opens the world map at that place.
    /// </summary>
    [Fact]
    public void TheMiniMapShowsTheAllianceAndATapOpensTheMapThere()
    {
        AllianceSteps.JoinSilverHawks();
        WorldMapTests.EnterMap();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_MiniMap");
            Assert.Equal(5, GameMain.instance.fsm.State);
            Assert.True(GameSession.Frames(() => Scene.Find(Marker) != null));
            Assert.Contains("UIRoot/Scene/MiniMapResRegion(Clone)/Label \"Level 1 resources\"", Scene.Screen());
            GameSession.Tap(Camera.main.WorldToScreenPoint(Scene.Find(Marker).transform.position));
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && DatabaseManager.MapDatabase.GetMapData(303, 402) != null));
            Assert.Equal("Hawk Lord", DatabaseManager.MapDatabase.GetMapData(303, 402).mapUser.nickname);
            // Back at the castle, where the other map tests find the map.
            ThroughTheMiniMap(300, 400);
            WorldMapTests.LeaveMap();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J116: in Silver Hawks, Iron Wolf's castle offers a rally: 5 minutes, 100 warriors: the server
    /// keeps the rally waiting (Talon's 300 join it) and the war situation lists it; its row opens MassView with the leader,
    /// the target and the troops; the leader dismisses it and the server holds the warriors idle again. A rally on the
    /// great dragon (298,399) is listed under the dragon's name.
    /// </summary>
    [Fact]
    public void ARallyIsDeclaredShownAndDismissed()
    {
        AllianceSteps.JoinSilverHawks();
        MarchQueueTests.FreeQueue();
        // The tests' frame-time clock runs ahead of the server's; a new login sets it again, so the
        // 5-minute rally is still running on the client.
        LordSteps.LogInAs(GameSession.Account);
        WorldMapTests.EnterMap();
        int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
        int held = (int)GameSession.Server.State["soldiers"][0]["soldier_num"];
        try
        {
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_DeclareWar");
            Assert.Equal("5 min", GameSession.Label("UIRoot/Pupop/MassTimeView/Center/Btn_5/Label"));
            GameSession.Click("UIRoot/Pupop/MassTimeView/Center/Btn_5");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));
            Assert.Equal(300, (int)RallyAndShareTests.Rally()["need"]);

            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            Assert.True(GameSession.Frames(() => MyRally("(SHK)Lord Tester", "Top/Btn_Plus") != null));
            Assert.Equal("Iron Wolf", MyRally("(SHK)Lord Tester", "Top/Label_OtherName").GetComponent<UILabel>().text);
            AllianceSteps.Tap(MyRally("(SHK)Lord Tester", "Top/Btn_Plus"));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MassView")));
            string screen = Scene.Screen();
            Assert.Contains(Mass + "Top/CaptainGroup/CaptainCoord/Lab_Coord \"296,397\"", screen);
            Assert.Contains(Mass + "Top/CaptainGroup/ArmyInfo/Lab_armyNum \"Troops: 400/2000    Siege engines: 0/0\"", screen);
            Assert.Contains(Mass + "Top/UIScrollView/UITable/MassTroopItem(Clone)/Lab_Name/Lab_num \"Troops: 100\"", screen);
            Assert.Contains("Arrived", GameSession.Label(Mass + "Top/UIScrollView/UITable/MassTroopItem(Clone)/Lab_massState"));

            GameSession.Click(Mass + "Bottom/Btn_Dismiss");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("MassView")));
            Assert.Null(RallyAndShareTests.Rally());
            Assert.Equal(held, (int)GameSession.Server.State["soldiers"][0]["soldier_num"]);
            // Its march leaves the queue (2521 type 3), where the login told the marches still out.
            Assert.True(GameSession.Frames(() => DatabaseManager.BattleDatabase.GetQueues().All(q => q.eventType != BattleEvent.ArmyMass)));

            // A rally on the great dragon: its row names the dragon as the map does.
            GameSession.TapTile(298, 399);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapGreatDragonView")));
            GameSession.Click("UIRoot/Pupop/MapGreatDragonView/Center/Btn_Mass");
            GameSession.Click("UIRoot/Pupop/MassTimeView/Center/Btn_5");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => RallyAndShareTests.Rally() != null));
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            GameObject dragon = null;
            Assert.True(GameSession.Frames(() => (dragon = AllianceSteps.Row("UIRoot/Default/MilitaryInfoView/Center/ScrollView", "Top/Label_OtherName", "Great Dragon Lv.1", "Top/Btn_Plus")) != null), Scene.Screen());
            AllianceSteps.Tap(dragon);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MassView")));
            GameSession.Click(Mass + "Bottom/Btn_Dismiss");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => RallyAndShareTests.Rally() == null && !UIManager.Instance.IsShowView("MassView")));
            WorldMapTests.LeaveMap();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J122: the dragon nest's About opens what a dragon nest is; through the mini map the player
    /// goes to the black land in the middle of the map (300,300), where a tile's menu tells what it is.
    /// </summary>
    [Fact]
    public void TheDragonNestAndTheBlackLandAreExplained()
    {
        WorldMapTests.EnterMap();
        try
        {
            GameSession.TapTile(304, 405);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_Explain");
            Assert.Equal("The nest of a great dragon.", GameSession.Label("UIRoot/Pupop/DragonNestExplainView/Center/Lab_Content"));
            GameSession.Click("UIRoot/Pupop/DragonNestExplainView/Center/Mask");
            Assert.False(UIManager.Instance.IsShowView("DragonNestExplainView"));

            ThroughTheMiniMap(300, 300);
            GameSession.TapTile(300, 300);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_BlackLandDetails");
            Assert.Equal("Black land", GameSession.Label("UIRoot/Pupop/MapBlackLandView/Center/Lab_Title"));
            Assert.Contains("half speed", GameSession.Label("UIRoot/Pupop/MapBlackLandView/Center/Lab_Content"));
            GameSession.Click("UIRoot/Pupop/MapBlackLandView/Center/Mask");
            Assert.False(UIManager.Instance.IsShowView("MapBlackLandView"));
        }
        finally
        {
            // Back at the castle, where the other map tests find the map.
            ThroughTheMiniMap(300, 400);
        }
        WorldMapTests.LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J110: on the map, the menu's search opens with the server's searches left (3); the enemies'
    /// first kind at level 1 finds the nearest such monster (the level 1 one at 298,399): the map goes
    /// there and one search fewer is left. The coordinates button then takes the map back to the castle.
    /// </summary>
    [Fact]
    public void TheMapSearchFindsTheNearestMonsterOfTheKind()
    {
        WorldMapTests.EnterMap();
        int left = (int)GameSession.Server.State["map_search"]["left"];
        try
        {
            Assert.Equal("Map search", GameSession.Label("UIRoot/Default/MainUIView/Menu/Grid/Btn_SearchView/Label"));
            GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_SearchView");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SearchView")));
            Assert.Equal("Searches left: " + left, GameSession.Label(Search + "Lab_LastUseCount"));
            GameSession.Click("UIRoot/Secondary/SearchView/Bottom/Btn_Enemy");
            GameSession.Click(Search + "Grid2/6");
            Assert.Equal("1", GameSession.Label(Search + "Slider_Bar/Inp_Value/Lab_Value"));
            GameSession.Click(Search + "Btn_Search");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("SearchView")));
            int x, y;
            Assert.True(GameSession.Frames(() =>
            {
                HexUtils.WorldToGrid(GameMain.instance.SceneCtl.Point.x, GameMain.instance.SceneCtl.Point.z, out x, out y);
                return x == 298 && y == 399;
            }));
            Assert.Equal(left - 1, (int)GameSession.Server.State["map_search"]["left"]);

            // The coordinates button finds a place: one off the map is refused, the castle's is gone to.
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/MapPos");
            GameSession.Type(Find + "Inp_X", "300");
            GameSession.Type(Find + "Inp_Y", "9999");
            GameSession.Click(Find + "Btn_Go");
            Assert.Contains("\"That place is not on the map.\"", Scene.Screen());
            GameSession.Type(Find + "Inp_Y", "400");
            GameSession.Click(Find + "Btn_Go");
            Assert.False(UIManager.Instance.IsShowView("MapFindView"));
            Assert.True(GameSession.Frames(() =>
            {
                HexUtils.WorldToGrid(GameMain.instance.SceneCtl.Point.x, GameMain.instance.SceneCtl.Point.z, out x, out y);
                return x == 300 && y == 400;
            }));
        }
        finally
        {
            WorldMapTests.LeaveMap();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J110: searches are used up (the wood camp, the resources' first kind); then the search offers one
    /// more for the server's price (10 diamonds): bought, the diamonds are paid and it is counted.
    /// </summary>
    [Fact]
    public void WithNoSearchesLeftOneMoreIsBoughtForDiamonds()
    {
        WorldMapTests.EnterMap();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_SearchView");
            while ((int)GameSession.Server.State["map_search"]["left"] > 0)
            {
                Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SearchView")));
                GameSession.Click(Search + "Grid1/1");
                GameSession.Click(Search + "Btn_Search");
                Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("SearchView")));
                GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_SearchView");
            }
            Assert.True(GameSession.Frames(() => GameSession.Label(Search + "Lab_LastUseCount") == "Searches left: 0"));
            long diamonds = (long)GameSession.Server.State["resources"]["5"];
            GameSession.Click(Search + "Btn_Search");
            GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
            Assert.True(GameSession.Frames(() => GameSession.Label(Search + "Lab_LastUseCount") == "Searches left: 1"));
            Assert.Equal(diamonds - 10, (long)GameSession.Server.State["resources"]["5"]);
            GameSession.Click("UIRoot/Secondary/SearchView/Center/Mask");
            Assert.False(UIManager.Instance.IsShowView("SearchView"));
        }
        finally
        {
            WorldMapTests.LeaveMap();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Search = "UIRoot/Secondary/SearchView/Bottom/Bg/";
    private const string Find = "UIRoot/Pupop/MapFindView/Center/";

    /// <summary>The mini map button, then a tap on the mini map at tile x, y: the world map opens there.</summary>
    private static void ThroughTheMiniMap(int x, int y)
    {
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_MiniMap");
        float worldX, worldZ;
        MapUtils.MiniMapGridToWorld(x, y, out worldX, out worldZ);
        GameSession.Tap(Camera.main.WorldToScreenPoint(new Vector3(worldX, 0f, worldZ)));
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && Scene.Find("WorldMap") != null));
    }

    /// <summary>
    /// J116: in Silver Hawks, right after a login the military button counts Hawk Lord's rally and the war
    /// situation lists it, its time left less when opened again; its row opens the rally, where
    /// the player joins with 50 warriors (the server keeps the troop on the way in the rally), then,
    /// from the own row, recalls the troop: it leaves the rally and turns home.
    /// </summary>
    [Fact]
    public void AnAllysRallyIsJoinedAndTheTroopRecalled()
    {
        AllianceSteps.JoinSilverHawks();
        // Earlier tests' marches may fill the queues (four) that joining needs one of.
        MarchQueueTests.FreeQueue();
        try
        {
            LordSteps.LogInAs(GameSession.Account);
            Assert.StartsWith("1/", GameSession.Label("UIRoot/Default/MainUIView/BottomLeft/Btn_Military/Label"));
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            Assert.True(GameSession.Frames(() => MyRally("(SHK)Hawk Lord", "Top/Btn_Plus") != null));
            GameSession.Frames(() => false, 1); // the list as the server's answer (2503) gives it
            string time = MyRally("(SHK)Hawk Lord", "Bottom/Label_Time").GetComponent<UILabel>().text;
            GameSession.Click("UIRoot/Default/MilitaryInfoView/Top/Btn_Back");
            GameSession.Frames(() => false, 3);
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            Assert.True(GameSession.Frames(() => MyRally("(SHK)Hawk Lord", "Top/Btn_Plus") != null));
            GameSession.Frames(() => false, 1);
            string again = MyRally("(SHK)Hawk Lord", "Bottom/Label_Time").GetComponent<UILabel>().text;
            Assert.True(System.TimeSpan.Parse(again) <= System.TimeSpan.Parse(time) - System.TimeSpan.FromSeconds(2), time + " " + again);
            AllianceSteps.Tap(MyRally("(SHK)Hawk Lord", "Top/Btn_Plus"));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MassView")));
            Assert.Equal("Leader: (SHK)Hawk Lord", GameSession.Label(Mass + "Top/CaptainGroup/Label_CaptainName"));
            Assert.Null(Scene.Find(Mass + "Bottom/Btn_Dismiss"));
            GameSession.Click(Mass + "Top/UIScrollView/UITable/MassJoinItem(Clone)#1");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "50");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            GameObject mine = null;
            Assert.True(GameSession.Frames(() => Scene.Find(Mass + "Top/UIScrollView/UITable") != null
                && (mine = AllianceSteps.Row(Mass + "Top/UIScrollView/UITable", "Lab_Name", "(SHK)Lord Tester", "")) != null));
            Assert.Equal("Troops: 50", mine.transform.Find("Lab_Name/Lab_num").GetComponent<UILabel>().text);
            Assert.Equal(50, (int)GameSession.Server.State["rallies"][0]["partners"][0]["user"]["soldier"][0]["armyNum"]);

            GameSession.ClickObject(mine.transform.Find("Btn_Unfold").gameObject);
            GameSession.ClickObject(mine.transform.Find("ArmyInfo/Btn_GetBack").gameObject);
            Assert.True(GameSession.Frames(() => GameSession.Server.State["rallies"][0]["partners"].AsArray().Count == 0));
            Assert.Contains(GameSession.Server.State["marches"].AsArray(), m => (int)m["eventType"] == (int)BattleEvent.ArmyMass_Join_Back);
            // The rally shown lets the troop go: its row leaves the screen.
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Mass + "Top/UIScrollView/UITable", "Lab_Name", "(SHK)Lord Tester", "") == null));
            GameSession.Click(Mass + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J106: the main screen's military button lists the marches on their way to the player (2503, the
    /// server's war situation): Iron Wolf's march on the castle, both sides and its time left, less when
    /// opened again. A new lord (his state a copy of the test lord's) sees the march on himself, under his own name,
    /// and so does a named account (Lord Lookout).
    /// </summary>
    [Theory]
    [InlineData("watchman0106")]
    [InlineData("lookout0001")]
    public void TheMilitaryListShowsAMarchOnItsWay(string account)
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs(account);
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            GameObject row = null;
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/MilitaryInfoView/Center/ScrollView") != null
                && (row = AllianceSteps.Row("UIRoot/Default/MilitaryInfoView/Center/ScrollView", "Top/Label_OtherName", "Iron Wolf", "")) != null));
            Assert.Equal(DatabaseManager.PlayerDatabase.Player.nickName, row.transform.Find("Top/Label_MyName").GetComponent<UILabel>().text);
            Assert.Equal("(300,400)", row.transform.Find("Top/Label_MyPos").GetComponent<UILabel>().text);
            Assert.Equal("(296,397)", row.transform.Find("Top/Label_OtherPos").GetComponent<UILabel>().text);
            string time = row.transform.Find("Bottom/Label_Time").GetComponent<UILabel>().text;
            Assert.StartsWith("00:", time);
            Assert.Equal("", GameSession.Label("UIRoot/Default/MilitaryInfoView/Center/Lab_Empty"));
            GameSession.Click("UIRoot/Default/MilitaryInfoView/Top/Btn_Back");
            // Opened again three seconds later, the march is nearer (its time left counts by the server's clock).
            GameSession.Frames(() => false, 3);
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            Assert.True(GameSession.Frames(() => (row = AllianceSteps.Row("UIRoot/Default/MilitaryInfoView/Center/ScrollView", "Top/Label_OtherName", "Iron Wolf", "")) != null));
            string again = row.transform.Find("Bottom/Label_Time").GetComponent<UILabel>().text;
            Assert.True(System.TimeSpan.Parse(again) <= System.TimeSpan.Parse(time) - System.TimeSpan.FromSeconds(2), time + " " + again);
            GameSession.Click("UIRoot/Default/MilitaryInfoView/Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The object at path of the war situation's rally row whose own side is the named lord.</summary>
    private static GameObject MyRally(string lord, string path)
    {
        return AllianceSteps.Row("UIRoot/Default/MilitaryInfoView/Center/ScrollView", "Top/Label_MyName", lord, path);
    }

    private const string Battle = "UIRoot/Default/BattleView/";
    private const string Military = "UIRoot/Default/MilitaryInfoView/Center/ScrollView/MilitaryItem/";
    private const string Mass = "UIRoot/Default/MassView/";
    private const string Marker = "MiniMap/AllianceContainer/303_402";
}

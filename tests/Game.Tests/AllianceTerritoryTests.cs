using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// The alliance's buildings on the world map (J094-J096), as the leader of "Iron Wolves" (with Brook,
/// the two members a fortress needs) builds them from the manage screen and runs them from the map.
/// </summary>
public class AllianceTerritoryTests
{
    private const string Construct = "UIRoot/Secondary/AllianceConstructView/";
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Details = "UIRoot/Default/AllianceBuildDestailView/";

    /// <summary>
    /// J094: manage → Construct lists the fortress (none built, its cost in points); Build → a tap on a
    /// tile of the map puts it down there for 20 of the alliance's points; its menu's Upgrade takes it to
    /// the next level for 20 more, where its details show it built (Level:1) and its upgrade screen opens; Details → Demolish → OK takes
    /// it off the map.
    /// </summary>
    [Fact]
    public void AFortressIsPutDownUpgradedAndDemolished()
    {
        int points = PutDownFortress(300, 402);
        try
        {
            JsonNode fort = Building(300, 402);
            Assert.Equal(10010, (int)fort["iBuildID"]);
            Assert.Equal(0, (int)fort["iIsRange"]);
            Assert.Equal(points - 20, Score());

            OpenMenu(300, 402);
            GameSession.Click(Menu + "Btn_BuildLevelUp");
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceBuildLevelUpView/Center/ConditionBg/ScrollView/Grid/AllianceBuildConditionItem(Clone)") != null));
            Assert.Equal("Upgrade Alliance Fortress", GameSession.Label("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Spr_Title/Label"));
            GameSession.Click("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_LevelUp");
            Assert.True(GameSession.Frames(() => (int)Building(300, 402)["iBuildID"] == 10011));
            Assert.Equal(points - 40, Score());
            Assert.Equal(1, (int)Building(300, 402)["iIsRange"]);
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("AllianceBuildLevelUpView")));

            // At level 1 its upgrade screen opens whole for the last level, which unlocks nothing.
            int exceptions = UnityEngine.EngineLoop.Exceptions.Count;
            OpenMenu(300, 402);
            GameSession.Click(Menu + "Btn_BuildLevelUp");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildLevelUpView")));
            Assert.Equal(exceptions, UnityEngine.EngineLoop.Exceptions.Count);
            GameSession.Click("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_Back");

            // Upgraded, it stands built at its new level.
            OpenMenu(300, 402);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildDestailView")));
            Assert.Equal("Alliance Fortress details", GameSession.Label(Details + "Top/Lab_Title"));
            Assert.Equal("HP:20,000/20,000", GameSession.Label(Details + "Top/BuildDesGroup/Label_Hp"));
            Assert.Equal("Level:1", GameSession.Label(Details + "Top/BuildDesGroup/BuildLevel/Lab_Level"));
            GameSession.Click(Details + "Bottom/Btn_Destroy");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Building(300, 402) == null));
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(300, 402, true)?.type != eMapType.Alliance));
        }
        finally
        {
            Demolish(300, 402);
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// A fortress put down on a tile that is taken (the gold mine at 302,398) is refused with the
    /// server's reason and costs nothing; the map stays in placement mode off.
    /// </summary>
    [Fact]
    public void AFortressOnATakenTileIsRefused()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Construct");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceConstructView")));
        int points = Score();
        try
        {
            GameSession.Click(Construct + "Bottom/Btn_Construction");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
            GameSession.TapTile(302, 398);
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"That tile is taken.\"")));
            Assert.Null(Building(302, 398));
            Assert.Equal(points, Score());
            Assert.False(MapDatabase.isAllianceBuild);
        }
        finally
        {
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J095: the fortress's Build (dispatch), as its details' join row, asks for its state (2082) and opens BattleView for it; 100
    /// warriors march there (AllianceBase_Go) and leave the idle army. Demolishing the fortress sends its
    /// garrison home (AllianceBase_Back), back in a moment.
    /// </summary>
    [Fact]
    public void SoldiersMarchToGuardAFortressAndComeHomeWhenItGoes()
    {
        PutDownFortress(300, 402);
        try
        {
            int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
            // Its details' last row offers to guard it and opens the same BattleView.
            OpenMenu(300, 402);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildDestailView")));
            Assert.Equal("Send soldiers to guard it", GameSession.Label(Details + "Top/UIScrollView/AllianceBuildJoinItem/Lbl_Tip"));
            GameSession.Click(Details + "Top/UIScrollView/AllianceBuildJoinItem");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleView")));
            Assert.Equal("Alliance Fortress", GameSession.Label(Battle + "Top/Title"));
            GameSession.Click(Battle + "Top/BackBtn");
            OpenMenu(300, 402);
            GameSession.Click(Menu + "Btn_BuildDispatch");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleView")));
            Assert.Equal("Alliance Fortress", GameSession.Label(Battle + "Top/Title"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 300, 402, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => March(300, 402) != null && DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));
            Assert.Equal((int)BattleEvent.AllianceBase_Go, (int)March(300, 402)["eventType"]);

            Demolish(300, 402);
            Assert.Null(Building(300, 402));
            Assert.NotNull(Returning(BattleEvent.AllianceBase_Back));
            // Home a second later: the march queue is free again (the time waited passes on the server only).
            for (int i = 0; i < 50 && Returning(BattleEvent.AllianceBase_Back) != null; i++) System.Threading.Thread.Sleep(100);
            Assert.Null(Returning(BattleEvent.AllianceBase_Back));
        }
        finally
        {
            Demolish(300, 402);
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J096: with the fortress at level 1, the construct screen's next building is the super gold mine;
    /// put down, its Details show what it holds (AllianceResourceView, 2090), Explain names it
    /// (AllianceResourceCheckView) and Gather sends 100 warriors there to gather (Alliance_Collect_Start)
    /// at 3,600 an hour (the gold mine's MapFieldConfig rate); they come home with their load (500 gold paid, 4500
    /// left there). Its Details' Demolish takes it off the map.
    /// </summary>
    [Fact]
    public void TheSuperGoldMineIsCheckedAndGatheredFrom()
    {
        PutDownFortress(300, 402);
        try
        {
            OpenConstructWithFortressAtLevel1();
            GameSession.Click(Construct + "Bottom/BuildingContainer/Item3");
            Assert.True(GameSession.Frames(() => GameSession.Label(Construct + "Top/Title/Label_Title") == "Super Gold Mine"));
            Assert.Equal("Built:0/1", GameSession.Label(Construct + "Bottom/Spr_Condition/Label_Condition"));
            GameSession.Click(Construct + "Bottom/Btn_Construction");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
            GameSession.TapTile(300, 398);
            Assert.True(GameSession.Frames(() => Building(300, 398) != null
                && DatabaseManager.MapDatabase.GetMapData(300, 398, false)?.type == eMapType.Alliance));

            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceResourceView")));
            Assert.Equal("Super Gold Mine", GameSession.Label(Resource + "Top/Lbl_Title"));
            Assert.Equal("Left: 5000/5000", GameSession.Label(Resource + "Top/CaptainGroup/RemainInfo/Lbl_Remain"));
            GameSession.Click(Resource + "Top/Btn_Back");

            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_Explain");
            Assert.Equal("Super Gold Mine", GameSession.Label("UIRoot/Pupop/AllianceResourceCheckView/Center/Spr_Title/Lbl_Title"));
            GameSession.Click("UIRoot/Pupop/AllianceResourceCheckView/Center/Mask");

            int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_Collect");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => March(300, 398) != null && DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));
            Assert.Equal((int)BattleEvent.Alliance_Collect_Start, (int)March(300, 398)["eventType"]);

            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceResourceView")));
            Assert.Equal("[000000][000000]3,600[-]/h[-]", GameSession.Label(Resource + "Top/CaptainGroup/Lbl_CollectSpeed"));
            GameSession.Click(Resource + "Top/Btn_Back");

            // Sped up four times from the march queue, the gatherers take their load (500) and come home
            // with it: the gold is paid, no spinner stays.
            long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            for (int i = 0; i < 4; i++)
            {
                int need = (int)March(300, 398)["need"];
                Assert.True(GameSession.Frames(() => GameSession.Label(MarchQueueTests.RowOf("X:300 Y:398") + "Lab_Name") != null));
                GameSession.Click(MarchQueueTests.RowOf("X:300 Y:398") + "Lab_time/Spr_AddSpeed");
                Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Pupop/BattleAccView/Center/AccBtn") != null), Scene.Screen());
                GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
                Assert.True(GameSession.Frames(() => (int)March(300, 398)["need"] < need), Scene.Screen());
                if (UIManager.Instance.IsShowView("BattleAccView")) GameSession.Click("UIRoot/Pupop/BattleAccView/Center/Mask");
            }
            Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle, 60), Scene.Screen());
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 500));
            Assert.False(UIManager.Instance.IsShowView("WaitView"));
            WayHome.CloseScreens();

            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => GameSession.Label(Resource + "Top/CaptainGroup/RemainInfo/Lbl_Remain") == "Left: 4500/5000"));
            GameSession.Click(Resource + "Bottom/Btn_Remove");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Building(300, 398) == null));
        }
        finally
        {
            Demolish(300, 402);
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J094: with the fortress at level 1 the construct screen's building on the left is the chamber of
    /// commerce; put down, its menu's details (AllianceCofCDetailsView) show its durability and market
    /// profits, and Demolish takes it off the map. The Silver Hawks' chamber at 306,399 only explains
    /// itself (AllianceBuildExplainView).
    /// </summary>
    [Fact]
    public void AChamberOfCommerceIsBuiltAndAnotherAlliancesExplained()
    {
        PutDownFortress(300, 402);
        try
        {
            OpenConstructWithFortressAtLevel1();
            GameSession.Click(Construct + "Bottom/BuildingContainer/Item1");
            Assert.True(GameSession.Frames(() => GameSession.Label(Construct + "Top/Title/Label_Title") == "Chamber of Commerce"));
            GameSession.Click(Construct + "Bottom/Btn_Construction");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
            GameSession.TapTile(300, 398);
            Assert.True(GameSession.Frames(() => Building(300, 398) != null
                && DatabaseManager.MapDatabase.GetMapData(300, 398, false)?.type == eMapType.Alliance));

            OpenMenu(300, 398);
            GameSession.Click(Menu + "Btn_CofCDetails");
            Assert.True(UIManager.Instance.IsShowView("AllianceCofCDetailsView"));
            Assert.Equal("Durability: 8000/8000", GameSession.Label("UIRoot/Default/AllianceCofCDetailsView/Top/Durability"));
            Assert.Equal("Market profits: +0.05", GameSession.Label("UIRoot/Default/AllianceCofCDetailsView/Top/Profits/Label"));
            GameSession.Click("UIRoot/Default/AllianceCofCDetailsView/Bottom/DestroyBtn");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Building(300, 398) == null));

            float wx, wz;
            HexUtils.GridToWorld(306, 399, out wx, out wz);
            GameSession.OnScreen(new UnityEngine.Vector3(wx, 0f, wz));
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(306, 399, true)?.type == eMapType.Alliance));
            OpenMenu(306, 399);
            Assert.Null(Scene.Find(Menu + "Btn_CofCDetails"));
            GameSession.Click(Menu + "Btn_Explain");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildExplainView")), Scene.Screen());
            Assert.Equal("Chamber of Commerce", GameSession.Label("UIRoot/Pupop/AllianceBuildExplainView/Center/Bg/Spr_Title/Lab_Name"));
            GameSession.Click("UIRoot/Pupop/AllianceBuildExplainView/Center/Btn_Back");
            Assert.False(UIManager.Instance.IsShowView("AllianceBuildExplainView"));
        }
        finally
        {
            Demolish(300, 398);
            Demolish(300, 402);
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The fortress's Upgrade to level 1, then manage → Construct.</summary>
    private static void OpenConstructWithFortressAtLevel1()
    {
        OpenMenu(300, 402);
        GameSession.Click(Menu + "Btn_BuildLevelUp");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceBuildLevelUpView/Center/ConditionBg/ScrollView/Grid/AllianceBuildConditionItem(Clone)") != null));
        GameSession.Click("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_LevelUp");
        Assert.True(GameSession.Frames(() => (int)Building(300, 402)["iBuildID"] == 10011));
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Construct");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceConstructView")));
    }

    private const string Battle = "UIRoot/Default/BattleView/";
    private const string Resource = "UIRoot/Default/AllianceResourceView/";

    /// <summary>The server's march of the player of the given event, or null.</summary>
    private static JsonNode Returning(BattleEvent eventType)
    {
        foreach (JsonNode march in GameSession.Server.State["marches"]?.AsArray() ?? new JsonArray())
        {
            if ((int)march["eventType"] == (int)eventType) return march;
        }
        return null;
    }

    /// <summary>The server's march of the player to the tile, or null.</summary>
    private static JsonNode March(int x, int y)
    {
        foreach (JsonNode march in GameSession.Server.State["marches"]?.AsArray() ?? new JsonArray())
        {
            if ((int)march["end"]["x"] == x && (int)march["end"]["y"] == y) return march;
        }
        return null;
    }

    /// <summary>
    /// Manage → Construct → Build, and a tap on the tile: the fortress stands there on the server and
    /// on the map. The alliance's points before it.
    /// </summary>
    internal static int PutDownFortress(int x, int y)
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Construct");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceConstructView")));
        Assert.Equal("Alliance Fortress", GameSession.Label(Construct + "Top/Title/Label_Title"));
        Assert.Equal("Built:0/1", GameSession.Label(Construct + "Bottom/Spr_Condition/Label_Condition"));
        int points = Score();
        Assert.Equal("Alliance points : " + points + "[ffffff]/20", GameSession.Label(Construct + "Bottom/Info_bg/ScoreTitle"));
        GameSession.Click(Construct + "Bottom/Btn_Construction");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => Building(x, y) != null
            && DatabaseManager.MapDatabase.GetMapData(x, y, false)?.type == eMapType.Alliance));
        return points;
    }

    /// <summary>A tap on the building's tile opens its menu (where a menu was open, that tap closes it: a second one).</summary>
    internal static void OpenMenu(int x, int y)
    {
        GameSession.TapTile(x, y);
        if (!GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView"), 0.3)) GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")), Scene.Screen());
    }

    /// <summary>Whatever still stands at the tile is demolished through its details, as in J094.</summary>
    internal static void Demolish(int x, int y)
    {
        if (Building(x, y) == null || GameMain.instance.fsm.State != 3) return;
        if (UIManager.Instance.IsShowView("AllianceBuildDestailView")) GameSession.Click(Details + "Top/Btn_Back");
        OpenMenu(x, y);
        GameSession.Click(Menu + "Btn_BuildDetails");
        GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildDestailView"));
        GameSession.Click(Details + "Bottom/Btn_Destroy");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        GameSession.Frames(() => Building(x, y) == null);
    }

    /// <summary>The server's alliance building at the tile, or null.</summary>
    internal static JsonNode Building(int x, int y)
    {
        foreach (JsonNode b in GameSession.Server.State["map_buildings"]?.AsArray() ?? new JsonArray())
        {
            if ((int)b["iX"] == x && (int)b["iY"] == y) return b;
        }
        return null;
    }

    /// <summary>The alliance's points on the server.</summary>
    internal static int Score()
    {
        JsonNode state = GameSession.Server.State;
        return (int)(state["alliance"]["tech"]?["score"] ?? state["alliance_tech"]["score"]);
    }
}

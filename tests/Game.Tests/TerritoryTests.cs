using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// The alliance's buildings on the world map (J094-J096), as the leader of "Iron Wolves" (with Brook,
/// the two members a fortress needs) builds them from the manage screen and runs them from the map.
/// </summary>
public class TerritoryTests
{
    private const string Construct = "UIRoot/Secondary/AllianceConstructView/";
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Details = "UIRoot/Default/AllianceBuildDestailView/";

    /// <summary>
    /// J094: manage → Construct lists the fortress (none built, its cost in points); Build → a tap on a
    /// tile of the map puts it down there for 50 of the alliance's points; its menu's Upgrade takes it to
    /// the next level for 50 more; Details → Demolish → OK takes it off the map.
    /// </summary>
    [Fact]
    public void AFortressIsPutDownUpgradedAndDemolished()
    {
        int points = PutDownFortress(298, 402);
        try
        {
            JsonNode fort = Building(298, 402);
            Assert.Equal(10010, (int)fort["iBuildID"]);
            Assert.Equal(0, (int)fort["iIsRange"]);
            Assert.Equal(points - 50, Score());

            OpenMenu(298, 402);
            GameSession.Click(Menu + "Btn_BuildLevelUp");
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceBuildLevelUpView/Center/ConditionBg/ScrollView/Grid/AllianceBuildConditionItem(Clone)") != null));
            Assert.Equal("Upgrade Alliance Fortress", GameSession.Label("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Spr_Title/Label"));
            GameSession.Click("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_LevelUp");
            Assert.True(GameSession.Frames(() => (int)Building(298, 402)["iBuildID"] == 10011));
            Assert.Equal(points - 100, Score());
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("AllianceBuildLevelUpView")));

            OpenMenu(298, 402);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceBuildDestailView")));
            Assert.Equal("Alliance Fortress details", GameSession.Label(Details + "Top/Lab_Title"));
            Assert.Equal("HP:20,000/20,000", GameSession.Label(Details + "Top/BuildDesGroup/Label_Hp"));
            GameSession.Click(Details + "Bottom/Btn_Destroy");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Building(298, 402) == null));
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(298, 402, true)?.type != eMapType.Alliance));
        }
        finally
        {
            Demolish(298, 402);
            WorldMapTests.LeaveMap("AllianceBuildLevelUpView", "AllianceBuildDestailView", "MapOperateView", "DialogView");
        }
    }

    /// <summary>
    /// J095: the fortress's Build (dispatch) asks for its state (2082) and opens BattleView for it; 100
    /// warriors march there (AllianceBase_Go) and leave the idle army. Demolishing the fortress sends its
    /// garrison home (AllianceBase_Back), and the server holds the warriors idle again once back.
    /// </summary>
    [Fact]
    public void SoldiersMarchToGuardAFortressAndComeHomeWhenItGoes()
    {
        PutDownFortress(298, 402);
        try
        {
            int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
            OpenMenu(298, 402);
            GameSession.Click(Menu + "Btn_BuildDispatch");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleView")));
            Assert.Equal("Alliance Fortress", GameSession.Label(Battle + "Top/Title"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 298, 402, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => March(298, 402) != null && DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));
            Assert.Equal((int)BattleEvent.AllianceBase_Go, (int)March(298, 402)["eventType"]);

            int held = Warriors();
            Demolish(298, 402);
            Assert.Null(Building(298, 402));
            Assert.Equal((int)BattleEvent.AllianceBase_Back, (int)March(300, 400)["eventType"]);
            Assert.True(GameSession.Frames(() => March(300, 400) == null && Warriors() == held + 100, 20));
        }
        finally
        {
            Demolish(298, 402);
            WorldMapTests.LeaveMap("BattleView", "AllianceBuildDestailView", "MapOperateView", "DialogView");
        }
    }

    /// <summary>
    /// J096: with the fortress at level 1, the construct screen's next building is the super gold mine;
    /// put down, its Details show what it holds (AllianceResourceView, 2090), Explain names it
    /// (AllianceResourceCheckView) and Gather sends 100 warriors there to gather (Alliance_Collect_Start).
    /// Its Details' Demolish takes it off the map.
    /// </summary>
    [Fact]
    public void TheSuperGoldMineIsCheckedAndGatheredFrom()
    {
        PutDownFortress(298, 402);
        try
        {
            OpenMenu(298, 402);
            GameSession.Click(Menu + "Btn_BuildLevelUp");
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceBuildLevelUpView/Center/ConditionBg/ScrollView/Grid/AllianceBuildConditionItem(Clone)") != null));
            GameSession.Click("UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_LevelUp");
            Assert.True(GameSession.Frames(() => (int)Building(298, 402)["iBuildID"] == 10011));

            AllianceSteps.OpenManage();
            GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Construct");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceConstructView")));
            GameSession.Click(Construct + "Bottom/BuildingContainer/Item3");
            Assert.True(GameSession.Frames(() => GameSession.Label(Construct + "Top/Title/Label_Title") == "Super Gold Mine"));
            Assert.Equal("Built:0/1", GameSession.Label(Construct + "Bottom/Spr_Condition/Label_Condition"));
            GameSession.Click(Construct + "Bottom/Btn_Construction");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
            GameSession.TapTile(304, 401);
            Assert.True(GameSession.Frames(() => Building(304, 401) != null
                && DatabaseManager.MapDatabase.GetMapData(304, 401, false)?.type == eMapType.Alliance));

            OpenMenu(304, 401);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceResourceView")));
            Assert.Equal("Super Gold Mine", GameSession.Label(Resource + "Top/Lbl_Title"));
            Assert.Equal("Left: 5000/5000", GameSession.Label(Resource + "Top/CaptainGroup/RemainInfo/Lbl_Remain"));
            GameSession.Click(Resource + "Top/Btn_Back");

            OpenMenu(304, 401);
            GameSession.Click(Menu + "Btn_Explain");
            Assert.Equal("Super Gold Mine", GameSession.Label("UIRoot/Pupop/AllianceResourceCheckView/Center/Spr_Title/Lbl_Title"));
            GameSession.Click("UIRoot/Pupop/AllianceResourceCheckView/Center/Mask");

            int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
            OpenMenu(304, 401);
            GameSession.Click(Menu + "Btn_Collect");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => March(304, 401) != null && DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));
            Assert.Equal((int)BattleEvent.Alliance_Collect_Start, (int)March(304, 401)["eventType"]);

            OpenMenu(304, 401);
            GameSession.Click(Menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceResourceView")));
            GameSession.Click(Resource + "Bottom/Btn_Remove");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Building(304, 401) == null));
        }
        finally
        {
            Demolish(298, 402);
            WorldMapTests.LeaveMap("BattleView", "AllianceResourceView", "AllianceResourceCheckView", "AllianceConstructView",
                "AllianceBuildLevelUpView", "MapOperateView", "DialogView");
        }
    }

    private const string Battle = "UIRoot/Default/BattleView/";
    private const string Resource = "UIRoot/Default/AllianceResourceView/";

    /// <summary>The warriors the server holds idle.</summary>
    private static int Warriors()
    {
        foreach (JsonNode s in GameSession.Server.State["soldiers"].AsArray())
        {
            if ((int)s["soldier_id"] == 201) return (int)s["soldier_num"];
        }
        return 0;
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
        Assert.Equal("Alliance points : " + points + "[ffffff]/50", GameSession.Label(Construct + "Bottom/Info_bg/ScoreTitle"));
        GameSession.Click(Construct + "Bottom/Btn_Construction");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && MapDatabase.isAllianceBuild));
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => Building(x, y) != null
            && DatabaseManager.MapDatabase.GetMapData(x, y, false)?.type == eMapType.Alliance));
        return points;
    }

    /// <summary>A tap on the building's tile opens its menu.</summary>
    internal static void OpenMenu(int x, int y)
    {
        if (UIManager.Instance.IsShowView("MapOperateView")) UIManager.Instance.HideView("MapOperateView");
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
    }

    /// <summary>Whatever still stands at the tile is demolished through its details, as in J094.</summary>
    internal static void Demolish(int x, int y)
    {
        if (Building(x, y) == null || GameMain.instance.fsm.State != 3) return;
        UIManager.Instance.HideView("AllianceBuildDestailView");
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

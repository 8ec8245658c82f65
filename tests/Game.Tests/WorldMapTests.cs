using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The world map's jobs as the player reaches them: the map button, a tap on a tile, its menu, the
/// march set-up (BattleView). The server holds a gold mine at 302,398, a knight at 301,404, the lord
/// Iron Wolf (no alliance) at 296,397; the castle is at 300,400.
/// </summary>
public class WorldMapTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Battle = "UIRoot/Default/BattleView/";

    /// <summary>
    /// J113: tap the gold mine, Gather, set the soldiers (none is refused; 100 warriors go): the
    /// server keeps the march, its time from the distance and the warriors' speed, and the warriors
    /// leave the idle army.
    /// </summary>
    [Fact]
    public void GatheringAtAMineSendsTheSoldiersSetInBattleView()
    {
        EnterMap();
        {
            int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201);
            GameSession.TapTile(302, 398);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_Collect");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            Assert.Equal("Gold mine", GameSession.Label(Battle + "Top/Title"));
            // The quick select fills the march up to its limit (1000) in row order.
            Assert.Equal(Mathf.Min(1000, idle).ToString(), GameSession.Label(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num/Label"));
            Assert.EndsWith("/1000", GameSession.Label(Battle + "Top/TopArmy/Label"));

            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.Contains("\"Choose the soldiers to send.\"", Scene.Screen());
            Assert.True(UIManager.Instance.IsShowView("BattleView"));

            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            Assert.Equal("100/1000", GameSession.Label(Battle + "Top/TopArmy/Label"));
            // Three tiles at the warriors' 10 tiles an hour.
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 302, 398, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.False(UIManager.Instance.IsShowView("BattleView"));
            Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)201) == idle - 100));

            JsonNode march = Marches((int)BattleEvent.Resource_Go);
            Assert.Equal(MathUtil.BattleTime(300, 400, 302, 398, 10), (int)march["need"]);
            Assert.Equal(100, (int)march["army"][0]["armyNum"]);
            BattleData data = DatabaseManager.BattleDatabase.GetBattleData(GameUtils.GetHashCode(GameUtils.StringToBytes((string)march["gfbID"])));
            Assert.Equal(BattleEvent.Resource_Go, data.eventType);
            Assert.Equal(100, data.armyCount);
        }
        LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J114: tap Iron Wolf's castle, Attack: BattleView is set for the lord's tile, its time from
    /// the distance at the slowest soldier sent; none sent is refused; 10 archers set off, the march queue lists
    /// their attack on the own server (S1), and they are recalled.
    /// </summary>
    [Fact]
    public void AttackingALordsCastleSetsTheMarchForItsTile()
    {
        GameSession.LoggedIn();
        MarchQueueTests.FreeQueue();
        EnterMap();
        {
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_Attack");
            Assert.Equal("Iron Wolf", GameSession.Label(Battle + "Top/Title"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "10");
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 296, 397, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            Assert.Equal("10/1000", GameSession.Label(Battle + "Top/TopArmy/Label"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.Contains("\"Choose the soldiers to send.\"", Scene.Screen());
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "10");
            GameSession.Click(Battle + "Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => Marches((int)BattleEvent.Player_Go) != null));
            RecalledFromTheQueue("Attack(S1 X:296 Y:397)", BattleEvent.Player_Back);
        }
        LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The march queue lists the march with the row given (its kind first); Recall turns it home.</summary>
    private static void RecalledFromTheQueue(string row, BattleEvent back)
    {
        string kind = row.Substring(0, row.IndexOf('('));
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
        Assert.True(GameSession.Frames(() => GameSession.Label(MarchQueueTests.RowOf(kind) + "Lab_Name") == row), Scene.Screen());
        GameSession.Click(MarchQueueTests.RowOf(kind) + "Spr_Call");
        GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
        Assert.True(GameSession.Frames(() => Marches((int)back) != null));
        WayHome.CloseScreens();
    }

    /// <summary>
    /// J115: tap Iron Wolf's castle, Scout: SpyView shows the lord, the tile and the scout's time;
    /// Scout sends the scout, whose march on the server takes the time the screen said; the march queue lists it on
    /// the own server (S1).
    /// </summary>
    [Fact]
    public void ScoutingALordArrivesWhenItsScreenSaid()
    {
        GameSession.LoggedIn();
        MarchQueueTests.FreeQueue();
        EnterMap();
        GameSession.TapTile(296, 397);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click(Menu + "Btn_Investigation");
        Assert.Equal("Iron Wolf", GameSession.Label("UIRoot/Pupop/SpyView/Center/Lab_Name"));
        Assert.Equal("(296,397)", GameSession.Label("UIRoot/Pupop/SpyView/Center/Lab_Coord"));
        string shown = GameSession.Label("UIRoot/Pupop/SpyView/Center/Value_SpyTime");
        GameSession.Click("UIRoot/Pupop/SpyView/Center/Btn_Spy");
        Assert.False(UIManager.Instance.IsShowView("SpyView"));
        JsonNode scout = null;
        Assert.True(GameSession.Frames(() => (scout = Marches((int)BattleEvent.Spy_Player_Go)) != null));
        Assert.Equal(shown, TimerUtil.SecondsToFormatTime((int)scout["need"]));
        // Called back from the march queue before it arrives: no scout report is left for the report tests.
        RecalledFromTheQueue("Scout(S1 X:296 Y:397)", BattleEvent.Spy_Player_Back);
        LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J118: tap the knight: MapMonsterView shows it; Attack opens BattleView set for its tile. The
    /// Warrior's screen shows its attacks left, drops and when the other types appear; the great dragon has its own screen
    /// with its HP. The hunter's
    /// one attack left goes on the Warrior: none is left, so the knight offers one to buy for 1 diamond
    /// (BuyMonsterDailyNum); bought, the open screen offers the attack at once, and a tap on the map under
    /// it is the screen's mask's (it closes; nothing opens behind it).
    /// </summary>
    [Fact]
    public void AttackingAMonsterSetsTheMarchForIt()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("hunter000001");
        try
        {
            EnterMap();
            int exceptions = EngineLoop.Exceptions.Count;
            const string Monster = "UIRoot/Pupop/MapMonsterView/Center/";
            GameSession.TapTile(301, 404);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView")));
            Assert.Equal("Knight Lv.1", GameSession.Label(Monster + "Bg2/Lab_Name"));
            GameSession.Click(Monster + "Btn_Attack");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "5");
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 301, 404, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            GameSession.Click(Battle + "Top/BackBtn");
            if (UIManager.Instance.IsShowView("MapMonsterView")) GameSession.Click(Monster + "Mask");

            GameSession.TapTile(299, 401);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView")));
            Assert.Equal("Warrior Lv.1", GameSession.Label(Monster + "Bg2/Lab_Name"));
            Assert.Equal("A wandering warrior who guards his spoils.", GameSession.Label(Monster + "Bg2/Lab_Des"));
            Assert.Equal("Attacks left today: 1", GameSession.Label(Monster + "Bg2/Lab_Tip"));
            Assert.Equal("Recommended power: 100", GameSession.Label(Monster + "Bg2/Lab_Power"));
            Assert.Equal("Next to appear", GameSession.Label(Monster + "Bg1/Panel/Btn_ON/Label"));
            // Each type to come shows when it appears (only the type out now, unless the Warrior's, has come already).
            GameSession.Click(Monster + "Bg1/Panel/Btn_ON");
            Assert.True(GameSession.Frames(() => System.Text.RegularExpressions.Regex.Matches(Scene.Screen(), "MonsterTimeItem\\(Clone\\)/Lab_time \"(?!00:00:00)\\d").Count >= 3), Scene.Screen());
            Assert.Contains(Monster + "Bg2/UIScrollView/UIGrid/GainItem", Scene.Screen());
            Assert.DoesNotContain(Monster + "MonsterTimeItem/", Scene.Screen());
            GameSession.Click(Monster + "Btn_Attack");
            MarchQueueTests.Dispatch(5);
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.remainAttackNum == 0));
            Assert.Equal(0, (int)GameSession.Server.StateOf("hunter000001")["npc_attacks"]["current"]);

            GameSession.TapTile(301, 404);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView")));
            Assert.Null(Scene.Find(Monster + "Btn_Attack"));
            Assert.Equal("1", GameSession.Label(Monster + "Btn_Buy/Lab_cost"));
            long diamonds = (long)GameSession.Server.StateOf("hunter000001")["resources"]["5"];
            GameSession.Click(Monster + "Btn_Buy");
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.remainAttackNum == 1));
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("WaitView"), 2), "3017 is left unanswered");
            Assert.Equal(diamonds - 1, (long)GameSession.Server.StateOf("hunter000001")["resources"]["5"]);
            Assert.Equal(diamonds - 1, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            // The open screen shows the bought attack at once.
            Assert.Equal("Attacks left today: 1", GameSession.Label(Monster + "Bg2/Lab_Tip"));
            Assert.NotNull(Scene.Find(Monster + "Btn_Attack"));
            Assert.Null(Scene.Find(Monster + "Btn_Buy"));
            // A tap on the knight under the screen is its mask's: the screen closes and the map opens nothing.
            GameSession.TapTile(301, 404);
            Assert.False(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView") || UIManager.Instance.IsShowView("MapOperateView"), 1));

            GameSession.TapTile(298, 399);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapGreatDragonView")));
            Assert.False(UIManager.Instance.IsShowView("MapMonsterView"));
            const string Dragon = "UIRoot/Pupop/MapGreatDragonView/Center/";
            Assert.Equal("Great Dragon Lv.1", GameSession.Label(Dragon + "Lab_Name"));
            Assert.Equal("X:298 Y:399", GameSession.Label(Dragon + "Lab_Pos"));
            Assert.Equal("Dragon HP: 10000/10000", GameSession.Label(Dragon + "Lab_Hp"));
            GameSession.Click(Dragon + "Btn_Mass");
            Assert.Contains("\"Join an alliance to rally against the great dragon.\"", Scene.Screen());
            GameSession.Click(Dragon + "Mask");
            Assert.False(UIManager.Instance.IsShowView("MapGreatDragonView"));
            Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J113: a gold mine's About tells what is left and its speed; the player's own gold field's
    /// Details tell the gathering there (the 4000 gathered, its 200 soldiers); a tile of resources lying on the ground
    /// lists them.
    /// </summary>
    [Fact]
    public void AResourceTilesDetailsExplanationAndGatheringOpen()
    {
        EnterMap();
        GameSession.TapTile(302, 398);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click(Menu + "Btn_Explain");
        const string About = "UIRoot/Pupop/MapResExplainView/Center/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapResExplainView")));
        Assert.Equal("Gold mine Lv.1", GameSession.Label(About + "Lab_Title"));
        Assert.StartsWith("Left: ", GameSession.Label(About + "Lab_Remain"));
        Assert.EndsWith("/50000", GameSession.Label(About + "Lab_Remain"));
        Assert.Equal("Gathering speed 3600/h", GameSession.Label(About + "Lab_Speed"));
        GameSession.Click(About + "Mask");
        Assert.False(UIManager.Instance.IsShowView("MapResExplainView"));

        GameSession.TapTile(304, 397);
        Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_CollectDetails") != null));
        Assert.Null(Scene.Find(Menu + "Btn_Collect"));
        GameSession.Click(Menu + "Btn_CollectDetails");
        const string Gathering = "UIRoot/Pupop/MapResCollectView/Center/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapResCollectView")));
        Assert.Equal("Gold mine Lv.1", GameSession.Label(Gathering + "Lab_Title"));
        Assert.Equal("Soldiers:200", GameSession.Label(Gathering + "Lab_Soldiers"));
        Assert.Matches("^Left: [1-4][0-9]{4}/50000$", GameSession.Label(Gathering + "Lab_Remain"));
        Assert.Matches("^Gathered 4[0-9]{3}$", GameSession.Label(Gathering + "Lab_Collected"));
        GameSession.Click(Gathering + "Btn_Back");
        Assert.False(UIManager.Instance.IsShowView("MapResCollectView"));

        GameSession.TapTile(298, 396);
        Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_PickResourceInfo") != null));
        Assert.Equal("Details", GameSession.Label(Menu + "Btn_PickResourceInfo/Label"));
        GameSession.Click(Menu + "Btn_PickResourceInfo");
        const string Lying = "UIRoot/Pupop/MapResourceView/Center/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapResourceView")));
        Assert.Equal("Resource field", GameSession.Label(Lying + "Lab_Title"));
        Assert.Equal("3,000", GameSession.Label(Lying + "Grid/ResItem#1/Lab_Num"));
        Assert.Equal("1,500", GameSession.Label(Lying + "Grid/ResItem#2/Lab_Num"));
        GameSession.Click(Lying + "Mask");
        Assert.False(UIManager.Instance.IsShowView("MapResourceView"));
        LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J109: the favourite button of Iron Wolf's menu keeps his castle in the collection folder on
    /// the server and turns into the remove button; the main screen's bookmarks button lists it, its
    /// Enemies tab names Iron Wolf (who attacked the castle) at his level, its Back goes to the map; the remove button takes it out again.
    /// </summary>
    [Fact]
    public void ALordsCastleIsBookmarkedAndUnbookmarked()
    {
        EnterMap();
        GameSession.TapTile(296, 397);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        Assert.Null(Scene.Find(Menu + "Btn_NotCollection"));
        GameSession.Click(Menu + "Btn_Collection");
        Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_NotCollection") != null));
        JsonNode kept = GameSession.Server.State["favorites"][0];
        Assert.Equal("Iron Wolf", (string)kept["playernme"]);
        Assert.Equal(296, (int)kept["x"]);
        Assert.True(DatabaseManager.PlayerDatabase.CheckCollectionFolder(296, 397));
        const string folder = "UIRoot/Secondary/CollectionFolderView/";
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Collect");
        Assert.True(GameSession.Frames(() => Scene.Find(folder + "Center/BackGround/Frame/Scroll View/CollectionFolderItem") != null), Scene.Screen());
        Assert.Equal("[u](X:296 Y:397)[/u]", GameSession.Label(folder + "Center/BackGround/Frame/Scroll View/CollectionFolderItem/Item/Btn_Pos"));
        GameSession.Click(folder + "Center/BackGround/Frame/Bottom/Btn_Enemy");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.collectionFolderEnemy.Exists(e => e.uid == 30001)), Scene.Screen());
        Assert.Equal("(Lv.8)Iron Wolf", GameSession.Label(folder + "Center/BackGround/Frame/Scroll View/CollectionFolderItem/Item/ImgName/Lbl_Title"));
        GameSession.Click(folder + "Top/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView")));
        GameSession.TapTile(296, 397);

        Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_NotCollection") != null));
        GameSession.Click(Menu + "Btn_NotCollection");
        Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_Collection") != null));
        Assert.Empty(GameSession.Server.State["favorites"].AsArray());
        Assert.False(DatabaseManager.PlayerDatabase.CheckCollectionFolder(296, 397));
        LeaveMap();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The server's first march of the given event, or null.</summary>
    private static JsonNode Marches(int eventType)
    {
        foreach (JsonNode march in GameSession.Server.State["marches"]?.AsArray() ?? new JsonArray())
        {
            if ((int)march["eventType"] == eventType) return march;
        }
        return null;
    }

    private const string MapButton = "UIRoot/Default/MainUIView/BottomLeft/Btn_Map";

    /// <summary>
    /// The map button, drags that bring the castle to the middle (the map opens where it was left),
    /// then the tiles around it (a monster stays only while it is in view). A map an earlier failed
    /// test left open, screens over it, is reset first.
    /// </summary>
    internal static void EnterMap()
    {
        GameSession.LoggedIn();
        if (GameMain.instance.fsm.State == 3)
        {
            // The session's reset before a test, never a step of one.
            UIManager.Instance.HideOtherView("MainUIView");
            UIManager.Instance.ShowView("MainUIView");
            LeaveMap();
        }
        GameSession.Click(MapButton);
        float x, z;
        HexUtils.GridToWorld(300, 400, out x, out z);
        for (int i = 0; i < 3; i++)
        {
            Vector3 castle = GameSession.OnScreen(new Vector3(x, 0f, z));
            if (Mathf.Abs(castle.x - Screen.width / 2f) + Mathf.Abs(castle.y - Screen.height / 2f) < 30) break;
            GameSession.Drag(castle.x, castle.y, Screen.width / 2f, Screen.height / 2f);
        }
        Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(302, 398) != null));
    }

    /// <summary>
    /// Back to the city as the player goes there from the map: the map button of the main screen. The
    /// screens a job opened are closed by its own steps first.
    /// </summary>
    internal static void LeaveMap()
    {
        if (GameMain.instance.fsm.State == 3 && Scene.Find(MapButton) != null) GameSession.Click(MapButton);
        GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

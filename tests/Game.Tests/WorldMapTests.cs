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
        try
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
        }
        finally
        {
            LeaveMap("BattleView", "MapOperateView", "AlertView");
        }
    }

    /// <summary>
    /// J114: tap Iron Wolf's castle, Attack: BattleView is set for the lord's tile, its time from
    /// the distance at the slowest soldier sent; none sent is refused. (The account has one march
    /// queue, which the gathering march of J113 may hold: this test leaves it free.)
    /// </summary>
    [Fact]
    public void AttackingALordsCastleSetsTheMarchForItsTile()
    {
        EnterMap();
        try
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
            GameSession.Click(Battle + "Top/BackBtn");
            Assert.False(UIManager.Instance.IsShowView("BattleView"));
        }
        finally
        {
            LeaveMap("BattleView", "MapOperateView", "AlertView");
        }
    }

    /// <summary>
    /// J115: tap Iron Wolf's castle, Scout: SpyView shows the lord, the tile and the scout's time.
    /// </summary>
    [Fact]
    public void ScoutingALordShowsTheTarget()
    {
        EnterMap();
        try
        {
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_Investigation");
            Assert.Equal("Iron Wolf", GameSession.Label("UIRoot/Pupop/SpyView/Center/Lab_Name"));
            Assert.Equal("(296,397)", GameSession.Label("UIRoot/Pupop/SpyView/Center/Lab_Coord"));
            GameSession.Click("UIRoot/Pupop/SpyView/Top/Mask");
            Assert.False(UIManager.Instance.IsShowView("SpyView"));
        }
        finally
        {
            LeaveMap("SpyView", "MapOperateView");
        }
    }

    /// <summary>
    /// J118: tap the knight: MapMonsterView shows it; Attack opens BattleView set for its tile.
    /// </summary>
    [Fact]
    public void AttackingAMonsterSetsTheMarchForIt()
    {
        EnterMap();
        try
        {
            GameSession.TapTile(301, 404);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView")));
            Assert.Equal("Knight Lv.1", GameSession.Label("UIRoot/Pupop/MapMonsterView/Center/Bg2/Lab_Name"));
            GameSession.Click("UIRoot/Pupop/MapMonsterView/Center/Btn_Attack");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "5");
            Assert.Equal(TimerUtil.SecondsToFormatTime(MathUtil.BattleTime(300, 400, 301, 404, 10)), GameSession.Label(Battle + "Bottom/TimeLabel"));
            GameSession.Click(Battle + "Top/BackBtn");
        }
        finally
        {
            LeaveMap("BattleView", "MapMonsterView");
        }
    }

    /// <summary>
    /// J109: the favourite button of Iron Wolf's menu keeps his castle in the collection folder on
    /// the server and turns into the remove button; that one takes it out again.
    /// </summary>
    [Fact]
    public void ALordsCastleIsBookmarkedAndUnbookmarked()
    {
        EnterMap();
        try
        {
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            Assert.Null(Scene.Find(Menu + "Btn_NotCollection"));
            GameSession.Click(Menu + "Btn_Collection");
            Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_NotCollection") != null));
            JsonNode kept = GameSession.Server.State["favorites"][0];
            Assert.Equal("Iron Wolf", (string)kept["playernme"]);
            Assert.Equal(296, (int)kept["x"]);
            Assert.True(DatabaseManager.PlayerDatabase.CheckCollectionFolder(296, 397));

            GameSession.Click(Menu + "Btn_NotCollection");
            Assert.True(GameSession.Frames(() => Scene.Find(Menu + "Btn_Collection") != null));
            Assert.Empty(GameSession.Server.State["favorites"].AsArray());
            Assert.False(DatabaseManager.PlayerDatabase.CheckCollectionFolder(296, 397));
        }
        finally
        {
            LeaveMap("MapOperateView");
        }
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

    /// <summary>
    /// The map button, drags that bring the castle to the middle (the map opens where it was left),
    /// then the tiles around it (a monster stays only while it is in view).
    /// </summary>
    internal static void EnterMap()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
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

    /// <summary>The views closed and the map button again, back to the city.</summary>
    internal static void LeaveMap(params string[] views)
    {
        foreach (string view in views)
        {
            if (UIManager.Instance.IsShowView(view)) UIManager.Instance.HideView(view);
        }
        UIManager.Instance.ShowView("MainUIView");
        if (GameMain.instance.fsm.State == 3) GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
        GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

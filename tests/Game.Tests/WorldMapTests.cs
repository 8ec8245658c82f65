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
            Assert.Equal("1000", GameSession.Label(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num/Label"));
            Assert.Equal("1000/1000", GameSession.Label(Battle + "Top/TopArmy/Label"));

            GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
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

            JsonNode march = GameSession.Server.State["marches"][0];
            Assert.Equal((int)BattleEvent.Resource_Go, (int)march["eventType"]);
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

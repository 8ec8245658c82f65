using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// What a finger and a phone do: the idle bubble's jump, a tap on the own castle's tile
/// and a drag on the world map, the app going to the background (its notifications shown) and back.
/// </summary>
public class FingerTests
{
    private const string Bubble = "UIRoot/Scene/BuildIdlePaoItem(Clone)/Background";

    [Fact]
    public void TheIdleBubbleSelectsItsBuilding()
    {
        GameSession.LoggedIn();
        Assert.True(GameSession.Frames(() => Scene.Find(Bubble) != null));
        Assert.False(UIManager.Instance.IsShowView("BuildingView"));

        GameSession.Click(Bubble);

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        Assert.Contains("BuildingView/Menu/Lbl_Name \"Military Camp\"", Scene.Screen());
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void OnTheWorldMapATapOnTheOwnCastleOpensItsMenuAndADragPansTheMap()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == GameState.WORLD_MAP && GameMain.instance.SceneCtl != null));
        Player lord = DatabaseManager.PlayerDatabase.Player;
        Assert.False(UIManager.Instance.IsShowView("MapOperateView"));
        GameSession.TapTile(lord.posX, lord.posY);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        string menu = Scene.Screen();
        Assert.Contains("MapOperateView/Frame/Position/Label \"My castle\nX:" + lord.posX + " Y:" + lord.posY + "\"", menu);
        Assert.Contains("MapOperateView/Frame/Btn_LordDetails/Label \"Details\"", menu);
        Assert.Contains("MapOperateView/Frame/Btn_Defend/Label \"Protection\"", menu);

        // A drag from low on the screen upwards looks further up the map (lower rows): the map
        // follows, and the rows now in view are the ones asked for. A drag back, near the castle again.
        Vector3 before = GameMain.instance.SceneCtl.Point;
        GameSession.Drag(360, 500, 360, 900);
        GameSession.Frames(() => false, 1);
        Vector3 after = GameMain.instance.SceneCtl.Point;
        int x, y;
        HexUtils.WorldToGrid(after.x, after.z, out x, out y);
        int asked = DatabaseManager.MapDatabase.mapPosY;
        GameSession.Drag(360, 900, 360, 500);
        GameSession.Frames(() => false, 1);

        Assert.True(after.z < before.z - 1, before + " -> " + after);
        Assert.True(y > lord.posY);
        Assert.Equal(y, asked);
        // Back home by the main screen's city button.
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == GameState.HOME_LAND && GameMain.instance.SceneCtl != null));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesTheRemindersAndComingBackKeepsTheSession()
    {
        GameSession.LoggedIn();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            GameSession.Run("pause");
        }
        finally
        {
            Console.SetOut(console);
        }
        double now = new TimeSpan(DateTime.Now.Ticks).TotalSeconds;

        GameSession.Run("resume");
        EngineLoop.Tick(0.02f);

        // The three return reminders (1, 3 and 7 days), and one for each timer running then; the
        // phone shows each one's title and text.
        Assert.True(log.ToString().Split("call android " + ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION).Length - 1 >= 3, log.ToString());
        Assert.Contains("notification in 86400 s: " + LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE") + ": "
            + string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 1), log.ToString());
        Assert.InRange(Client.Instance.lastApplicationPauseTime, now - 5, now);
        Assert.True(Client.Instance.GetConnect());
        Assert.Equal(GameState.HOME_LAND, GameMain.instance.fsm.State);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

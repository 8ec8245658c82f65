using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>J117 as the player reaches it: the queue count of the main screen opens the march queue.</summary>
public class MarchQueueTests
{
    private const string Row = "UIRoot/Default/BattleQueueView/Top/Scroll View/BattleQueueItem/";
    // One monster attack left today, a march speed-up item (the J118 test's lord too).
    private const string Hunter = "hunter000001";

    /// <summary>The queue's row whose name holds the text (another test's march may be listed first).</summary>
    internal static string RowOf(string text)
    {
        for (int n = 1; Scene.Find(Row.TrimEnd('/') + "#" + n) != null; n++)
        {
            string row = Row.TrimEnd('/') + "#" + n + "/";
            if ((GameSession.Label(row + "Lab_Name") ?? "").Contains(text)) return row;
        }
        return Row;
    }

    private static float Bar(string row) => Scene.Find(row + "Lab_time/Slider_Bar").GetComponent<UISlider>().value;

    /// <summary>
    /// J117: the hunter's 100 warriors set off to the gold mine; the main screen counts the marches out of
    /// the queues (2507); the queue lists the march, on the own server (S1); Speed up with his march speed-up
    /// item leaves a third of its time; its details show the hunter of S1 and the 100 warriors; Recall (for
    /// returnPrice, 100 diamonds) turns it home on the server, and the open queue shows it returning, then, once
    /// it is home, no more; back on the main screen, the count is the server's.
    /// </summary>
    [Fact]
    public void AMarchIsListedAndRecalled()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs(Hunter);
        try
        {
            Gather(302, 398);
            Assert.True(GameSession.AtHome(), Scene.Screen());
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue") == Marches().Count + "/4"), Scene.Screen());

            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            Assert.True(GameSession.Frames(() => Scene.Find(Row + "Lab_Name") != null));
            string mine = RowOf("X:302 Y:398");
            Assert.Equal("Gather(S1 X:302 Y:398)", GameSession.Label(mine + "Lab_Name"));
            Assert.Equal("Soldiers:100", GameSession.Label(mine + "Lab_Armynum"));
            // The row's name (a march on the own server) closes the queue onto the main screen, not another server's view.
            GameSession.Click(mine + "Lab_Name");
            Assert.True(GameSession.AtHome() && !UIManager.Instance.IsShowView("CrossServerView"), Scene.Screen());
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            Assert.True(GameSession.Frames(() => Scene.Find(Row + "Lab_Name") != null));
            mine = RowOf("X:302 Y:398");
            // The march's bar fills from its start to its end (startTime, endTime), just set off.
            Assert.True(Bar(mine) < 1, Scene.Screen());

            int[] ends = Ends();
            GameSession.Click(mine + "Lab_time/Spr_AddSpeed");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleAccView")));
            Assert.Equal("Use a march speed-up item?", GameSession.Label("UIRoot/Pupop/BattleAccView/Center/AccMsg"));
            GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccItemBtn");
            Assert.True(GameSession.Frames(() => !DatabaseManager.ItemDatabase.HasItem(1034506)));
            Assert.Equal(0, (int?)GameSession.Server.StateOf(Hunter)["items"].AsArray().FirstOrDefault(i => (int)i["item_id"] == 1034506)?["item_num"] ?? 0);
            int now = (int)System.DateTimeOffset.Now.ToUnixTimeSeconds();
            int[] after = Ends();
            Assert.Contains(Enumerable.Range(0, after.Length), i => after[i] < ends[i] && System.Math.Abs(after[i] - now - (ends[i] - now) / 3) <= 2);
            if (UIManager.Instance.IsShowView("BattleAccView")) GameSession.Click("UIRoot/Pupop/BattleAccView/Center/Mask");

            mine = RowOf("X:302 Y:398");
            Assert.True(Bar(mine) < 1, Scene.Screen());
            GameSession.Click(mine + "Btn_detil");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleDetailsView")));
            Assert.Equal("(S1)Lord Hunter", GameSession.Label("UIRoot/Pupop/BattleDetailsView/Center/UIScrollView/UITable/BattleDetailsItem(Clone)/Name/Lab_Name"));
            Assert.Equal("100", GameSession.Label("UIRoot/Pupop/BattleDetailsView/Center/UIScrollView/UITable/BattleDetailsItem(Clone)/Armys/FiveArmyDetailItem(Clone)/ArmyItem1/BgNum/Lbl_Num"));
            GameSession.Click("UIRoot/Pupop/BattleDetailsView/Center/Mask");

            int returning = RowsOf("Return(S1 X:302 Y:398)");
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            GameSession.Click(RowOf("X:302 Y:398") + "Spr_Call");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleRecallView")));
            GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
            Assert.True(GameSession.Frames(() => Marches().Any(m => (int)m["eventType"] == (int)BattleEvent.Resource_Back)));
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 100));
            Assert.Equal(diamonds - 100, (long)GameSession.Server.StateOf(Hunter)["resources"]["5"]);
            if (UIManager.Instance.IsShowView("BattleRecallView")) GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/Mask");
            // The queue stays open: its list is redrawn as the march turns home and as it arrives.
            Assert.True(GameSession.Frames(() => RowsOf("Return(S1 X:302 Y:398)") == returning + 1), Scene.Screen());
            Assert.True(GameSession.Frames(() => RowsOf("Return(S1 X:302 Y:398)") == returning, 60), Scene.Screen());
            Assert.True(UIManager.Instance.IsShowView("BattleQueueView"));
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
            // The count told while the queue hid the main screen (2507) shows there on the way back.
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue") == Marches().Count + "/4", 2), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>J117: a new lord's queue holds no march and offers Go to the map, which opens the world map at his castle.</summary>
    [Fact]
    public void AnEmptyQueueGoesToTheMap()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("marcher00001");
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/BattleQueueView/Bottom/Btn_GoToMap") != null), Scene.Screen());
            GameSession.Click("UIRoot/Default/BattleQueueView/Bottom/Btn_GoToMap");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == GameState.Map), Scene.Screen());
            Assert.Equal(DatabaseManager.PlayerDatabase.Player.posX, DatabaseManager.MapDatabase.mapPosX);
            WayHome.Go();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>How many of the queue's rows are named so.</summary>
    private static int RowsOf(string name)
    {
        int rows = 0;
        for (int n = 1; Scene.Find(Row.TrimEnd('/') + "#" + n) != null; n++)
        {
            if (GameSession.Label(Row.TrimEnd('/') + "#" + n + "/Lab_Name") == name) rows++;
        }
        return rows;
    }

    /// <summary>When each of the hunter's marches ends (unix seconds).</summary>
    private static int[] Ends()
    {
        return Marches().Select(m => (int)m["begin"] + (int)m["need"]).ToArray();
    }

    /// <summary>The hunter's marches on the server (in a copy of his state).</summary>
    private static JsonArray Marches()
    {
        return GameSession.Server.StateOf(Hunter)["marches"].AsArray();
    }

    /// <summary>
    /// 100 warriors sent from the city to gather at the tile x, y (the queue freed first): the tile's
    /// Collect on the map, then back in the city by the map button.
    /// </summary>
    internal static void Gather(int x, int y)
    {
        FreeQueue();
        WorldMapTests.EnterMap();
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Collect");
        Dispatch(100);
        WorldMapTests.LeaveMap();
    }

    /// <summary>The march screen (BattleView) sends the warriors given (one of them by +, the slider following) and no archers; it closes.</summary>
    internal static void Dispatch(int warriors)
    {
        const string warrior = "UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army201/";
        GameSession.Type(warrior + "Num", (warriors - 1).ToString());
        GameSession.Click(warrior + "Progress/Plus");
        Assert.Equal(warriors.ToString(), Scene.Find(warrior + "Num").GetComponent<UIInput>().value);
        Assert.Equal((float)warriors / int.Parse(GameSession.Label(warrior + "Have")), Scene.Find(warrior + "Progress").GetComponent<UISlider>().value, 3);
        GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
        GameSession.Click("UIRoot/Default/BattleView/Bottom/BattleBtn");
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("BattleView")));
    }

    /// <summary>
    /// The account's one march queue freed as a player frees it (a test may have left a march out):
    /// from the queue, a march going out is recalled, one coming home sped up, until none is left.
    /// </summary>
    internal static void FreeQueue()
    {
        if (DatabaseManager.BattleDatabase.IsBattle()) return;
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
        for (int i = 0; i < 8 && !GameSession.Frames(() => DatabaseManager.BattleDatabase.IsBattle(), 3); i++)
        {
            GameObject row = Scene.Find(Row.TrimEnd('/'));
            if (row == null) continue;
            if (row.transform.Find("Spr_Call").gameObject.activeSelf)
            {
                GameSession.Click(Row + "Spr_Call");
                GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
            }
            else
            {
                GameSession.Click(Row + "Lab_time/Spr_AddSpeed");
                GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
            }
            foreach (string popup in new[] { "BattleRecallView", "BattleAccView" })
            {
                if (UIManager.Instance.IsShowView(popup)) GameSession.Click("UIRoot/Pupop/" + popup + "/Center/Mask");
            }
        }
        WayHome.CloseScreens();
        GameSession.AtHome();
    }
}

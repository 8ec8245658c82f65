using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>J117 as the player reaches it: the queue count of the main screen opens the march queue.</summary>
public class MarchQueueTests
{
    private const string Row = "UIRoot/Default/BattleQueueView/Top/Scroll View/BattleQueueItem/";

    /// <summary>
    /// J117: 100 warriors set off to the gold mine; the queue lists the march; Speed up (100 diamonds)
    /// leaves a third of its time; Recall (for diamonds) turns it home on the server.
    /// </summary>
    [Fact]
    public void AMarchIsListedAndRecalled()
    {
        WorldMapTests.EnterMap();
        try
        {
            GameSession.TapTile(302, 398);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Collect");
            GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click("UIRoot/Default/BattleView/Bottom/BattleBtn");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("BattleView")));
        }
        finally
        {
            WorldMapTests.LeaveMap("BattleView", "MapOperateView", "AlertView");
        }
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            Assert.True(GameSession.Frames(() => Scene.Find(Row + "Lab_Name") != null));
            Assert.Contains("X:302 Y:398", GameSession.Label(Row + "Lab_Name"));

            JsonNode march = GameSession.Server.State["marches"].AsArray().Last();
            int left = (int)march["begin"] + (int)march["need"] - DatabaseManager.SysTime;
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            GameSession.Click(Row + "Lab_time/Spr_AddSpeed");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleAccView")));
            GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 100));
            march = GameSession.Server.State["marches"].AsArray().Single(m => (string)m["gfbID"] == (string)march["gfbID"]);
            Assert.InRange((int)march["begin"] + (int)march["need"] - DatabaseManager.SysTime, left / 3 - 2, left / 3 + 2);
            GameSession.Click("UIRoot/Pupop/BattleAccView/Center/Mask");

            GameSession.Click(Row + "Spr_Call");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleRecallView")));
            GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
            Assert.True(GameSession.Frames(() => GameSession.Server.State["marches"].AsArray().Any(m => (int)m["eventType"] == (int)BattleEvent.Resource_Back)));
        }
        finally
        {
            GameSession.BackHome("DialogView", "AlertView", "BattleAccView", "BattleRecallView", "BattleQueueView");
        }
    }
}

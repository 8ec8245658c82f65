using System.Text.Json.Nodes;
using Xunit;

/// <summary>J122: the transfer door, set up on another server's map while the PVP event is open (with the
/// other cross-server tests, whose way to server 2's map it takes).</summary>
public partial class CrossServerTests
{
    /// <summary>
    /// On server 2's map an empty tile offers "Transfer door"; without a door item it costs
    /// CrossServiceDoorCost diamonds; OK sets the door up there (8940), the map names it the player's door
    /// (2565) and the own server tells the door: the map tools' transfer button is no longer grey. Through it Sir
    /// Blade's castle can be scouted: the scout's row in the march queue names server 2 (S2).
    /// </summary>
    [Fact]
    public void ATransferDoorIsSetUpOnAnotherServersMap()
    {
        ToServer2("wayfarer0001");
        try
        {
            long before = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            GameSession.TapTile(152, 160);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_TransferDoor");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SpeedUpTipView")));
            string ask = GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Lab_Info");
            GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label") == "Transfer door set up."));
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.IsHasTransterDoor));
            UISprite transfer = Scene.Find(Cross + "BottomLeft/Btn_CrossPVP/Btn_Transfer").GetComponent<UISprite>();
            Assert.True(GameSession.Frames(() => transfer.atlas.name == "NMain4"), transfer.atlas.name);
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Scene/MapDoorName(Clone)/Label") == "My Transfer Door"), Scene.Screen());
            // Through the door a scout goes out on server 2's map to Sir Blade; the march queue names it S2 and Recall turns it home.
            GameSession.TapTile(150, 160);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Investigation");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SpyView")), Scene.Screen());
            GameSession.Click("UIRoot/Pupop/SpyView/Center/Btn_Spy");
            GameSession.Click(Cross + "Top/Queue/bg");
            Assert.True(GameSession.Frames(() => GameSession.Label(MarchQueueTests.RowOf("Scout") + "Lab_Name") == "Scout(S2 X:150 Y:160)"), Scene.Screen());
            GameSession.Click(MarchQueueTests.RowOf("Scout") + "Spr_Call");
            GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
            Assert.True(GameSession.Frames(() => GameSession.Server.StateOf("wayfarer0001")["marches"][0]["eventType"].GetValue<int>() == (int)BattleEvent.Spy_Player_Back));
            WayHome.CloseScreens();
            JsonObject lord = GameSession.Server.StateOf("wayfarer0001");

            Assert.Equal("Spend 100 diamonds to set up a transfer door here?", ask);
            Assert.Equal(before - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.Equal(152, (int)lord["cross_door"]["x"]);
            Assert.Equal(160, DatabaseManager.PlayerDatabase.Player.crossDoor.y);
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

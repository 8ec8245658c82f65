using Xunit;

/// <summary>The blacksmith (J052), the player's way.</summary>
public class BlacksmithTests
{
    private const string Smith = "UIRoot/Default/BlacksmithView/";

    /// <summary>
    /// J052: the blacksmith lists its three chests with their prices (SmithyConfig); a chest shows what
    /// it holds (UIBuyBoxView), and buying it (6007) takes its diamonds and opens it (UIBoxView): the
    /// forging value it gave and the equipment drawn, which "Claim" takes into the storage.
    /// </summary>
    [Fact]
    public void AChestBoughtGivesForgingValueAndEquipment()
    {
        EventSteps.InCity();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BlacksmithView")));
            string chest = GameSession.Label(Smith + "Bottom/Spr_Bottom/Container/BOX1/Label") + " " + GameSession.Label(Smith + "Bottom/Spr_Bottom/Container/BOX1/Btn_Buy1/Lab_Buy");
            long diamonds = (long)GameSession.Server.State["resources"]["5"];
            int owned = GameSession.Server.State["old_equipment"].AsArray().Count;
            GameSession.Click(Smith + "Bottom/Spr_Bottom/Container/BOX1");
            Assert.True(UIManager.Instance.IsShowView("UIBuyBoxView"));
            string holds = GameSession.Label("UIRoot/Secondary/UIBuyBoxView/Center/Bg/Sprite/Sprite1/Lab_Count") + " " + GameSession.Label("UIRoot/Secondary/UIBuyBoxView/Center/Bg/Sprite/Sprite2/Lab_Count");
            GameSession.Click("UIRoot/Secondary/UIBuyBoxView/Center/Btn_Buy");
            const string drawn = "UIRoot/Secondary/UIBoxView/Top/TweenScale/Scroll View/Grid/SmithyEquipItem(Clone)";
            Assert.True(GameSession.Frames(() => Scene.Find(drawn) != null));
            string forging = GameSession.Label("UIRoot/Secondary/UIBoxView/Top/Spr_TopBg/Label");
            string value = GameSession.Label(Smith + "Top/Spr_bg/Lab_value");
            GameSession.Click("UIRoot/Secondary/UIBoxView/Bottom/Btn_Receive");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("UIBoxView")));
            GameSession.Click(Smith + "Top/Btn_Back");

            Assert.Equal("Iron chest 200", chest);
            Assert.Equal("15-319 ×1", holds);
            Assert.Equal(diamonds - 200, (long)GameSession.Server.State["resources"]["5"]);
            Assert.Equal(diamonds - 200, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.InRange(int.Parse(forging), 15, 319);
            Assert.Equal(forging, value);
            Assert.Equal(owned + 1, GameSession.Server.State["old_equipment"].AsArray().Count);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView")));
        }
        finally
        {
            GameSession.BackHome("UIBoxView", "UIBuyBoxView", "BlacksmithView");
        }
    }
}

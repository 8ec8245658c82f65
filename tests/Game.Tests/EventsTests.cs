using UnityEngine;
using Xunit;

/// <summary>
/// The wishing well, the lucky games and the bounties (J066, J074-J076), reached at their buildings.
/// </summary>
public class EventsTests
{
    private const string Wish = "UIRoot/Default/WishPoolView/";

    /// <summary>The wishing well's plot (a Fea plot of the home city in the state).</summary>
    private const int Well = 9211;

    /// <summary>
    /// J076: the well's menu opens the wishing well (6008) with today's free wish; a free gold wish
    /// (6009) pays the well's gold and shows it; the next gold wish costs 2 diamonds once confirmed;
    /// the stone and steel wishes are locked below the well levels that give them.
    /// </summary>
    [Fact]
    public void WishingWellPaysItsResourceFreeThenForDiamonds()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(Well);
        GameSession.ClickMenuOption("Make a Wish");
        Assert.True(GameSession.Frames(() => GameSession.Label(Wish + "Bottom/level_bg/Lbl_FreeTimes") != null), Scene.Screen());
        string free = GameSession.Label(Wish + "Bottom/level_bg/Lbl_FreeTimes");
        string name = GameSession.Label(Wish + "Top/title_name_bg/Lbl_BuildingName");
        string stone = GameSession.Label(Wish + "Bottom/Btn_WishStone/Lbl_LockTip");
        string steel = GameSession.Label(Wish + "Bottom/Btn_WishSteel/Lbl_LockTip");
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        long storedGold = (long)GameSession.Server.State["resources"]["1"];
        long storedDiamonds = (long)GameSession.Server.State["resources"]["5"];

        GameSession.Click(Wish + "Bottom/Btn_WishGold");
        Assert.True(GameSession.Frames(() => GameSession.Label(Wish + "Bottom/level_bg/Lbl_FreeTimes") == "Free wishes left: 0"));
        string reward = GameSession.Label(Wish + "Center/WishRewardTip/Lbl_RewardTip");
        long afterFree = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        string price = GameSession.Label(Wish + "Bottom/Btn_WishGold/PriceGroup/Lbl_Price");
        GameSession.Click(Wish + "Bottom/Btn_WishStone");
        GameSession.Click(Wish + "Bottom/Btn_WishGold");
        string ask = GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Lab_Info");
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 2));
        long afterPaid = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        string nextPrice = GameSession.Label(Wish + "Bottom/Btn_WishGold/PriceGroup/Lbl_Price");
        GameSession.Click("UIRoot/Secondary/ResourceTitleView/Top/Back_Button");

        Assert.Equal("Free wishes left: 1", free);
        Assert.Equal("Wishing Well Lv.1", name);
        Assert.Equal("Unlocks at well level 2", stone);
        Assert.Equal("Unlocks at well level 3", steel);
        Assert.Equal("Gold +1,000", reward);
        Assert.Equal(gold + 1000, afterFree);
        Assert.Equal("2", price);
        Assert.Equal("Spend diamonds to make another wish?", ask);
        Assert.Equal(afterFree + 1000, afterPaid);
        Assert.Equal("4", nextPrice);
        Assert.Equal(storedDiamonds - 2, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal(storedGold + 2000, (long)GameSession.Server.State["resources"]["1"]);
        Assert.False(UIManager.Instance.IsShowView("WishPoolView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

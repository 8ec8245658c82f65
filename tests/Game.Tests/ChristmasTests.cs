using UnityEngine;
using Xunit;

/// <summary>The Christmas event's exchange (J073), the player's way.</summary>
public class ChristmasTests
{
    private const string View = "UIRoot/Secondary/ChristmasView/Center/";
    private const int Ribbon = 1039901;
    private const int Cake = 1039902;

    /// <summary>
    /// J073: a Christmas ribbon in the bag (usage 4) opens the Lua ChristmasView with the ribbons held
    /// and the cakes they give; the exchange uses them all (1301) and the cakes land in the bag.
    /// </summary>
    [Fact]
    public void RibbonsAreExchangedForCakes()
    {
        GameSession.LoggedIn();
        BagAndShopTests.OpenBag();
        int ribbons = BagAndShopTests.ServerCount(Ribbon);
        int cakes = BagAndShopTests.ServerCount(Cake);
        BagAndShopTests.ClickBagTile(Ribbon);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ChristmasView")));
        string title = GameSession.Label(View + "Title/Label");
        string name = GameSession.Label(View + "Lab_Name");
        string tip = GameSession.Label(View + "Lab_Tip");
        GameSession.Click(View + "Btn_Convert");
        Assert.True(GameSession.Frames(() => BagAndShopTests.ServerCount(Cake) == cakes + ribbons));
        Assert.True(GameSession.Frames(() => GameSession.Label(View + "Lab_Name") == "Christmas ribbon ×0"));
        GameSession.Click(View + "Btn_Close");
        bool closed = !UIManager.Instance.IsShowView("ChristmasView");
        GameSession.Click(BagAndShopTests.Bag + "Top/Btn_Back");

        Assert.Equal("Christmas", title);
        Assert.Equal("Christmas ribbon ×" + ribbons, name);
        Assert.Equal(ribbons + " ribbons -> " + ribbons + " snow-deer cakes", tip);
        Assert.Equal(0, BagAndShopTests.ServerCount(Ribbon));
        Assert.Equal(cakes + ribbons, DatabaseManager.ItemDatabase.GetItem(Cake).Number);
        Assert.True(closed);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

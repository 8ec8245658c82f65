/*
 * Drives the logged-in game through its UI to check two gold flows against both the client's
 * databases and the server's recorded state. The first test buys the arsenal's missing bolts and
 * then checks that the menu reports them full. The second opens the quick shop from the top bar's
 * gold and spends diamonds on gold. Each test reads balances before acting, waits with
 * GameSession.Frames until the UI or data changes, and ends back in the home city.
 */
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J045 (refill the arrow towers' bolts in the arsenal) and J032 (the quick shop of the top bar).</summary>
public class ArsenalAndShopTests
{
    private const int ArsenalArea = 9209;

    [Fact]
    public void ArsenalRefillsTheMissingBoltsForGold()
    {
        GameSession.LoggedIn();
        GuardDatabase guard = DatabaseManager.GuardDatabase;
        // The full count is 500, the figure the server's bolt count must reach after the purchase
        // below.
        Assert.Equal(500, guard.ArrowLimit);
        // lackArrow is read before buying; the shown price and the gold taken are both 10 times
        // it, e.g. 120 missing bolts cost 1,200 gold.
        int lack = guard.lackArrow;
        Assert.True(lack > 0);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.SelectBuilding(ArsenalArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_AddArrow"));
        // The tip asks for the gold of the missing bolts (ArmyConfig 206: 10 gold a bolt).
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SpeedUpTipView")), Scene.Screen());
        // SetDiamondNum formats the number the way the label shows it, so this compares display
        // text, not a parsed value.
        Assert.Equal(MathUtil.SetDiamondNum(10 * lack), GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy/num"));
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
        // The purchase lands asynchronously; Frames steps the game until isFullArrow turns true,
        // and the screen dump is the failure message.
        Assert.True(GameSession.Frames(() => guard.isFullArrow), Scene.Screen());
        Assert.Equal(gold - 10 * lack, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Equal(500, (int)GameSession.Server.State["bolts"]["current"]);

        // Full: the menu now shows that the bolts are full.
        CitySteps.TipsFade();
        GameSession.SelectBuilding(ArsenalArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        // With the bolts full, the option's text becomes the ArrowFull entry, so selecting it by
        // that text proves the menu switched.
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_ArrowFull"));
        CitySteps.TipsFade();
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void TheTopBarsGoldOpensTheQuickShopWhereDiamondsBuyGold()
    {
        GameSession.LoggedIn();
        // Both balances are read first: the purchase must add exactly 1,000 gold and take exactly
        // 10 diamonds.
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click("UIRoot/Default/MainUIView/Top/Resources/Gold");
        string shop = "UIRoot/Pupop/FastShopView/Center/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FastShopView")), Scene.Screen());
        Assert.Equal("Get more gold", GameSession.Label(shop + "Lab_Title"));
        // Nothing is needed from the top bar: only the gold held is told.
        Assert.Equal("You have " + MathUtil.SetDiamondNum(gold), GameSession.Label(shop + "Lab_Need"));
        // Row 1110001's name and price labels must read 1,000 Gold for 10.
        Assert.Equal("1,000 Gold", GameSession.Label(shop + "Scroll View/Grid/1110001/Lab_Name"));
        Assert.Equal("10", GameSession.Label(shop + "Scroll View/Grid/1110001/Btn_Buy/Lab_Price"));
        GameSession.Click(shop + "Scroll View/Grid/1110001/Btn_Buy");
        // The diamond checks below run only after gold has changed, so they read the applied
        // answer.
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 1000), Scene.Screen());
        Assert.Equal(diamonds - 10, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        // The server's state under resources key 5 must match the client's new diamond count.
        Assert.Equal(diamonds - 10, (long)GameSession.Server.State["resources"]["5"]);
        GameSession.Click(shop + "Btn_Close");
        // Checked at once, without Frames, so the close must take effect within the click.
        Assert.False(UIManager.Instance.IsShowView("FastShopView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using UnityEngine;
using Xunit;

/// <summary>
/// The diamond shop, the month card and the VIP screen (J059-J061), reached from the home city's top bar.
/// </summary>
public class RechargeTests
{
    private const string Shop = "UIRoot/Default/RechargeView/";
    private const string Card = "UIRoot/Pupop/RewardDetailsView/Center/";

    private static void OpenShop()
    {
        EventSteps.InCity();
        GameSession.Click("UIRoot/Default/MainUIView/Top/Btn_Diamond");
        Assert.True(GameSession.Frames(() => GameSession.Label(Shop + "Center/Card1/Lab_Days") != null), Scene.Screen());
    }

    /// <summary>
    /// J059: buying a month card from the diamond shop goes to the platform store, which answers unpaid
    /// here: without a store the player is told so; with one the purchase starts and is never paid.
    /// Either way no diamond is granted.
    /// </summary>
    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        OpenShop();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        long stored = (long)GameSession.Server.State["resources"]["5"];
        string shown = GameSession.Label(Shop + "Top/Lab_Diamond");

        GameSession.Click(Shop + "Center/Card1/Btn_Buy");
        string tip = GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label");
        PlatformSDKManager.isGooglePlaySetupSuccess = true;
        try
        {
            GameSession.Click(Shop + "Center/Card1/Btn_Buy");
        }
        finally
        {
            PlatformSDKManager.isGooglePlaySetupSuccess = false;
        }
        GameSession.Frames(() => false, 0.5);
        GameSession.Click(Shop + "Top/Btn_Back");

        Assert.Equal(DatabaseManager.RechargeDatabase.GetCurrency(), shown);
        Assert.Equal(LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED"), tip);
        Assert.Equal(diamonds, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(stored, (long)GameSession.Server.State["resources"]["5"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J061: the month card's details show its daily diamonds and the days the server holds; today's
    /// reward is claimed once (7502): the diamonds land, the card shows it taken, and a second tap asks
    /// for nothing.
    /// </summary>
    [Fact]
    public void MonthCardRewardIsClaimedOnceADay()
    {
        OpenShop();
        string days = GameSession.Label(Shop + "Center/Card1/Lab_Days");
        GameSession.Click(Shop + "Center/Card1/Btn_Details");
        Assert.True(GameSession.Frames(() => GameSession.Label(Card + "Lab_Daily") != null));
        string daily = GameSession.Label(Card + "Lab_Daily");
        string claim = GameSession.Label(Card + "Btn_Claim/Label");
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);

        GameSession.Click(Card + "Btn_Claim");
        Assert.True(GameSession.Frames(() => GameSession.Label(Card + "Btn_Claim/Label") == "Claimed today"));
        long after = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click(Card + "Btn_Claim");
        GameSession.Frames(() => false, 0.5);
        GameSession.Click(Card + "Btn_Close");
        GameSession.Click(Shop + "Top/Btn_Back");

        Assert.Equal("Days left: 12", days);
        Assert.Equal("Daily: 100 diamonds", daily);
        Assert.Equal("Claim today's diamonds", claim);
        Assert.Equal(diamonds + 100, after);
        Assert.Equal(after, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(1, (int)GameSession.Server.State["monthcards"][0]["give"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>J060: the VIP button draws the level and points the server's VIP answer (7301) stored.</summary>
    [Fact]
    public void VipScreenShowsTheServersVipLevelAndPoints()
    {
        EventSteps.InCity();
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_VIP");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/VIPView") != null));
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/Default/VIPView/Top/BtnBack");

        int level = (int)GameSession.Server.State["vip"]["lv"];
        int points = (int)GameSession.Server.State["vip"]["exp"];
        Assert.Contains("VIPView/Top/VipStatus/Lbl_LevelTip \"VIP " + level + "\"", screen);
        Assert.Contains("VIPView/Top/ProgressBar_Level/Lbl_Progress \"" + points + "/"
            + DatabaseManager.VIPDatabase.GetVipConfigById(level + 1).point + "\"", screen);
        Assert.Contains("VIPView/Top/LevelTipGroup/NextLevel/Lbl_NextLevel \"VIP" + (level + 1) + "\"", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

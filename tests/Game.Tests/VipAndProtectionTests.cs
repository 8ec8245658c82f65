using UnityEngine;
using Xunit;

/// <summary>
/// VIP items (J060) and the castle's protection (J063) bought with diamonds, each on a lord of its own (the
/// VIP or the protection would change the other tests' lord).
/// </summary>
public class VipAndProtectionTests
{
    private const string Vip = "UIRoot/Default/VIPView/";
    private const string Shop = "UIRoot/Default/VIPChargeView/";
    private const string Rows = Shop + "Center/Scroll View/Grid/";

    /// <summary>
    /// J060: 100 VIP points bought in the VIP shop (5001) are added on the server and pushed (7304):
    /// back on VIPView the points show them; a day of VIP bought (7303) makes VIP active on screen.
    /// </summary>
    [Fact]
    public void VipItemsBoughtRaiseThePointsAndActivateVip()
    {
        EventSteps.InCity();
        LordSteps.LogInAs("vipbuyer01");
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int points = (int)GameSession.Server.StateOf("vipbuyer01")["vip"]["exp"];
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_VIP");
        Assert.True(GameSession.Frames(() => Scene.Find(Vip + "Top/Lbl_ActiviationTip") != null), Scene.Screen());
        string before = GameSession.Label(Vip + "Top/Lbl_ActiviationTip");
        GameSession.Click(Vip + "Top/Btn_LevelUp");
        Assert.True(GameSession.Frames(() => Scene.Find(Rows + "1032102/Btn_Buy") != null), Scene.Screen());
        GameSession.Click(Rows + "1032102/Btn_Buy");
        Assert.True(GameSession.Frames(() => DatabaseManager.VIPDatabase.GetCurrentVipExp() == points + 100), Scene.Screen());
        GameSession.Click(Shop + "Top/Btn_Back");
        string progress = GameSession.Label(Vip + "Top/ProgressBar_Level/Lbl_Progress");
        GameSession.Click(Vip + "Bottom/Btn_ActivateVip");
        Assert.True(GameSession.Frames(() => Scene.Find(Rows + "1032202/Btn_Buy") != null), Scene.Screen());
        GameSession.Click(Rows + "1032202/Btn_Buy");
        Assert.True(GameSession.Frames(() => DatabaseManager.VIPDatabase.IsVipMember()), Scene.Screen());
        GameSession.Click(Shop + "Top/Btn_Back");
        string active = GameSession.Label(Vip + "Top/Lbl_ActiviationTip");
        string status = Scene.Find(Vip + "Top/VipStatus").GetComponent<UISprite>().spriteName;
        string left = GameSession.Label(Vip + "Bottom/Lbl_ActivateTip");
        long after = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click(Vip + "Top/BtnBack");
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal("Inactive", before);
        Assert.Equal((points + 100) + "/" + DatabaseManager.VIPDatabase.GetVipConfigById(3).point, progress);
        Assert.Equal("Activated", active);
        Assert.Equal("Home_Vipon", status);
        Assert.StartsWith("VIP time left: 23:", left);
        Assert.Equal(diamonds - 280, after);
        Assert.Equal(points + 100, (int)GameSession.Server.StateOf("vipbuyer01")["vip"]["exp"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Protect = "UIRoot/Pupop/ProtectTowerView/Center/";

    /// <summary>
    /// J063: the 8-hour protection bought on the own castle's Protection (5001, 50 diamonds) protects the
    /// castle at once, on screen and on the server, and still does when the Protection is opened again (4101).
    /// </summary>
    [Fact]
    public void BoughtProtectionProtectsTheCastle()
    {
        EventSteps.InCity();
        LordSteps.LogInAs("shieldbuyer1");
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        WorldMapTests.EnterMap();
        OpenProtection();
        string before = GameSession.Label(Protect + "Lab_State");
        GameSession.Click(Protect + "Scroll View/Grid/1032701/Btn_Buy");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.IsPortect()), Scene.Screen());
        string bought = GameSession.Label(Protect + "Lab_State");
        GameSession.Click(Protect + "Btn_Close");
        OpenProtection();
        string reopened = GameSession.Label(Protect + "Lab_State");
        long after = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int left = (int)GameSession.Server.StateOf("shieldbuyer1")["protect"]["attEnd"] - (int)System.DateTimeOffset.Now.ToUnixTimeSeconds();
        WayHome.Go();
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal(string.Empty, before);
        Assert.Matches("^Protected\\. Time left:(08:00:00|07:59:..)$", bought);
        Assert.Matches("^Protected\\. Time left:(08:00:00|07:..:..)$", reopened);
        Assert.InRange(left, 8 * 3600 - 60, 8 * 3600);
        Assert.Equal(diamonds - 50, after);
        Assert.False(DatabaseManager.PlayerDatabase.IsPortect());
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The own castle's tile on the map, then its Protection.</summary>
    private static void OpenProtection()
    {
        GameSession.TapTile(300, 400);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")), Scene.Screen());
        GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Defend");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ProtectTowerView")), Scene.Screen());
    }
}

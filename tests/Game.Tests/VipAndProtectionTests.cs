using UnityEngine;
using Xunit;

/// <summary>
/// VIP items (J060) bought with diamonds, on a lord of its own (the VIP would change the other tests' lord).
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
        BountyAndGiftTests.LogInAs("vipbuyer01");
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
        BountyAndGiftTests.LogInAs(GameSession.Account);

        Assert.Equal("Inactive", before);
        Assert.Equal((points + 100) + "/" + DatabaseManager.VIPDatabase.GetVipConfigById(3).point, progress);
        Assert.Equal("Activated", active);
        Assert.Equal("Home_Vipon", status);
        Assert.StartsWith("VIP time left: 23:", left);
        Assert.Equal(diamonds - 280, after);
        Assert.Equal(points + 100, (int)GameSession.Server.StateOf("vipbuyer01")["vip"]["exp"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

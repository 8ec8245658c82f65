using UnityEngine;
using Xunit;

/// <summary>
/// J016: another lord's profile. The lords the chat and the map show (Lady Ash of Ashen Vale, ASH)
/// are known to the profile's look-ups: her details (1121) name her alliance, and her profile's Alliance opens it.
/// </summary>
public class ProfileTests
{
    private const string Lord = "UIRoot/Default/OtherThaneDetailView/";
    private const string Info = "UIRoot/Default/PersonalInfoView/";

    [Fact]
    public void ALordsDetailsFromTheChatNameTheAllianceTheChatAndMapShow()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        Assert.True(GameSession.Frames(() => MapAndDragonTests.HeadOf("Lady Ash") != null), Scene.Screen());
        GameSession.Click(MapAndDragonTests.HeadOf("Lady Ash"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")
            && Scene.Find(Lord + "Top/Label_Name").GetComponent<UILabel>().enabled), Scene.Screen());
        string profile = GameSession.Label(Lord + "Top/Label_Name");
        GameSession.Click(Lord + "Bottom/Btn_Skill");
        bool details = GameSession.Frames(() => !string.IsNullOrEmpty(GameSession.Label(Info + "Center/Lbl_Name")));
        string screen = Scene.Screen();
        string alliance = GameSession.Label(Info + "Center/Lbl_Alliance");
        GameSession.Click(Info + "Top/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")), Scene.Screen());
        // Her alliance opens on its own screen; its Back leaves for the main screen, as the profile's does.
        GameSession.Click(Lord + "Bottom/Btn_Alliance");
        Assert.True(GameSession.Frames(() => (GameSession.Label("UIRoot/Default/OtherAllianceView/Center/Name") ?? "").Contains("Ashen Vale")), Scene.Screen());
        GameSession.Click("UIRoot/Default/OtherAllianceView/Top/Btn_Back");

        Assert.Equal("(ASH)Lady Ash", profile);
        Assert.True(details, screen);
        Assert.Contains(Info + "Center/Lbl_Name \"Lady Ash\"", screen);
        Assert.Contains("Ashen Vale", alliance);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

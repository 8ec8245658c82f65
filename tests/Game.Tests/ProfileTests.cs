using UnityEngine;
using Xunit;

/// <summary>
/// J016: another lord's profile. The lords the chat and the map show (Lady Ash of Ashen Vale, ASH)
/// are known to the profile's look-ups: her details (1121) name her alliance and her power's rank, and her profile's Alliance opens it;
/// a leader's invitation from a lord's profile is kept and his profile then tells it.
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
        string rank = GameSession.Label(Info + "Center/Lbl_Rank");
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
        // Her power (4000) is below the rank board's Top Lord (90000) and the accounts' 12500, so she is not first.
        Assert.True(int.Parse(rank) > 1, rank);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        // Lady Ash, who leads Ashen Vale, invites Grim from his profile (found by the friend search);
        // his profile asked again (2512) tells the invitation waiting.
        LordSteps.LogInAs("ladyash01");
        try
        {
            string[] seen = new string[2];
            for (int i = 0; i < 2; i++)
            {
                GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
                GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_Friend");
                GameSession.Click("UIRoot/Default/FriendView/Top/Btn_Seek");
                GameSession.Type("UIRoot/Default/SeekFriendView/Top/Btn_Seek", "Grim");
                GameSession.Click("UIRoot/Default/SeekFriendView/Top/Btn_SeekToServer");
                Assert.True(GameSession.Frames(() => GameSession.Label(Lord + "Top/Label_Name") == "Grim"), Scene.Screen());
                seen[i] = GameSession.Label(Lord + "Bottom/Btn_Alliance/Label");
                GameSession.Click(Lord + "Bottom/Btn_Alliance");
                GameSession.Click(Lord + "Top/Btn_Back");
                Assert.True(GameSession.AtHome(), Scene.Screen());
            }
            Assert.Equal(new[] { "Invite", "Waiting" }, seen);
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }
}

using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up branches (visitor login, agreement, reconnect), the account settings and the lord's profile.
/// </summary>
public class AccountAndLordTests
{
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Detail = "UIRoot/Default/ThaneDetailView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/";
    private const string Rename = "UIRoot/Pupop/ThaneChangeNameView/Center/Spr_Bg/";

    private static string Lang(string key)
    {
        return LanguageManager.Instance.GetLanguage(key);
    }

    /// <summary>The lord's head in MainUIView, then the settings button of the lord's details.</summary>
    private static void OpenSettings()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Setting");
        Assert.True(UIManager.Instance.IsShowView("AccountSettingsView"));
    }

    /// <summary>Back from the settings to the lord's details, back from there to the city.</summary>
    private static void CloseSettings()
    {
        GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    [Fact]
    public void AccountSettingsShowTheServerClockAndTheBindStatus()
    {
        OpenSettings();
        bool answered = GameSession.Frames(() => Scene.Screen().Contains(Settings + "Top/Lab_ServerTime \"UTC "));
        string screen = Scene.Screen();
        CloseSettings();

        Assert.True(answered, screen);
        Assert.Contains(Settings + "Top/ScrollView/Grid/Spr_bar5/LabelBindStatus \"" + Lang("ACCOUNT_IS_NOT_BIND") + "\"", screen);
        Assert.Contains(Settings + "Top/PlayerInfo/LabelName \"" + DatabaseManager.PlayerDatabase.Player.nickName + "\"", screen);
    }

    [Fact]
    public void RenameTheLordChecksTheNameThenStoresIt()
    {
        OpenSettings();
        string old = DatabaseManager.PlayerDatabase.Player.nickName;
        try
        {
            GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
            GameSession.Type(Rename + "Inp_Name", "Lord Renamed");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Rename + "Spr_Bool [sprite] ico_right")), Scene.Screen());
            GameSession.Click(Rename + "Btn_ChangeName");
            GameSession.Frames(() => !UIManager.Instance.IsShowView("ThaneChangeNameView"));

            Assert.Equal("Lord Renamed", (string)GameSession.Server.State["name"]);
            Assert.Equal("Lord Renamed", DatabaseManager.PlayerDatabase.Player.nickName);
            Assert.Contains(Settings + "Top/PlayerInfo/LabelName \"Lord Renamed\"", Scene.Screen());
        }
        finally
        {
            // Back to the old name the same way, so the other tests see the lord they expect.
            if (DatabaseManager.PlayerDatabase.Player.nickName != old)
            {
                GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
                GameSession.Type(Rename + "Inp_Name", old);
                GameSession.Frames(() => Scene.Screen().Contains(Rename + "Spr_Bool [sprite] ico_right"));
                GameSession.Click(Rename + "Btn_ChangeName");
                GameSession.Frames(() => (string)GameSession.Server.State["name"] == old);
            }
            UIManager.Instance.HideView("ThaneChangeNameView");
            CloseSettings();
        }
    }

    [Fact]
    public void ARenameShorterThanThreeLettersIsRefusedWithoutAsking()
    {
        OpenSettings();
        GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
        GameSession.Type(Rename + "Inp_Name", "ab");
        string screen = Scene.Screen();
        UIManager.Instance.HideView("ThaneChangeNameView");
        CloseSettings();

        Assert.Contains(Rename + "Lab_TipBottom \"" + Lang("ThaneMsg2") + "\"", screen);
        Assert.Contains(Rename + "Btn_ChangeName [sprite] Btn_gray", screen);
        Assert.Equal(DatabaseManager.PlayerDatabase.Player.nickName, (string)GameSession.Server.State["name"]);
    }

    [Fact]
    public void TheLordsHeadOpensTheLordsDetails()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        string screen = Scene.Screen();
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Detail + "Center/Lbl_Name \"" + (string)GameSession.Server.State["name"] + "\"", screen);
        Assert.Contains(Detail + "Center/Lbl_Level \"" + Lang("LEVEL") + (int)GameSession.Server.State["level"] + "\"", screen);
        Assert.Contains(Detail + "Center/Lbl_Pos \"X:300 Y:400\"", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    [Fact]
    public void AgreeingToTheUserAgreementClosesItAndIsStored()
    {
        GameSession.LoggedIn();
        // As a login answer with the agreement not yet accepted leaves it; the city opens the view.
        DatabaseManager.PlayerDatabase.SetAgreementTrue(0);
        DatabaseManager.PlayerDatabase.CheckOpenAgreementView();
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AgreementView")));
        Assert.Contains("UIRoot/TipAndWraning/AgreementView/Center/Button0/Label \"" + Lang("AGREE") + "\"", Scene.Screen());

        GameSession.Click("UIRoot/TipAndWraning/AgreementView/Center/Button0");
        bool closed = GameSession.Frames(() => !UIManager.Instance.IsShowView("AgreementView"));

        Assert.True(closed);
        Assert.True(DatabaseManager.PlayerDatabase.isAgreement);
        Assert.Equal(1, (int)GameSession.Server.State["agreement"]);
    }

    [Fact]
    public void AVisitorLogsInFromTheLoginViewIntoTheCity()
    {
        GameSession.LoggedIn();
        // Back to the login view the way a language change or "new game" takes the game there.
        GameMain.instance.connectLogic.ReLogin();
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/LoginView/Center/Frame/Btn_Visitors") != null));
        DatabaseManager.PlayerDatabase.Player.nickName = "";

        GameSession.Click("UIRoot/Default/LoginView/Center/Frame/Btn_Visitors");
        bool entered = GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), 30);
        string why = "state " + GameMain.instance.fsm.State + " conn " + Client.Instance.GetConnect() + " views " + UIManager.Instance.IsShowView("MainUIView") + UIManager.Instance.IsShowView("LoginView");
        GameSession.LoggedIn();

        Assert.True(entered, why);
        Assert.Equal((string)GameSession.Server.State["name"], DatabaseManager.PlayerDatabase.Player.nickName);
        Assert.Contains(Main + "TopLeft/Lbl_Name \"" + (string)GameSession.Server.State["name"] + "\"", Scene.Screen());
    }

    [Fact]
    public void ADroppedLinkReconnectsBehindTheWaitViewAndLogsInAgain()
    {
        GameSession.LoggedIn();
        DatabaseManager.PlayerDatabase.Player.nickName = "";
        bool waited = false;

        DropTheLink();
        bool back = GameSession.Frames(() =>
        {
            waited |= UIManager.Instance.IsShowView("WaitView");
            return waited && DatabaseManager.PlayerDatabase.Player.nickName == (string)GameSession.Server.State["name"];
        }, 30);

        Assert.True(waited);
        Assert.True(back);
        Assert.True(Client.Instance.GetConnect());
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("WaitView")));
        Assert.Equal(2, GameMain.instance.fsm.State);
    }

    /// <summary>The network drops: the game's socket to the server is shut down under it.</summary>
    private static void DropTheLink()
    {
        const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        object socket = typeof(Client).GetField("mainSocket", Private).GetValue(Client.Instance);
        var tcp = (System.Net.Sockets.TcpClient)typeof(UnitySocket).GetField("tcpClient", Private).GetValue(socket);
        tcp.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
    }
}

/*
 * Boots the game through GameSession.Start and checks the start state, the language, the absence
 * of exceptions and the login view. The second test also checks that a malformed account is
 * refused before logging in properly. After a successful login, the FSM state, the player's name
 * and the home city are checked.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void GameMainPicksTheLanguageAndLoadsToLoginView()
    {
        GameSession.Start();

        Assert.Equal(1, GameSession.FirstState);
        Assert.Equal(LanguageManager.EN, LanguageManager.Instance.language);
        Assert.Equal(0, GameSession.StartExceptions);
        Assert.True(UIManager.Instance.IsShowView("LoginView"));
    }

    [Fact]
    public void LoginRejectsAWrongAccountThenEntersTheHomeCity()
    {
        GameSession.Start();
        // A two-letter account must be refused with the AccountIll message, before any login.
        GameSession.Type("UIRoot/Default/LoginView/Center/Frame/Inp_Account", "ab");
        GameSession.Click("UIRoot/Default/LoginView/Center/Frame/Btn_Login");
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("AccountIll") + "\"", Scene.Screen());

        GameSession.LoggedIn();

        // Start leaves the FSM at 1; a completed login moves it to 2.
        Assert.Equal(2, GameMain.instance.fsm.State);
        Assert.Equal((string)GameSession.Server.State["name"], DatabaseManager.PlayerDatabase.Player.nickName);
        Assert.Contains("MainUIView/TopLeft/Lbl_Name \"Lord Tester\"", Scene.Screen());
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using System.Net.Http;
using Xunit;

/// <summary>
/// Steps the account and lord tests share: out to the login view by "New game" and in as another
/// account, a push by hand.
/// </summary>
internal static class LordSteps
{
    private const string Login = "UIRoot/Default/LoginView/Center/Frame/";
    private const string Dialog = "UIRoot/TipAndWraning/DialogView/Center/Button0";

    /// <summary>From the city to New Game's question: the lord's head, the settings, the account, New Game.</summary>
    internal static void AskNewGame()
    {
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/ScrollView/Grid/Spr_bar5/Btn_Account");
        GameSession.Click("UIRoot/Default/AccountDetailsSetting/Top/Spr_bar2/Btn_NewGame");
    }

    /// <summary>
    /// From the city to the login view the way a player starts over: New Game's question and its OK
    /// (from castle level 6 on, a second question asks again).
    /// </summary>
    internal static void ToLogin()
    {
        AskNewGame();
        GameSession.Click(Dialog);
        GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView") || Scene.Find(Login + "Btn_Login") != null);
        if (UIManager.Instance.IsShowView("DialogView"))
        {
            GameSession.Click(Dialog);
        }
        Assert.True(GameSession.Frames(() => Scene.Find(Login + "Btn_Login") != null), Scene.Screen());
    }

    /// <summary>
    /// Home from another server's map (its Map button) or the world map, out by the lord's settings
    /// ("New game"), in as the account: a new account first agrees to the user agreement, a day not
    /// signed in yet closes the sign-in popup.
    /// </summary>
    internal static void LogInAs(string account)
    {
        if (UIManager.Instance.IsShowView("CrossServerView")) GameSession.Click("UIRoot/Default/CrossServerView/BottomLeft/Btn_Map");
        WorldMapTests.LeaveMap();
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")), Scene.Screen());
        ToLogin();
        GameSession.Type(Login + "Inp_Account", account);
        GameSession.Click(Login + "Btn_Login");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
        if (EventSteps.GameSeconds(() => UIManager.Instance.IsShowView("AgreementView"), 1))
        {
            GameSession.Click("UIRoot/TipAndWraning/AgreementView/Center/Button0");
        }
        // A day not signed in yet opens the sign-in popup a second (of the game's clock) after the login.
        if (EventSteps.GameSeconds(() => UIManager.Instance.IsShowView("ContinueSignInView"), 3))
        {
            GameSession.Click("UIRoot/Secondary/ContinueSignInView/Center/Btn_Close");
        }
    }

    /// <summary>A push the server sends to one account, by its HTTP route (as the README's curl).</summary>
    internal static void Push(string account, string json)
    {
        using (HttpClient http = new HttpClient())
        {
            string body = "{\"account\":\"" + account + "\"," + json.TrimStart('{');
            http.PostAsync("http://127.0.0.1:" + GameSession.Server.HttpPort + "/push", new StringContent(body)).Result.EnsureSuccessStatusCode();
        }
    }
}

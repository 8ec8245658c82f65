using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The steps the account and lord tests share: a tip left to fade, a tap on the ground, a login as another account.</summary>
internal static class LordSteps
{
    private const string Login = "UIRoot/Default/LoginView/Center/Frame/";

    /// <summary>Waits for the tip on the screen to fade, as a player waits for it to go.</summary>
    internal static void TipFaded()
    {
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("TipView"), 10), Scene.Screen());
    }

    /// <summary>A finger on the city's ground where no building stands: an open ring menu closes.</summary>
    internal static void TapGround()
    {
        GameSession.Tap(new Vector3(660, 200, 0));
        GameSession.Frames(() => !UIManager.Instance.IsShowView("BuildingView"), 2);
    }

    /// <summary>From the city: the lord's head, the settings, the account, New Game and its OK, then the account's login.</summary>
    internal static void LogInAs(string account)
    {
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/ScrollView/Grid/Spr_bar5/Btn_Account");
        GameSession.Click("UIRoot/Default/AccountDetailsSetting/Top/Spr_bar2/Btn_NewGame");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => Scene.Find(Login + "Btn_Login") != null), Scene.Screen());
        GameSession.Type(Login + "Inp_Account", account);
        GameSession.Click(Login + "Btn_Login");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")), Scene.Screen());
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("ContinueSignInView"), 3))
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

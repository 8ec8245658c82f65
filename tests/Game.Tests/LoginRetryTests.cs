/*
 * Starts a login against a port with no server and waits for the Disconnect dialog. It then starts
 * a server on that port and presses the dialog's button, expecting a full login. The late server
 * works on a temp copy of the player file and is stopped in finally. The usual server's port is
 * then typed back and the session logged in again before any assertion runs.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// J002, J005: the login with the game server down: after its reconnects the game offers the
/// Reconnect tip; once a server runs at that address, the tip's button logs in.
/// </summary>
public class LoginRetryTests
{
    private const string Login = "UIRoot/Default/LoginView/Center/Frame/";
    private const string Dialog = "UIRoot/TipAndWraning/DialogView/Center/";

    [Fact]
    public void WithTheServerDownTheLoginOffersAReconnectThatLogsInOnceItRuns()
    {
        GameSession.LoggedIn();
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // Port 0 lets the OS choose a free port; stopping the probe leaves the port unbound, so
        // the login fails against it.
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // The folder name carries the process id, so separate test processes don't share the file.
        string state = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId, "retry.json");
        File.Copy(Path.Combine(Resources.RootPath, "../../stubs/GameServer/player.json"), state, true);
        StandInServer late = new StandInServer(state);
        bool offered, loggedIn;
        string tip;
        try
        {
            LordSteps.ToLogin();
            GameSession.Type(Login + "Inp_port", port.ToString());
            GameSession.Type(Login + "Inp_Account", GameSession.Account);
            GameSession.Click(Login + "Btn_Login");
            // Up to 30 s are allowed, since the dialog appears only after the game's reconnect
            // attempts.
            offered = GameSession.Frames(() => GameSession.Label(Dialog + "MsgLab") == LanguageManager.Instance.GetLanguage("Disconnect"), 30);
            tip = Scene.Screen();
            late.Start(0, port);
            GameSession.Click(Dialog + "Button0");
            // fsm state 2 together with the main view counts as logged in.
            loggedIn = GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), 30);
            // The sign-in and agreement views may or may not follow a login; each is closed only
            // if it shows within 3 s.
            if (GameSession.Frames(() => UIManager.Instance.IsShowView("ContinueSignInView"), 3))
            {
                GameSession.Click("UIRoot/Secondary/ContinueSignInView/Center/Btn_Close");
            }
            if (GameSession.Frames(() => Scene.Find("UIRoot/TipAndWraning/AgreementView/Center/Button0") != null, 3))
            {
                GameSession.Click("UIRoot/TipAndWraning/AgreementView/Center/Button0");
            }
            // Back to the test server: its port typed again at the login.
            LordSteps.ToLogin();
        }
        finally
        {
            late.Stop();
        }
        // The login field still holds the late server's port, so the usual server's port is typed
        // before logging in again.
        GameSession.Type(Login + "Inp_port", GameSession.Server.GamePort.ToString());
        GameSession.LoggedIn();

        Assert.True(offered, tip);
        Assert.Contains(Dialog + "Button0/Label \"" + LanguageManager.Instance.GetLanguage("Reconnect") + "\"", tip);
        Assert.True(loggedIn);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using System;
using System.IO;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// One game for the whole test run, started as the player starts it: the server stand-in on
/// 127.0.0.1, the first scene with GameMain, then the login at LoginView into the home city.
/// </summary>
internal static class GameSession
{
    internal const string Account = "tester000001";
    private static StandInServer server;
    private static GameMain game;

    /// <summary>GameMain's state after its first frame, and the exceptions the engine logged by LoginView.</summary>
    internal static int FirstState;
    internal static int StartExceptions;

    internal static StandInServer Server
    {
        get { Start(); return server; }
    }

    /// <summary>The scene and GameMain, up to LoginView.</summary>
    internal static GameMain Start()
    {
        if (game != null) return game;
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(folder);
        string state = Path.Combine(folder, "player.json");
        File.Copy(Path.Combine(Resources.RootPath, "../../stubs/GameServer/player.json"), state, true);
        server = new StandInServer(state);
        server.Start(0, 0);
        PlayerPrefs.FilePath = Path.Combine(folder, "playerprefs.json");
        PlayerPrefs.SetString("InNetWebIP", "127.0.0.1:" + server.HttpPort);
        PlayerPrefs.SetString("IP", "127.0.0.1");
        PlayerPrefs.SetInt("PROT", server.GamePort);
        game = Scene.Open();
        EngineLoop.Tick(0.02f);
        FirstState = game.fsm.State;
        Frames(() => Scene.Find("UIRoot/Default/LoginView/Center/Frame/Btn_Login") != null);
        StartExceptions = EngineLoop.Exceptions.Count;
        return game;
    }

    /// <summary>Logged in and in the home city.</summary>
    internal static GameMain LoggedIn()
    {
        Start();
        if (GameMain.instance.fsm.State == 1)
        {
            Type("UIRoot/Default/LoginView/Center/Frame/Inp_Account", Account);
            Click("UIRoot/Default/LoginView/Center/Frame/Btn_Login");
            Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"));
            // A day not signed in yet opens the sign-in popup a second after the login; the player closes it.
            if (Frames(() => UIManager.Instance.IsShowView("ContinueSignInView"), 3))
            {
                Click("UIRoot/Secondary/ContinueSignInView/Center/Btn_Close");
            }
        }
        return game;
    }

    /// <summary>
    /// Selects the building on a city plot the way the game's own jumps do (message 2006, as a quest
    /// or the assistant selects one): the camera moves to it and its ring menu opens.
    /// </summary>
    internal static void SelectBuilding(int areaId)
    {
        Message.instance.Send(2006, areaId, true);
        EngineLoop.Tick(0.02f);
    }

    /// <summary>Clicks the ring-menu button that shows the given text.</summary>
    internal static void ClickMenuOption(string text)
    {
        for (int i = 0; i < 8; i++)
        {
            string button = "UIRoot/Secondary/BuildingView/Menu/Btn" + i;
            GameObject label = Scene.Find(button + "/Label");
            if (label != null && label.GetComponent<UILabel>().text == text)
            {
                Click(button);
                return;
            }
        }
        Assert.Fail("no menu option " + text + " in\n" + Scene.Screen());
    }

    /// <summary>The text of the label at the path, or null when no active object is there.</summary>
    internal static string Label(string path)
    {
        GameObject go = Scene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    /// <summary>Back in the home city with MainUIView shown and the given views closed.</summary>
    internal static void BackHome(params string[] views)
    {
        foreach (string view in views)
        {
            if (UIManager.Instance.IsShowView(view)) UIManager.Instance.HideView(view);
        }
        UIManager.Instance.ShowView("MainUIView");
        EngineLoop.Tick(0.02f);
    }

    internal static void Click(string path)
    {
        double wait = 0;
        Scene.Run("click " + path, ref wait, 0);
        EngineLoop.Tick(0.02f);
    }

    internal static void Type(string path, string text)
    {
        double wait = 0;
        Scene.Run("input " + path + " " + text, ref wait, 0);
    }

    /// <summary>Runs frames until the condition holds, or for at most the given seconds.</summary>
    internal static bool Frames(Func<bool> done, double seconds = 15)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end) return false;
            EngineLoop.Tick(0.02f);
            Thread.Sleep(2);
        }
        return true;
    }
}

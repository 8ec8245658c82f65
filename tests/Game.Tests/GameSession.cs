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
        else if (GameMain.instance.fsm.State == 2 && !UIManager.Instance.IsShowView("MainUIView"))
        {
            // The session's reset before a test, never a step of one: an earlier test that failed half-way
            // left its screens open.
            UIManager.Instance.HideOtherView("MainUIView");
            UIManager.Instance.ShowView("MainUIView");
            EngineLoop.Tick(0.02f);
        }
        return game;
    }

    /// <summary>
    /// Selects the building on a city plot as a finger does: where the plot is off the screen, a
    /// drag brings it on; then a tap at its screen point (Camera.main.WorldToScreenPoint of the
    /// plot the building stands on): the camera moves to it and its ring menu opens. Where that
    /// first tap only collects what the building holds (harvest, trained soldiers), a second one.
    /// </summary>
    internal static void SelectBuilding(int areaId)
    {
        BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(areaId);
        bool collects = building != null && building.buildingID > 0
            && (building.IsHarvest || DatabaseManager.BuildingDatabase.trainingPaoList.Contains(building.buildingID));
        Tap(OnScreen(Plot(areaId).transform.position));
        if (collects && !Frames(() => UIManager.Instance.IsShowView("BuildingView"), 0.5))
        {
            Tap(OnScreen(Plot(areaId).transform.position));
        }
    }

    /// <summary>The city plot with the given area id (GridPosBuiltIn9101, GridPosRes9301...).</summary>
    internal static GridData Plot(int areaId)
    {
        foreach (GridData plot in UnityEngine.Object.FindObjectsOfType<GridData>())
        {
            if (plot.Num == areaId && plot.gameObject.activeInHierarchy) return plot;
        }
        throw new Xunit.Sdk.XunitException("no plot " + areaId);
    }

    /// <summary>
    /// The screen point of a place in the 3D scene, once the camera has settled; where it lies off
    /// the screen (or under the top and bottom bars), drags of the scene bring it towards the middle first.
    /// </summary>
    internal static Vector3 OnScreen(Vector3 world)
    {
        Vector3 point = Vector3.zero;
        for (int i = 0; i < 10; i++)
        {
            Settle();
            point = Camera.main.WorldToScreenPoint(world);
            Vector2 middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 off = new Vector2(point.x, point.y) - middle;
            if (point.z > 0 && Mathf.Abs(off.x) < Screen.width * 0.4f && Mathf.Abs(off.y) < Screen.height * 0.3f) break;
            Vector2 step = Vector2.ClampMagnitude(off, Screen.height * 0.25f);
            Drag(middle.x, middle.y, middle.x - step.x, middle.y - step.y);
        }
        return point;
    }

    /// <summary>
    /// Taps the world map's tile at map coordinates x, y (HexUtils.GridToWorld gives its place on
    /// the ground). Where the tile is off the screen, the map is dragged first, and the tiles that
    /// come into view with it (asked for as the finger lifts) are given a moment to arrive. Where a march
    /// stands on the tile's middle (the Army layer takes a tap first), the finger goes beside it, to
    /// another point of the same tile.
    /// </summary>
    internal static void TapTile(int x, int y)
    {
        float worldX, worldZ;
        HexUtils.GridToWorld(x, y, out worldX, out worldZ);
        Vector3 start = GameMain.instance.SceneCtl.Point;
        Vector3 point = OnScreen(new Vector3(worldX, 0f, worldZ));
        if (GameMain.instance.SceneCtl.Point != start)
        {
            Frames(() => DatabaseManager.MapDatabase.GetMapData(x, y, true) != null, 1);
            point = Camera.main.WorldToScreenPoint(new Vector3(worldX, 0f, worldZ));
        }
        for (int i = 0; i < 6 && Physics.Raycast(Camera.main.ScreenPointToRay(point), 100, LayerMask.GetMask("Army")); i++)
        {
            float angle = i * Mathf.PI / 3, besideX = worldX + 0.6f * HexUtils.GridRadius * Mathf.Cos(angle), besideZ = worldZ + 0.6f * HexUtils.GridRadius * Mathf.Sin(angle);
            point = Camera.main.WorldToScreenPoint(new Vector3(besideX, 0f, besideZ));
        }
        Tap(point);
    }

    /// <summary>A finger tap on the 3D scene at a screen point (the player's tap, once the spinner of a request is gone, as its mask
    /// takes a tap; underWait: at once), and the frame that reads its release.</summary>
    internal static void Tap(Vector3 screenPoint, bool underWait = false)
    {
        if (!underWait) Frames(() => !UIManager.Instance.IsShowView("WaitView"));
        Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", screenPoint.x, screenPoint.y));
        EngineLoop.Tick(0.02f);
    }

    /// <summary>Frames until the scene's camera stops moving (or two seconds pass).</summary>
    private static void Settle()
    {
        Vector3 last = Camera.main.transform.position + Vector3.one;
        Frames(() =>
        {
            Vector3 now = Camera.main.transform.position;
            bool still = (now - last).magnitude < 0.001f;
            last = now;
            return still;
        }, 2);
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

    /// <summary>Frames until the home city's main screen is shown, as a job's test checks once it has left
    /// its screens by their own Back, close and OK buttons.</summary>
    internal static bool AtHome(double seconds = 5)
    {
        return Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), seconds);
    }

    internal static void Click(string path)
    {
        double wait = 0;
        Scene.Run("click " + path, ref wait, 0);
        EngineLoop.Tick(0.02f);
    }

    /// <summary>
    /// Clicks an object found on the screen (a row among rows of one name) by the path a player types:
    /// each step Name#N, the N-th active object of that name under its parent.
    /// </summary>
    internal static void ClickObject(GameObject target)
    {
        string path = null;
        for (Transform node = target.transform; node != null; node = node.parent)
        {
            string step = node.name;
            if (node.parent != null)
            {
                int nth = 0;
                for (int i = 0; i < node.parent.childCount; i++)
                {
                    Transform sibling = node.parent.GetChild(i);
                    if (sibling.name == node.name && sibling.gameObject.activeSelf) nth++;
                    if (sibling == node) break;
                }
                step += "#" + nth;
            }
            path = path == null ? step : step + "/" + path;
        }
        Click(path);
    }

    /// <summary>A finger drag from (x1, y1) to (x2, y2) on the screen; on the UI object at path when given,
    /// else on the 3D scene (the player's drag command).</summary>
    internal static void Drag(float x1, float y1, float x2, float y2, string path = null)
    {
        Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {2} {3} {4}", x1, y1, x2, y2, path).Trim());
        EngineLoop.Tick(0.02f);
    }

    /// <summary>Runs one typed player command.</summary>
    internal static void Run(string command)
    {
        double wait = 0;
        Scene.Run(command, ref wait, 0);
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

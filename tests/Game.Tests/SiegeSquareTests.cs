using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Job J046: siege machines made in the siege square.</summary>
public class SiegeSquareTests
{
    private const int SiegeSquareArea = 9210;
    private const string View = "UIRoot/Default/SiegeSquareView/Center/";

    [Fact]
    public void TheSiegeSquareMakesBatteringRamsForGold()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.SelectBuilding(SiegeSquareArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Make"));
        Assert.True(GameSession.Frames(() => Scene.Find(View + "SiegeScroll/Grid/301001") != null), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        Assert.Equal("Battering Ram: 0 held", GameSession.Label(View + "SiegeScroll/Grid/301001/Lab_Name"));
        Assert.Equal("Idle", GameSession.Label(View + "Lab_Working"));

        // Thirty rams: 10 gold and 10 s each (ArmyConfig 301001); 300 s keep the job running on the client,
        // whose frame-time clock runs ahead of the server's.
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.Type(View + "SiegeScroll/Grid/301001/Num", "30");
        GameSession.Click(View + "SiegeScroll/Grid/301001/Btn_Do");
        Assert.True(GameSession.Frames(() => DatabaseManager.SiegeDataBase.MakeTime > DatabaseManager.SysTime), Scene.Screen());
        Assert.Equal(gold - 300, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.StartsWith("At work: ", GameSession.Label(View + "Lab_Working"));
        JsonNode job = GameSession.Server.State["siege_make"];
        Assert.Equal(300, (int)job["need"]);

        // One job at a time: a second is refused, in words.
        GameSession.Click(View + "SiegeScroll/Grid/302001/Btn_Do");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Work is already under way there.\"")), Scene.Screen());
        Assert.Equal(gold - 300, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Default/SiegeSquareView/Top/Btn_Back");
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J046: a running make job is cancelled from the square's menu (its gold comes back), and another is
    /// sped up by items, then finished at once for diamonds (the machines are held). 100 machines (1,000 s) keep the job running on
    /// the client, whose frame-time clock runs ahead of the server's.
    /// </summary>
    [Fact]
    public void AMakeJobIsCancelledForItsGoldAndAnotherFinishedForDiamonds()
    {
        GameSession.LoggedIn();
        JsonNode running = GameSession.Server.State["siege_make"];
        if (running != null) Menu("BuildSelect_Cancel", "UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => GameSession.Server.State["siege_make"] == null));
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        Make(100);
        Assert.Equal(gold - 1000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Menu("BuildSelect_Cancel", null);
        Assert.Equal("Stop making the siege machines? The resources spent come back.", GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab"));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => GameSession.Server.State["siege_make"] == null));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold));

        Make(100);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int held = Held(1030201);
        // The speed-up's items take their minutes off, and the popup shows the time left after them.
        int end = (int)GameSession.Server.State["siege_make"]["end"];
        Menu("BuildSelect_MakeOrStrenfThenAcc", "UIRoot/Pupop/ItemAccView/Center/Btn_Use");
        Assert.True(GameSession.Frames(() => (int)GameSession.Server.State["siege_make"]["end"] < end));
        long left = (int)GameSession.Server.State["siege_make"]["end"] - System.DateTimeOffset.Now.ToUnixTimeSeconds();
        Assert.True(GameSession.Frames(() => System.TimeSpan.Parse(GameSession.Label("UIRoot/Pupop/ItemAccView/Center/Slider_buildTime/Lab_ShowReTime")).TotalSeconds <= left + 1), Scene.Screen());
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_UseDiamond");
        Assert.True(GameSession.Frames(() => GameSession.Server.State["siege_make"] == null));
        Assert.Equal(held + 100, Held(1030201));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) < diamonds));
        // One machine (10 s) made to its end while the square is open: it says so, and its row holds the machine.
        Make(1, false);
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Siege weapons made.\"")), Scene.Screen());
        Assert.True(GameSession.Frames(() => GameSession.Label(View + "SiegeScroll/Grid/302001/Lab_Name") == "Catapult: " + (held + 101) + " held"), Scene.Screen());
        GameSession.Click("UIRoot/Default/SiegeSquareView/Top/Btn_Back");
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>num machines of kind 302 (10 gold and 10 s each) from the square's Make (left by its Back unless back is false).</summary>
    private static void Make(int num, bool back = true)
    {
        GameSession.SelectBuilding(SiegeSquareArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Make"));
        Assert.True(GameSession.Frames(() => Scene.Find(View + "SiegeScroll/Grid/302001") != null), Scene.Screen());
        GameSession.Type(View + "SiegeScroll/Grid/302001/Num", num.ToString());
        GameSession.Click(View + "SiegeScroll/Grid/302001/Btn_Do");
        Assert.True(GameSession.Frames(() => DatabaseManager.SiegeDataBase.MakeId == 302001), Scene.Screen());
        if (!back) return;
        GameSession.Click("UIRoot/Default/SiegeSquareView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The square's ring menu option, then the button of what it opens (none: the test reads it first).</summary>
    private static void Menu(string option, string then)
    {
        GameSession.SelectBuilding(SiegeSquareArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage(option));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView") || UIManager.Instance.IsShowView("ItemAccView")), Scene.Screen());
        if (then != null) GameSession.Click(then);
    }

    private static int Held(int type)
    {
        foreach (JsonNode a in GameSession.Server.State["apparatus"].AsArray())
            if ((int)a["type"] == type) return (int)a["num"];
        return 0;
    }
}

/*
 * Moves idle soldiers of kind 203 into the dragon camp's guards and checks that the client army,
 * the row label and the server's guard list stay in step. The test first types an amount over the
 * limit and expects a refusal with no change. It then saves 30 and turns auto-fill on, checking
 * the server flag. It ends by setting zero guards and auto-fill off, since later tests read the
 * same server state.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Job J038: the imperial guards of the dragon camp.</summary>
public class GuardsTests
{
    private const int DragonCampArea = 9213;
    private const string View = "UIRoot/Default/KonoeArmyView/";

    [Fact]
    public void GuardsAreTakenFromTheIdleSoldiersUpToTheLimit()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(DragonCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_KonoeArmy"));
        // The 203s are a guard kind; the legion takes at most 1,000.
        Assert.True(GameSession.Frames(() => Scene.Find(View + "Center/ArmyScroll/Grid/203") != null), Scene.Screen());
        Assert.Equal("Guards at most: 1,000", GameSession.Label(View + "Center/Lab_Limit"));
        // idle is the count before any change, and every later check is relative to it, e.g. with
        // 100 idle, saving 30 leaves 70.
        int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203);

        // Beyond the limit: refused, nothing moves.
        GameSession.Type(View + "Center/ArmyScroll/Grid/203/Num", "5000");
        GameSession.Click(View + "Bottom/Btn_Save");
        string refusal = LanguageManager.Instance.GetLanguage("8931002");
        // The refusal appears as a tip, so the screen dump is searched for its quoted text rather
        // than reading a fixed label path.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + refusal + "\"")), Scene.Screen());
        Assert.Equal("More soldiers than the guards can take.", refusal);
        Assert.Equal(idle, DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203));
        CitySteps.TipsFade();

        GameSession.Type(View + "Center/ArmyScroll/Grid/203/Num", "30");
        GameSession.Click(View + "Bottom/Btn_Save");
        Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203) == idle - 30), Scene.Screen());
        Assert.True(GameSession.Frames(() => GameSession.Label(View + "Center/ArmyScroll/Grid/203/Lab_Name") == DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)203) + ": 30 guarding, " + (idle - 30) + " idle"), Scene.Screen());
        // The server keeps guards as an array of soldier_id and soldier_num; Single fails if 203
        // is missing or listed twice.
        Assert.Equal(30, (int)((JsonArray)GameSession.Server.State["guards"]).Single(g => (int)g["soldier_id"] == 203)["soldier_num"]);

        // Auto-fill on.
        GameSession.Click(View + "Bottom/Btn_Auto");
        Assert.True(GameSession.Frames(() => GameSession.Label(View + "Bottom/Btn_Auto/Label") == "Auto-fill: on"), Scene.Screen());
        Assert.True((bool)GameSession.Server.State["guard_auto"]);

        // Put back for the tests after this one: no guards, auto-fill off.
        CitySteps.TipsFade();
        // Clicking again turns auto-fill off; the server flag is checked only after the save below
        // has completed.
        GameSession.Click(View + "Bottom/Btn_Auto");
        GameSession.Type(View + "Center/ArmyScroll/Grid/203/Num", "0");
        GameSession.Click(View + "Bottom/Btn_Save");
        // Saving zero returns all 30 guards, so the idle count must be back at its starting value.
        Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203) == idle), Scene.Screen());
        Assert.False((bool)GameSession.Server.State["guard_auto"]);
        GameSession.Click(View + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

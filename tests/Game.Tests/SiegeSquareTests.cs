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

        // Three rams: 10 gold and 10 s each (ArmyConfig 301001).
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.Type(View + "SiegeScroll/Grid/301001/Num", "3");
        GameSession.Click(View + "SiegeScroll/Grid/301001/Btn_Do");
        Assert.True(GameSession.Frames(() => DatabaseManager.SiegeDataBase.MakeTime > DatabaseManager.SysTime), Scene.Screen());
        Assert.Equal(gold - 30, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.StartsWith("At work: ", GameSession.Label(View + "Lab_Working"));
        JsonNode job = GameSession.Server.State["siege_make"];
        Assert.Equal(30, (int)job["need"]);

        // One job at a time: a second is refused.
        GameSession.Click(View + "SiegeScroll/Grid/302001/Btn_Do");
        GameSession.Frames(() => false, 0.5);
        Assert.Equal(gold - 30, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Default/SiegeSquareView/Top/Btn_Back");
        GameSession.BackHome("SiegeSquareView", "BuildingView", "AlertView", "DialogView");
    }
}

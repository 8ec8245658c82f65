using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job J044: the city wall's defence and the troops stationed on it.</summary>
public class WallTests
{
    private const int WallArea = 9104;
    private const string View = "UIRoot/Default/CastleDefenceView/Bottom/";

    [Fact]
    public void TheWallShowsItsDurabilityAndItsStationedTroops()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.SelectBuilding(WallArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Defence"));
        Assert.True(GameSession.Frames(() => GameSession.Label(View + "Container/NormalMsg") == "The wall is intact."), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions.Skip(exceptions)));
        Assert.Equal("Durability 1000/1000", GameSession.Label(View + "Container/Defence/Num"));

        // The troop tab: the wall's HP and its stationed troops (none of 2,000).
        GameSession.Click(View + "Btn_Right");
        Assert.Equal("[828282ff]8,000/10,000[-]", GameSession.Label(View + "RightContainer/Lab_HPNum"));
        Assert.Equal("0/2,000", GameSession.Label(View + "RightContainer/Spr_BG/Lab_Num"));
        GameSession.Click(View + "RightContainer/Btn_Bushu");
        string station = "UIRoot/Secondary/CityDefenceView/Center/";
        // The station list: the wall kinds (ArmyDatabase.wallArmys whose type digit is 2 or 5);
        // the city holds one of them, the magicians (205).
        Assert.True(GameSession.Frames(() => GameSession.Label(station + "Lab_Title") == "Station troops"), Scene.Screen());
        Assert.Equal(1, Scene.Find(station + "ArmyScroll/Grid").transform.childCount);
        GameSession.Click(station + "Btn_Close");
        Assert.False(UIManager.Instance.IsShowView("CityDefenceView"));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Default/CastleDefenceView/Top/BackBtn");
        Assert.False(UIManager.Instance.IsShowView("CastleDefenceView"));
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

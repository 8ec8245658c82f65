using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Job J031: an upgrade asks the alliance for help from its bubble.</summary>
public class AllianceHelpBubbleTests
{
    private const int DrillGroundArea = 9206;

    [Fact]
    public void AnUpgradesHelpBubbleAsksTheAllianceOnce()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        BuildingData ground = DatabaseManager.BuildingDatabase.GetBuilding(DrillGroundArea);
        GameSession.SelectBuilding(DrillGroundArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Upgrade"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")), Scene.Screen());
        GameSession.Click("UIRoot/Default/BuildingLevelUpView/Bottom/Tween/Btn_LevelUp");
        Assert.True(GameSession.Frames(() => ground.State == eBuildingState.Levelup), Scene.Screen());
        // The upgrade started closes its screen: the city is back.
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("BuildingLevelUpView")), Scene.Screen());
        Assert.True(GameSession.AtHome(), Scene.Screen());

        // The upgrade's help bubble; a tap asks the alliance (2030) and the bubble goes.
        Assert.True(GameSession.Frames(() => Bubble() != null), Scene.Screen());
        GameSession.ClickObject(Bubble());
        Assert.True(GameSession.Frames(() => Bubble() == null), Scene.Screen());
        Assert.False(DatabaseManager.AllianceDatabase.IsHelp(1, DrillGroundArea));
        JsonArray asked = (JsonArray)GameSession.Server.State["helps"]["a_build_helps"];
        Assert.Equal(DrillGroundArea, (int)asked[asked.Count - 1]["buildid"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static GameObject Bubble()
    {
        foreach (BuildingViewPao pao in Object.FindObjectsOfType<BuildingViewPao>())
        {
            Transform background = pao.transform.Find("Background");
            if (pao.gameObject.activeInHierarchy && pao.buildingData != null && pao.buildingData.ID == DrillGroundArea
                && background.GetComponent<UISprite>().spriteName == "allianceHelp")
            {
                return background.gameObject;
            }
        }
        return null;
    }
}

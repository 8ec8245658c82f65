using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Job J031: an upgrade asks the alliance for help from its bubble, an army research from a tap on the academy.</summary>
public class AllianceHelpBubbleTests
{
    private const int DrillGroundArea = 9206;
    private const int AcademyArea = 9103;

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
        Assert.True(GameSession.Frames(() => Bubble(DrillGroundArea) != null), Scene.Screen());
        GameSession.ClickObject(Bubble(DrillGroundArea));
        Assert.True(GameSession.Frames(() => Bubble(DrillGroundArea) == null), Scene.Screen());
        Assert.False(DatabaseManager.AllianceDatabase.IsHelp(1, DrillGroundArea));
        JsonArray asked = (JsonArray)GameSession.Server.State["helps"]["a_build_helps"];
        Assert.Equal(DrillGroundArea, (int)asked[asked.Count - 1]["buildid"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        // An army research (Faerie Dragon, type 202) started at the academy shows its help bubble; a tap on
        // the academy itself asks the alliance for it (2030, help type 2), no ring menu, and the bubble goes.
        TechnologyTests.OpenTechnologyView();
        GameSession.Click("UIRoot/Secondary/TechnologyView/Top/Scroll View/TechItemGroup#1/Item1");
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");
        Assert.True(GameSession.Frames(() => DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/TechnologyView/Top/BtnBack");
        Assert.True(GameSession.Frames(() => Bubble(AcademyArea) != null), Scene.Screen());
        GameSession.SelectBuilding(AcademyArea);
        Assert.True(GameSession.Frames(() => Bubble(AcademyArea) == null), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("BuildingView"));
        asked = (JsonArray)GameSession.Server.State["helps"]["a_tech_helps"];
        Assert.Equal(202, (int)asked[asked.Count - 1]["buildid"]);
        // Gone to the background meanwhile, the phone is told when the research ends (a reminder naming the tier).
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        try { GameSession.Run("pause"); } finally { System.Console.SetOut(console); }
        GameSession.Run("resume");
        Assert.Contains(": " + string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"), DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)202),
            DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)202).level + 1), log.ToString());

        // The research cancelled (1503) from the academy again: the laboratory is idle for later tests.
        TechnologyTests.OpenTechnologyView();
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TechnologyView/Bottom/Panel/Slider_Bar/Lab_tip \"Researching\"")), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_Cancel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => DatabaseManager.TechnologyDatabase.endTimer == 0), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/TechnologyView/Top/BtnBack");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static GameObject Bubble(int area)
    {
        foreach (BuildingViewPao pao in Object.FindObjectsOfType<BuildingViewPao>())
        {
            Transform background = pao.transform.Find("Background");
            if (pao.gameObject.activeInHierarchy && pao.buildingData != null && pao.buildingData.ID == area
                && background.GetComponent<UISprite>().spriteName == "allianceHelp")
            {
                return background.gameObject;
            }
        }
        return null;
    }
}

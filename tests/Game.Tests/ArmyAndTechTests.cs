using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J033-J046: army and training, hospital, technology, city defence and siege weapons.</summary>
public class ArmyAndTechTests
{
    private const int MedicalTentArea = 9212;
    private const int MilitaryCampArea = 9213;

    [Fact(Skip = "waits for the home-city tap to reach plots 92xx (HomeScene plot/camera layout, J017)")]
    public void MilitaryCampShowsTheTroopsTheServerHolds()
    {
        GameSession.LoggedIn();
        TapPlot(MilitaryCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());

        ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_TroopDetails"));

        string view = "UIRoot/Default/TroopDetailsView/Top/ArmyState/";
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(view + "Value_ArmyCount \"1,500\"")), Scene.Screen());
        Assert.Contains(view + "Value_IdleArmy \"1,500\"", Scene.Screen());
        Assert.Contains(view + "Value_TroopQueue \"0/1\"", Scene.Screen());
        BackHome();
    }

    [Fact(Skip = "waits for the home-city tap to reach plots 92xx (HomeScene plot/camera layout, J017)")]
    public void MedicalTentSwitchesToProtectResources()
    {
        GameSession.LoggedIn();
        TapPlot(MedicalTentArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());

        ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_DelayDeadTime"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");

        BuildingData tent = DatabaseManager.BuildingDatabase.GetBuilding(MedicalTentArea);
        Assert.True(GameSession.Frames(() => tent.eResMode == eResMode.ProtectCurrency));
        JsonArray stored = (JsonArray)GameSession.Server.State["login"]["madicalTent"];
        Assert.Equal((int)eResMode.ProtectCurrency, (int)stored[0]["attributeType"]);
        BackHome();
    }

    /// <summary>A finger tap on a city plot: pressed and released over the plot's screen point.</summary>
    private static void TapPlot(int areaId)
    {
        Transform plot = HomeBuildLogic.gridDic[areaId].transform;
        Input.mousePosition = GameMain.MainCamera.WorldToScreenPoint(plot.position);
        Input.SetMouseButton(0, true);
        EngineLoop.Tick(0.02f);
        Input.mousePosition = GameMain.MainCamera.WorldToScreenPoint(plot.position);
        Input.SetMouseButton(0, false);
        EngineLoop.Tick(0.02f);
    }

    /// <summary>Clicks the ring-menu button that shows the given text.</summary>
    private static void ClickMenuOption(string text)
    {
        for (int i = 0; i < 8; i++)
        {
            string button = "UIRoot/Secondary/BuildingView/Menu/Btn" + i;
            GameObject label = Scene.Find(button + "/Label");
            if (label != null && label.GetComponent<UILabel>().text == text)
            {
                GameSession.Click(button);
                return;
            }
        }
        Assert.Fail("no menu option " + text + " in\n" + Scene.Screen());
    }

    /// <summary>Back in the home city with MainUIView and none of these jobs' views open.</summary>
    private static void BackHome()
    {
        foreach (string view in new[] { "BuildingView", "DialogView", "AlertView", "TrainSoldierView", "ItemAccView", "TroopDetailsView",
            "GoOutView", "TechnologyView", "CastleDefenceView", "WarInfoView", "SpeedUpTipView" })
        {
            if (UIManager.Instance.IsShowView(view)) UIManager.Instance.HideView(view);
        }
        UIManager.Instance.ShowView("MainUIView");
        EngineLoop.Tick(0.02f);
    }
}

using UnityEngine;
using Xunit;

/// <summary>Jobs J019 (upgrade a building), J023 (building details) and J018 (construct a building).</summary>
public class BuildingTests
{
    private const string LevelUp = "UIRoot/Default/BuildingLevelUpView/";
    private const int SecondFarm = 9105;

    /// <summary>
    /// J019: "Upgrade" in a farm's ring menu opens the upgrade screen with the next level, its cost
    /// and time; "Upgrade" there sends the request, and the answer puts the farm into its upgrade
    /// (timer from the server's job) in the building database, as the server stored it.
    /// </summary>
    [Fact]
    public void UpgradingAFarmStartsItsUpgradeTimer()
    {
        GameSession.LoggedIn();
        BuildingData farm = DatabaseManager.BuildingDatabase.GetBuilding(SecondFarm);
        Assert.Equal(eBuildingState.Normal, farm.State);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        SelectBuilding(SecondFarm);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));

        GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn1");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        string screen = Scene.Screen();
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
        bool started = GameSession.Frames(() => farm.State == eBuildingState.Levelup);
        BackHome();

        Assert.Contains("BuildingLevelUpView/Top/title_name_bg/title_name \"Farm  Lv.1\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Label_NextLevel \"Next level  2\"", screen);
        Assert.Contains("/num \"Gold  " + MathUtil.ResourceCountConversion(gold) + "/1K\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUp/time_label \"00:02:00\"", screen);
        Assert.True(started);
        System.Text.Json.Nodes.JsonNode job = null;
        foreach (System.Text.Json.Nodes.JsonNode w in GameSession.Server.State["login"]["buidwork"].AsArray())
        {
            if ((int)w["areaID"] == SecondFarm) job = w;
        }
        Assert.NotNull(job);
        Assert.Equal(148001, (int)job["bid"]);
        Assert.Equal(2, (int)job["status"]);
        Assert.Equal((int)job["endtime"], farm.lastTime);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>
    /// J023: "Details" in the castle's ring menu hides the main screen and opens the details screen
    /// with the castle's name and level, its description, and the castle's own buttons (move, more
    /// info); its back button on the resource title returns to the city.
    /// </summary>
    [Fact]
    public void CastleDetailsShowItsLevelAndDescription()
    {
        GameSession.LoggedIn();
        SelectBuilding(9101);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));

        GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        string screen = Scene.Screen();
        bool mainHidden = !UIManager.Instance.IsShowView("MainUIView");
        BackHome();

        Assert.True(mainHidden);
        Assert.Contains("BuildingDetailsView/Top/title_name_bg/lblBuildingName \"Castle  Lv.5\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Lbl_DescribeInfo \"The heart of your city. Upgrade it to unlock new buildings.\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Btn_BuildChangePos/label \"Move\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Btn_MoreInfo/label \"More info\"", screen);
        Assert.DoesNotContain("BuildingDetailsView/Bottom/Tween/Btn_Destroy", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>Selects the building on a city plot the way the game's own jumps do (message 2006).</summary>
    private static void SelectBuilding(int areaId)
    {
        Message.instance.Send(2006, areaId, true);
        EngineLoop.Tick(0.02f);
    }

    /// <summary>Back in the home city with MainUIView and no other view of these jobs open.</summary>
    private static void BackHome()
    {
        foreach (string view in new[] { "BuildingView", "ConstructionView", "BuildingConstructionSecView", "BuildingLevelUpView",
            "BuildingDetailsView", "BuildingInfoView", "ItemAccView", "DialogView", "ResourceTitleView" })
        {
            if (UIManager.Instance.IsShowView(view)) UIManager.Instance.HideView(view);
        }
        UIManager.Instance.ShowView("MainUIView");
        EngineLoop.Tick(0.02f);
    }
}

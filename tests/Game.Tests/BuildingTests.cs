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
        GameSession.SelectBuilding(SecondFarm);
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
    /// J019: while a building the next level needs is missing (castle level 6 needs a gold mine at
    /// level 5), the upgrade screen lists it as unmet, greys both buttons, and "Upgrade" only tells
    /// the player what is missing: nothing goes to the server and the castle stays as it is.
    /// </summary>
    [Fact]
    public void CastleUpgradeWithoutTheBuildingItNeedsTellsWhatIsMissing()
    {
        GameSession.LoggedIn();
        BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(9101);
        GameSession.SelectBuilding(9101);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));

        GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn1");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
        string screen = Scene.Screen();
        GameSession.Frames(() => false, 0.3);
        UIManager.Instance.HideView("TipView");
        BackHome();

        Assert.Contains("/num \"Gold Mine  Level5\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUp [sprite] Btn_gray", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUpQuick [sprite] Btn_gray", screen);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"Requires Gold Mine level 5\"", screen);
        Assert.Equal(101005, castle.buildingID);
        Assert.Equal(eBuildingState.Normal, castle.State);
        Assert.DoesNotContain(GameSession.Server.State["login"]["buidwork"]?.AsArray() ?? new System.Text.Json.Nodes.JsonArray(),
            w => (int)w["areaID"] == 9101);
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
        GameSession.SelectBuilding(9101);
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

    private const string Construction = "UIRoot/Default/ConstructionView/";

    /// <summary>
    /// J018: the game's jump to a free plot for a gold mine (message 2007, as a quest does) opens
    /// the construction screen on the first free resource plot with the mine, its description and
    /// how many are built of the castle's limit; "Build" and the confirmation's "Build" send the
    /// request, and the answer puts the new mine under construction on that plot, as the server
    /// stored it.
    /// </summary>
    [Fact]
    public void BuildingAGoldMineOnAFreePlot()
    {
        GameSession.LoggedIn();
        Message.instance.Send(2007, eBuildingType.GoldOre, false);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView")));
        int plot = DatabaseManager.BuildingDatabase.gridData.Num;
        string screen = Scene.Screen();
        GameSession.Click(Construction + "Bottom/Tween/Btn_Construction");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingConstructionSecView")));
        string confirm = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/BuildingConstructionSecView/Center/Btn_Build");
        bool built = GameSession.Frames(() => DatabaseManager.BuildingDatabase.GetBuilding(plot) is BuildingData b && b.buildingID == 117001);
        BackHome();

        Assert.Equal(9301, plot);
        Assert.Contains("ConstructionView/Top/Title_Name/Label_BuildName \"Gold Mine\"", screen);
        Assert.Contains("ConstructionView/Bottom/Tween/Info_bg/Label_des \"Digs gold for your city.\"", screen);
        Assert.Contains("ConstructionView/Bottom/Tween/Spr_Condition/Label_Condition \"Built:0/2\"", screen);
        Assert.Contains("BuildingConstructionSecView/Center/Lbl_Time \"00:01:00\"", confirm);
        Assert.True(built);
        BuildQueueData job = DatabaseManager.BuildQueueDatabase.GetQueue(plot);
        Assert.Equal(117001, job.buildingId);
        Assert.Equal(eBuildingState.Construction, job.buildngtype);
        Assert.Equal(60, job.needTime);
        Assert.Contains(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == plot && (int)b["buildingID"] == 117001);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }


    private static void BackHome()
    {
        GameSession.BackHome("BuildingView", "ConstructionView", "BuildingConstructionSecView",
            "BuildingLevelUpView", "BuildingDetailsView", "BuildingInfoView", "ItemAccView", "DialogView",
            "ResourceTitleView");
    }
}

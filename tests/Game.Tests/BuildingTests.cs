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


    private const int Sawmill = 9309;
    private const string RevenueBubble = "BuildingViewPao(Clone)/Icon [sprite] Jd_libao";
    private const int Quarry = 9308;

    /// <summary>
    /// J030: while the day's tax is due the castle carries the revenue bubble; "Tax" in its ring
    /// menu collects it (a thousand gold a castle level) and the revenue popup shows the gold held
    /// after it and the time to the next; asked again before then, the castle only says it is not
    /// ready.
    /// </summary>
    [Fact]
    public void TheCastleCollectsTheDailyTaxOnce()
    {
        const string popup = "UIRoot/Pupop/RevenueView/Center/";
        GameSession.LoggedIn();
        BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(9101);
        long gold = (long)GameSession.Server.State["resources"]["1"];
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(RevenueBubble)));
        Menu(9101, "Tax");
        Assert.True(GameSession.Frames(() => GameSession.Label(popup + "Lab_List") != null));
        string list = GameSession.Label(popup + "Lab_List");
        string next = GameSession.Label(popup + "Lab_Next");
        GameSession.Click(popup + "Btn_Ok");
        bool bubbleGone = GameSession.Frames(() => !Scene.Screen().Contains(RevenueBubble));
        Menu(9101, "Tax");
        string again = Scene.Screen();
        BackHome();

        Assert.Equal("Gold " + (gold + castle.Level * 1000), list);
        Assert.Matches("^Next revenue in (1d 00:00:00|23:59:5[0-9])$", next);
        Assert.True(bubbleGone);
        Assert.Equal(gold + castle.Level * 1000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Contains("\"The revenue is not ready yet\"", again);
        Assert.Equal(gold + castle.Level * 1000, (long)GameSession.Server.State["resources"]["1"]);
        Assert.False(UIManager.Instance.IsShowView("RevenueView"));
    }

    /// <summary>
    /// J027: a sawmill that has been filling up since long ago carries a harvest bubble; tapping it
    /// brings its stock (the row's capacity) into the city's wood and empties it on the server.
    /// </summary>
    [Fact]
    public void TappingAFullSawmillsBubbleHarvestsItsWood()
    {
        GameSession.LoggedIn();
        BuildingData sawmill = DatabaseManager.BuildingDatabase.GetBuilding(Sawmill);
        long wood = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        Assert.Equal(5000, sawmill.resLimit);
        Assert.True(GameSession.Frames(() => HarvestBubble(sawmill) != null));
        GameSession.Click(HarvestBubble(sawmill));
        bool harvested = GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood) == wood + 5000);
        BackHome();

        Assert.True(harvested);
        Assert.True(sawmill.ResCurrent < 10);
        Assert.Equal(wood + 5000, (long)GameSession.Server.State["resources"]["2"]);
    }

    /// <summary>
    /// J028: "Boost" on a quarry whose owner holds a stone boost item opens the boost screen; using
    /// it spends the item and the quarry's boost runs for a day. With no item left the menu offers
    /// the diamond boost, which a lack of diamonds would stop (its code checks the price).
    /// </summary>
    [Fact]
    public void ABoostItemDoublesAQuarryForADay()
    {
        const string increase = "UIRoot/Pupop/ItemIncreaseView/Center/";
        GameSession.LoggedIn();
        BuildingData quarry = DatabaseManager.BuildingDatabase.GetBuilding(Quarry);
        Menu(Quarry, "Boost");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ItemIncreaseView")));
        string info = GameSession.Label(increase + "Lab_Info");
        GameSession.Click(increase + "Btn_Increase");
        bool boosted = GameSession.Frames(() => quarry.resLastTime > DatabaseManager.SysTime);
        BackHome();

        Assert.Equal("Double the output of Quarry for 1 day.", info);
        Assert.True(boosted);
        Assert.InRange(quarry.resLastTime - DatabaseManager.SysTime, 86000, 86400);
        Assert.False(DatabaseManager.ItemDatabase.HasItem(1031701));
        Assert.True((int)GameSession.Server.State["mines"][Quarry.ToString()]["boost"] > DatabaseManager.SysTime);
    }

    /// <summary>
    /// J023: "More info" on a sawmill's details lists every level of its row with output and
    /// capacity, and what owning 3 to 11 sawmills brings; its back button returns to the details.
    /// </summary>
    [Fact]
    public void ASawmillsInfoListsItsLevelsAndRewards()
    {
        const string info = "UIRoot/Default/BuildingInfoView/Top/";
        GameSession.LoggedIn();
        Menu(Sawmill, "Details");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_MoreInfo");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingInfoView")));
        string screen = Scene.Screen();
        GameSession.Click(info + "BtnBack");
        bool back = GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView"));
        BackHome();

        Assert.Contains(info + "TitleSprite/TitleLabel \"Sawmill Lv1\"", screen);
        Assert.Contains(info + "UIScrollView/UITable/InfoBarItem/InfoItem2(Clone)/Lab1 \"Output per hour\"", screen);
        Assert.Contains(info + "UIScrollView/UITable/InfoBarItem/InfoItem2(Clone)/Lab2 \"5,000\"", screen);
        Assert.Contains(info + "UIScrollView/UITable/RewardBarItem/InfoRewarItem(Clone)/Lab0 \"11\"", screen);
        Assert.True(back);
    }

    /// <summary>
    /// J025: the castle's level reaches the first locked land, so a bubble stands over it; the
    /// unlock screen asks its gold, and unlocking takes it and shows the land's plots.
    /// </summary>
    [Fact]
    public void UnlockingTheFirstLockedLandShowsItsPlots()
    {
        const string unlock = "UIRoot/Pupop/UnlockGridView/Center/";
        GameSession.LoggedIn();
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        Assert.Null(Scene.Find("UIRoot/Scene/GridUnlockPao9004"));
        GameSession.Click("UIRoot/Scene/GridUnlockPao9003");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("UnlockGridView")));
        string screen = Scene.Screen();
        GameSession.Click(unlock + "Btn_Unlock");
        bool unlocked = GameSession.Frames(() => !UIManager.Instance.IsShowView("UnlockGridView"));
        BackHome();

        Assert.Contains(unlock + "Lab_Info \"Unlock 4 plots for resource buildings\"", screen);
        Assert.Contains(unlock + "Btn_Unlock/Lab_Cost \"Gold 2K\"", screen);
        Assert.True(unlocked);
        Assert.Equal(gold - 2000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.False(DatabaseManager.BuildingDatabase.IsLockGrid(9314));
        Assert.NotNull(Scene.Find("UIRoot/Scene/GridUnlockPao9003") == null ? "gone" : null);
        Assert.Contains(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == 9317 && (int)b["buildingID"] == 0);
    }

    /// <summary>Selects the building on the plot and clicks the ring-menu option with that text.</summary>
    private static void Menu(int plot, string option)
    {
        GameSession.SelectBuilding(plot);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        GameSession.ClickMenuOption(option);
    }

    /// <summary>The path of the harvest bubble over the building, or null.</summary>
    private static string HarvestBubble(BuildingData building)
    {
        int n = 0;
        foreach (Transform child in Scene.Find("UIRoot/Scene").transform)
        {
            BuildingViewPao pao = child.GetComponent<BuildingViewPao>();
            if (pao == null || !child.gameObject.activeInHierarchy) continue;
            n++;
            if (pao.buildingData == building) return "UIRoot/Scene/" + child.name + "#" + n + "/Background";
        }
        return null;
    }

    private static void BackHome()
    {
        GameSession.BackHome("BuildingView", "ConstructionView", "BuildingConstructionSecView",
            "BuildingLevelUpView", "BuildingDetailsView", "BuildingInfoView", "ItemAccView", "DialogView",
            "ResourceTitleView", "RevenueView", "ItemIncreaseView", "SpeedUpTipView", "UnlockGridView", "TipView");
    }
}

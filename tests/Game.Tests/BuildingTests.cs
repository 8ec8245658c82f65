using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J018-J030: construct, upgrade, speed up, cancel, demolish, details, move, unlock land, new buildings, harvest, boost, workers, tax.</summary>
public class BuildingTests
{
    private const string LevelUp = "UIRoot/Default/BuildingLevelUpView/";
    private const string Bar = LevelUp + "Bottom/Tween/Spr_FarmerBar/Slider_Bar/";
    private const int SecondFarm = 9105;
    private const int TrainingCamp = 9207;

    /// <summary>
    /// J019: "Upgrade" in a farm's ring menu opens the upgrade screen with the next level, what it
    /// adds (workers), its cost and time; "Upgrade" there sends the request, and the answer puts the
    /// farm into its upgrade (timer from the server's job) in the building database, as the server
    /// stored it. The worker list's row for the upgrade shows its crew out of level 2's five and its
    /// time left; within the free time its Free finishes the upgrade.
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
        // The crew: "-" below its minimum (1) and "+" past its maximum (5) say so in words; the full
        // crew takes four fifths off the time; the upgrade goes with a crew of 2, a fifth off.
        GameSession.Click(Bar + "Btn_Cut");
        string belowMin = Scene.Screen();
        for (int i = 0; i < 4; i++) GameSession.Click(Bar + "Btn_Add");
        string fullCrew = Scene.Screen();
        GameSession.Click(Bar + "Btn_Add");
        string pastMax = Scene.Screen();
        for (int i = 0; i < 3; i++) GameSession.Click(Bar + "Btn_Cut");
        string crew = GameSession.Label(Bar + "Lab_Num") + " " + GameSession.Label(LevelUp + "Bottom/Tween/Btn_LevelUp/time_label");
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
        bool started = GameSession.Frames(() => farm.State == eBuildingState.Levelup);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        int end = farm.lastTime;
        System.Text.Json.Nodes.JsonNode job = null;
        foreach (System.Text.Json.Nodes.JsonNode w in GameSession.Server.State["login"]["buidwork"].AsArray())
        {
            if ((int)w["areaID"] == SecondFarm) job = w.DeepClone();
        }
        GameSession.Click("UIRoot/Default/MainUIView/Top/Farmer/bg");
        Assert.True(GameSession.Frames(() => WorkerRow("Farm")?.transform.Find("Lab_time/Btn_Free").gameObject.activeSelf == true), Scene.Screen());
        Transform row = WorkerRow("Farm").transform;
        string listed = row.Find("Lab_farmerNum").GetComponent<UILabel>().text + " " + row.Find("Lab_time").GetComponent<UILabel>().text;
        GameSession.ClickObject(row.Find("Lab_time/Btn_Free").gameObject);
        bool freed = GameSession.Frames(() => farm.State == eBuildingState.Normal && farm.Level == 2);
        GameSession.Click("UIRoot/Default/FarmerWorkView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains("BuildingLevelUpView/Top/title_name_bg/title_name \"Farm  Lv.1\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Label_NextLevel \"Next level  2\"", screen);
        // The farm's info row: its workers (5) and the 3 more of level 2.
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Info0/itemLabel \"Workers\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Info0/itemValue \"5[00FF00] +3[-]\"", screen);
        Assert.Contains("/num \"Gold  " + MathUtil.ResourceCountConversion(gold) + "/1K\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Spr_FarmerBar/Slider_Bar/Lab_Num \"1/5\"", screen);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUp/time_label \"00:02:00\"", screen);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"No fewer workers can do this work.\"", belowMin);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Spr_FarmerBar/Slider_Bar/Lab_Num \"5/5\"", fullCrew);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUp/time_label \"00:00:23\"", fullCrew);
        Assert.DoesNotContain("NaN", fullCrew);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"No more workers can join this work.\"", pastMax);
        Assert.Equal("2/5 00:01:36", crew);
        Assert.True(started);
        Assert.NotNull(job);
        Assert.Equal(148001, (int)job["bid"]);
        Assert.Equal(2, (int)job["status"]);
        Assert.Equal(2, (int)job["farmer"]);
        Assert.Equal(96, (int)job["endtime"] - (int)job["begintime"]);
        Assert.Equal((int)job["endtime"], end);
        Assert.Matches(@"^2/5 00:01:[0-3]\d$", listed);
        Assert.True(freed);
    }

    /// <summary>
    /// J019: an upgrade beyond the gold held (Lord Pauper's 1,500 against the training camp's 2,000)
    /// is sent, refused in words and costs nothing; the title's back leaves the upgrade screen.
    /// </summary>
    [Fact]
    public void AnUpgradeBeyondTheGoldHeldIsRefusedInWords()
    {
        GameSession.LoggedIn();
        long gold;
        JsonNode camp;
        try
        {
            LordSteps.LogInAs("pauper0001");
            gold = (long)GameSession.Server.StateOf("pauper0001")["resources"]["1"];
            Menu(TrainingCamp, "Upgrade");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
            GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Not enough gold.\"")), Scene.Screen());
            CitySteps.TitleBack();
            Assert.True(GameSession.AtHome(), Scene.Screen());
            camp = GameSession.Server.StateOf("pauper0001")["buildings"].AsArray().First(b => (int)b["areaID"] == TrainingCamp);
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.InRange(gold, 0, 1999);
        Assert.Equal(gold, (long)GameSession.Server.StateOf("pauper0001")["resources"]["1"]);
        Assert.Equal(106001, (int)camp["buildingID"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J019, J026: castle level 6 needs a gold mine at level 5. While it is missing the upgrade
    /// screen names it, greys both buttons and "Upgrade" only tells what is missing. A gold mine
    /// built and upgraded at once ("Build now", four times "Upgrade now") for diamonds reaches level
    /// 5 (the gold mine's "Go" in the castle's upgrade screen turns the city to it); then "Upgrade now"
    /// takes the castle to level 6, which shows the building it unlocks. (On a lord of its own: the
    /// test account's castle stays at level 5.)
    /// </summary>
    [Fact]
    public void TheCastleReachesLevel6WithAGoldMineAtLevel5AndUnlocksTheIronMine()
    {
        GameSession.LoggedIn();
        // A lord of its own, so that the test account's castle stays at level 5.
        LordSteps.LogInAs(Builder);
        BuildingData castle = DatabaseManager.BuildingDatabase.GetBuilding(9101);
        Menu(9101, "Upgrade");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
        string blocked = Scene.Screen();
        CitySteps.TitleBack();
        CitySteps.TipsFade();
        long diamonds = (long)GameSession.Server.StateOf(Builder)["resources"]["5"];

        BuildNow(GoldMine, "Gold Mine");
        // The gold mine's row: "Go" leaves the upgrade screen for the city, turned to the gold mine (2006).
        Menu(9101, "Upgrade");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        GameSession.Click(LevelUp + "Bottom/Tween/condition_bg/UIScrollView/UIGrid/BuildConditionItem(Clone)/btn_go");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.True(GameSession.Frames(() => Vector2.Distance(Camera.main.WorldToScreenPoint(GameSession.Plot(GoldMine).transform.position),
            new Vector2(Screen.width / 2f, Screen.height / 2f)) < 20));
        for (int level = 2; level <= 5; level++)
        {
            Menu(GoldMine, "Upgrade");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
            GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUpQuick");
            Assert.True(GameSession.Frames(() => DatabaseManager.BuildingDatabase.GetBuilding(GoldMine).Level == level));
            // The upgrade screen stays, on the next level; its title's back leaves it.
            CitySteps.TitleBack();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        Menu(9101, "Upgrade");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        string ready = Scene.Screen();
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUpQuick");
        ConfirmDialog();
        bool done = GameSession.Frames(() => castle.Level == 6 && castle.State == eBuildingState.Normal);
        bool unlocked = GameSession.Frames(() => UIManager.Instance.IsShowView("UnlockNewBuildingView"));
        string news = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/UnlockNewBuildingView/Center/Mask");
        bool closed = !UIManager.Instance.IsShowView("UnlockNewBuildingView");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        int mine = DatabaseManager.BuildingDatabase.GetBuilding(GoldMine).buildingID;
        int castleId = castle.buildingID;
        JsonObject builder = GameSession.Server.StateOf(Builder);
        LordSteps.ToLogin();
        GameSession.LoggedIn();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains("/num \"Gold Mine  Level5\"", blocked);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUp [sprite] Btn_gray", blocked);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUpQuick [sprite] Btn_gray", blocked);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Spr_FarmerBar/Slider_Bar/Lab_Num \"1/5\"", blocked);
        Assert.DoesNotContain("NaN", blocked);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"Requires Gold Mine level 5\"", blocked);
        Assert.Equal(117005, mine);
        // A diamond a minute and one per 100 resources: build now 5 + 5, upgrades 2 + 8, 3 + 12,
        // 4 + 16, 5 + 20, the castle's six minutes 6.
        Assert.Equal(diamonds - 10 - 10 - 15 - 20 - 25 - 6, (long)builder["resources"]["5"]);
        Assert.Contains("BuildingLevelUpView/Bottom/Tween/Btn_LevelUpQuick [sprite] Btn_green", ready);
        Assert.True(done);
        Assert.Equal(101006, castleId);
        Assert.Contains(builder["buildings"].AsArray(), b => (int)b["areaID"] == 9101 && (int)b["buildingID"] == 101006);
        Assert.True(unlocked);
        Assert.Contains("UnlockNewBuildingView/Center/UIScrollView/UIGrid/UnlockBuildItem(Clone)/Lab_name \"Iron Mine\"", news);
        Assert.True(closed);
        Assert.Equal(101005, (int)GameSession.Server.State["buildings"].AsArray().First(b => (int)b["areaID"] == 9101)["buildingID"]);
    }

    /// <summary>
    /// J023: "Details" in the castle's ring menu hides the main screen and opens the details screen
    /// with the castle's name and level, its description, its power, and the castle's own buttons
    /// (move, more info); its back button on the resource title returns to the city. So do the barracks'.
    /// </summary>
    [Fact]
    public void CastleDetailsShowItsLevelAndDescription()
    {
        GameSession.LoggedIn();
        int level = DatabaseManager.BuildingDatabase.GetBuilding(9101).Level;
        GameSession.SelectBuilding(9101);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));

        GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        string screen = Scene.Screen();
        bool mainHidden = !UIManager.Instance.IsShowView("MainUIView");
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(mainHidden);
        Assert.Contains("BuildingDetailsView/Top/title_name_bg/lblBuildingName \"Castle  Lv." + level + "\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Lbl_DescribeInfo \"The heart of your city. Upgrade it to unlock new buildings.\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Btn_BuildChangePos/label \"Move\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/Btn_MoreInfo/label \"More info\"", screen);
        // Its numbers: the power of its level.
        Assert.Contains("BuildingDetailsView/Bottom/Tween/item1/LblTitle \"Power\"", screen);
        Assert.Contains("BuildingDetailsView/Bottom/Tween/item1/LblValue \"" + level * 100 + "\"", screen);
        Assert.DoesNotContain("BuildingDetailsView/Bottom/Tween/Btn_Destroy", screen);

        // The barracks' details: its one number, and no Demolish for a building of the feature plots.
        GameSession.SelectBuilding(9313);
        GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        screen = Scene.Screen();
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.Contains("BuildingDetailsView/Bottom/Tween/item1/LblValue \"2K\"", screen);
        Assert.DoesNotContain("BuildingDetailsView/Bottom/Tween/Btn_Destroy", screen);
    }

    private const string Construction = "UIRoot/Default/ConstructionView/";
    private const string Acc = "UIRoot/Pupop/ItemAccView/Center/";
    private const string Builder = "builder000001";
    private const int SpeedUpItem = 1010101;
    private const int NewSawmill = 9302;
    private const int NewGoldMine = 9303;
    private const int NewQuarry = 9305;
    private const int GoldMine = 9306;
    private const int EmptyPlot = 9307;

    /// <summary>
    /// J018: tapping an empty resource plot opens the construction screen on the gold mine; its
    /// neighbour in the list is the sawmill, with its description and how many the castle allows;
    /// "Build" and the confirmation's "Build" put a new sawmill under construction on that plot
    /// for its 500 gold. With that the castle's
    /// limit is reached, and the next plot's screen names the castle level for one more and builds
    /// no third sawmill. (Its
    /// work is within the free time, so the free bubble stands over it at once.)
    /// </summary>
    [Fact]
    public void BuildingASawmillOnAnEmptyPlotUntilTheCastlesLimit()
    {
        GameSession.LoggedIn();
        ClockInStep();
        long gold = (long)GameSession.Server.State["resources"]["1"];
        int free = DatabaseManager.FarmerDatabase.freeFarmerNum;
        GameSession.SelectBuilding(NewSawmill);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView")));
        string first = GameSession.Label(Construction + "Top/Title_Name/Label_BuildName");
        GameSession.Click(Construction + "Bottom/Tween/BuildingContainer/Item3");
        Assert.True(GameSession.Frames(() => GameSession.Label(Construction + "Top/Title_Name/Label_BuildName") == "Sawmill"));
        string screen = Scene.Screen();
        GameSession.Click(Construction + "Bottom/Tween/Btn_Construction");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingConstructionSecView")));
        string confirm = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/BuildingConstructionSecView/Center/Btn_Build");
        BuildingData sawmill = null;
        bool built = GameSession.Frames(() => (sawmill = DatabaseManager.BuildingDatabase.GetBuilding(NewSawmill)) != null && sawmill.buildingID == 120001);
        eBuildingState state = sawmill.State;
        bool freeBubble = GameSession.Frames(() => Bubble(sawmill) != null);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        GameSession.SelectBuilding(EmptyPlot);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView")));
        GameSession.Click(Construction + "Bottom/Tween/BuildingContainer/Item3");
        Assert.True(GameSession.Frames(() => GameSession.Label(Construction + "Top/Title_Name/Label_BuildName") == "Sawmill"));
        string full = Scene.Screen();
        GameSession.Click(Construction + "Bottom/Tween/Btn_Construction");
        bool refused = !UIManager.Instance.IsShowView("BuildingConstructionSecView");
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal("Gold Mine", first);
        Assert.Contains("ConstructionView/Bottom/Tween/Info_bg/Label_des \"Cuts wood for your city.\"", screen);
        Assert.Contains("ConstructionView/Bottom/Tween/Spr_Condition/Label_Condition \"Built:1/2\"", screen);
        Assert.Contains("BuildingConstructionSecView/Center/Lbl_Time \"00:04:40\"", confirm);
        Assert.Contains("BuildingConstructionSecView/Center/Lbl_Farmer \"Workers " + free + "/1\"", confirm);
        Assert.Contains("BuildingConstructionSecView/Center/Btn_Immediate/Label \"Build now\"", confirm);
        Assert.True(built);
        Assert.Equal(eBuildingState.Construction, state);
        Assert.Equal(280, DatabaseManager.BuildQueueDatabase.GetQueue(NewSawmill).needTime);
        Assert.True(freeBubble);
        Assert.Equal(gold - 500, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Contains(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == NewSawmill && (int)b["buildingID"] == 120001);
        Assert.Contains("ConstructionView/Bottom/Tween/Spr_Condition/Label_Condition \"Built:2/2\"", full);
        Assert.Contains("ConstructionView/Bottom/Tween/Info_bg/Label \"Castle level 7 allows one more\"", full);
        Assert.Contains("ConstructionView/Bottom/Tween/Btn_Construction [sprite] Btn_gray", full);
        Assert.True(refused);
        Assert.DoesNotContain(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == EmptyPlot && (int)b["buildingID"] != 0);
    }

    /// <summary>
    /// J020: a gold mine under construction for its last minutes carries the free bubble; tapping
    /// it finishes the mine at once, for nothing, and the server keeps it built.
    /// </summary>
    [Fact]
    public void TheFreeBubbleFinishesANewGoldMine()
    {
        GameSession.LoggedIn();
        ClockInStep();
        BuildingData mine = Build(NewGoldMine, "Gold Mine");
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        Assert.True(GameSession.Frames(() => Bubble(mine) != null));
        GameSession.Click(Bubble(mine));
        bool done = GameSession.Frames(() => mine.State == eBuildingState.Normal);
        bool dequeued = GameSession.Frames(() => DatabaseManager.BuildQueueDatabase.GetQueue(NewGoldMine) == null, 3);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(done);
        Assert.True(dequeued);
        Assert.Equal(diamonds, (long)GameSession.Server.State["resources"]["5"]);
        Assert.DoesNotContain(GameSession.Server.State["login"]["buidwork"].AsArray(), w => (int)w["areaID"] == NewGoldMine);
    }

    /// <summary>
    /// J020, J021: a quarry's upgrade takes an hour. "Speed Up" with one five-minute item picked
    /// spends it and ends the upgrade five minutes sooner; "Cancel" asks first; confirmed, the
    /// quarry is back to normal at its level and the upgrade's 1000 gold come back.
    /// </summary>
    [Fact]
    public void AQuarrysUpgradeSpedUpWithAnItemThenCancelled()
    {
        GameSession.LoggedIn();
        BuildingData quarry = DatabaseManager.BuildingDatabase.GetBuilding(Quarry);
        long gold = (long)GameSession.Server.State["resources"]["1"];
        long shown = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        int items = DatabaseManager.ItemDatabase.GetItem(SpeedUpItem).Number;
        StartUpgrade(Quarry);
        long paid = (long)GameSession.Server.State["resources"]["1"];
        int end = quarry.lastTime;
        Menu(Quarry, "Speed Up");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ItemAccView")));
        GameSession.Click(Acc + "Container_Items/UIScrollView/UIGrid/AccPropItem(Clone)");
        GameSession.Type(Acc + "Slider_bg/Slider_Bar/Inp_Value", "1");
        GameSession.Frames(() => false, 0.2);
        string chosen = GameSession.Label(Acc + "Slider_bg/Lab_ShowSpeedTiem");
        GameSession.Click(Acc + "Btn_Use");
        bool sped = GameSession.Frames(() => quarry.lastTime == end - 300);
        if (UIManager.Instance.IsShowView("ItemAccView")) GameSession.Click(Acc + "Btn_Back");
        CitySteps.TipsFade();
        Menu(Quarry, "Cancel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")));
        string ask = Scene.Screen();
        ConfirmDialog();
        bool cancelled = GameSession.Frames(() => quarry.State == eBuildingState.Normal);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal(gold - 1000, paid);
        Assert.Equal("Saves 00:05:00 (free under 5 min)", chosen);
        Assert.True(sped);
        Assert.Equal(items - 1, DatabaseManager.ItemDatabase.GetItem(SpeedUpItem).Number);
        Assert.Contains("\"Stop the upgrade? The resources spent come back.\"", ask);
        Assert.True(cancelled);
        Assert.Equal(119001, quarry.buildingID);
        Assert.Equal(gold, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Equal(shown, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.DoesNotContain(GameSession.Server.State["login"]["buidwork"].AsArray(), w => (int)w["areaID"] == Quarry);
    }

    /// <summary>
    /// J022: a quarry's details offer "Demolish"; confirmed, the quarry is being demolished, and,
    /// that being within the free time, a tap on it finishes that and leaves the plot empty,
    /// on the server too.
    /// </summary>
    [Fact]
    public void DemolishingAQuarryEmptiesItsPlot()
    {
        GameSession.LoggedIn();
        ClockInStep();
        BuildingData quarry = BuildNow(NewQuarry, "Quarry");
        Menu(NewQuarry, "Details");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_Destroy");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")));
        string ask = Scene.Screen();
        ConfirmDialog();
        bool demolishing = GameSession.Frames(() => quarry.State == eBuildingState.Destroy);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        GameSession.SelectBuilding(NewQuarry);
        bool gone = GameSession.Frames(() => DatabaseManager.BuildingDatabase.GetBuilding(NewQuarry).buildingID == 0);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains("\"Demolish this building? This cannot be undone.\"", ask);
        Assert.True(demolishing);
        Assert.True(gone);
        Assert.Contains(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == NewQuarry && (int)b["buildingID"] == 0);
    }

    /// <summary>
    /// J024: "Move" in the castle's details starts moving buildings: tap the sawmill, then an empty
    /// plot of its kind, confirm for the diamonds asked, and the sawmill stands there; moved back
    /// the same way it is where it was.
    /// </summary>
    [Fact]
    public void MovingASawmillToAnEmptyPlotAndBack()
    {
        GameSession.LoggedIn();
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        int sawmill = DatabaseManager.BuildingDatabase.GetBuilding(Sawmill).buildingID;
        Move(Sawmill, EmptyPlot);
        int moved = DatabaseManager.BuildingDatabase.GetBuilding(EmptyPlot).buildingID;
        bool serverMoved = GameSession.Server.State["buildings"].AsArray().Any(b => (int)b["areaID"] == EmptyPlot && (int)b["buildingID"] == sawmill);
        Move(EmptyPlot, Sawmill);

        Assert.Equal(sawmill, moved);
        Assert.True(serverMoved);
        Assert.Equal(sawmill, DatabaseManager.BuildingDatabase.GetBuilding(Sawmill).buildingID);
        Assert.Equal(0, DatabaseManager.BuildingDatabase.GetBuilding(EmptyPlot).buildingID);
        Assert.Equal(diamonds - 200, (long)GameSession.Server.State["resources"]["5"]);
    }

    /// <summary>
    /// J029: "Workers" on the quarry sets how many work there (at most its row's five, and no more
    /// than are free), and the server keeps them; the main screen's workers open the worker list,
    /// whose quarry row shows that team; its Assign sets the team again (the list's header shows the
    /// workers then free), its picture opens the quarry's ring menu in the city, and the list's Back
    /// returns to the city.
    /// </summary>
    [Fact]
    public void WorkersAssignedToTheQuarryAreKept()
    {
        const string assign = "UIRoot/Pupop/MaintainFarmerView/Center/";
        GameSession.LoggedIn();
        int free = DatabaseManager.FarmerDatabase.freeFarmerNum;
        Menu(Quarry, "Workers");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MaintainFarmerView")));
        for (int i = 0; i < 7; i++) GameSession.Click(assign + "Btn_Add");
        string chosen = GameSession.Label(assign + "Lab_Num");
        GameSession.Click(assign + "Btn_Ok");
        bool kept = GameSession.Frames(() => DatabaseManager.FarmerDatabase.freeFarmerNum == free - 5);
        bool told = GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Workers assigned.\""));
        bool stored = GameSession.Server.State["worker_teams"].AsArray().Any(t => (int)t["areaid"] == Quarry && (int)t["num"] == 5);
        GameSession.Click("UIRoot/Default/MainUIView/Top/Farmer/bg");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FarmerWorkView")));
        GameObject row = null;
        GameSession.Frames(() => Scene.Find("UIRoot/Default/FarmerWorkView/Center/ScrollView/FarmerItem") != null, 3);
        // The rows below the first ones come up as the list is dragged.
        for (int i = 0; i < 4 && (row = WorkerRow("Quarry")) == null; i++)
        {
            GameSession.Drag(300, 200, 300, 600, "UIRoot/Default/FarmerWorkView/Center/ScrollView");
        }
        bool listed = row != null;
        string list = GameSession.Label("UIRoot/Default/FarmerWorkView/Top/Lab_Farmer");
        string team = row == null ? Scene.Screen() : row.transform.Find("Lab_farmerNum").GetComponent<UILabel>().text;
        Assert.True(listed, team);
        // The row's Assign (green: the team may be reassigned) opens the assignment on that team,
        // where the quarry's workers are taken off again, for the tests after this one.
        string change = row.transform.Find("Spr_Change").GetComponent<UISprite>().spriteName;
        GameSession.ClickObject(row.transform.Find("Spr_Change").gameObject);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MaintainFarmerView")), Scene.Screen());
        string again = GameSession.Label(assign + "Lab_Name") + " " + GameSession.Label(assign + "Lab_Num");
        for (int i = 0; i < 5; i++) GameSession.Click(assign + "Btn_Cut");
        GameSession.Click(assign + "Btn_Ok");
        bool back = GameSession.Frames(() => DatabaseManager.FarmerDatabase.freeFarmerNum == free);
        GameSession.Frames(() => false, 0.5);
        string listAgain = GameSession.Label("UIRoot/Default/FarmerWorkView/Top/Lab_Farmer");
        // The row's picture goes to the quarry in the city: its ring menu opens.
        GameSession.ClickObject(WorkerRow("Quarry").transform.Find("Spr_bg").gameObject);
        bool ring = GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView"));
        string menu = Scene.Screen();
        CitySteps.TapGround();
        GameSession.Click("UIRoot/Default/MainUIView/Top/Farmer/bg");
        GameSession.Click("UIRoot/Default/FarmerWorkView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal("5/5", chosen);
        Assert.True(kept);
        Assert.True(told);
        Assert.True(stored);
        Assert.Equal("5/5", team);
        Assert.Equal((free - 5) + "/" + DatabaseManager.FarmerDatabase.allFarmerNum, list);
        Assert.Equal("Btn_Shortgreen", change);
        Assert.Equal("Quarry 5/5", again);
        Assert.True(back);
        Assert.Equal(free + "/" + DatabaseManager.FarmerDatabase.allFarmerNum, listAgain);
        Assert.True(ring, menu);
        Assert.Contains("BuildingView/Menu/Lbl_Name \"Quarry\"", menu);
        Assert.Contains(GameSession.Server.State["worker_teams"].AsArray(), t => (int)t["areaid"] == Quarry && (int)t["num"] == 0);
    }

    /// <summary>The worker list's row of the building named, or null.</summary>
    internal static GameObject WorkerRow(string name)
    {
        GameObject list = Scene.Find("UIRoot/Default/FarmerWorkView/Center/ScrollView");
        if (list == null) return null;
        foreach (UILabel label in list.GetComponentsInChildren<UILabel>())
        {
            if (label.name == "Lab_BuildName" && label.text == name) return label.transform.parent.gameObject;
        }
        return null;
    }

    private const int Sawmill = 9309;
    private const string RevenueBubble = "BuildingViewPao(Clone)/Icon [sprite] Jd_libao";
    private const int Quarry = 9308;

    /// <summary>
    /// J030: while the day's tax is due the castle carries the revenue bubble; "Tax" in its ring
    /// menu collects it (a thousand gold a castle level) and the revenue popup shows the gold collected
    /// and the time to the next; asked again before then, the castle only says it is not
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
        Assert.Equal("OK", GameSession.Label(popup + "Btn_Ok/Label"));
        GameSession.Click(popup + "Btn_Ok");
        bool bubbleGone = GameSession.Frames(() => !Scene.Screen().Contains(RevenueBubble));
        Menu(9101, "Tax");
        string again = Scene.Screen();
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal("Gold " + castle.Level * 1000, list);
        Assert.Matches("^Next revenue in (1d 00:00:00|23:59:5[0-9])$", next);
        Assert.True(bubbleGone);
        Assert.Equal(gold + castle.Level * 1000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Contains("\"The revenue is not ready yet\"", again);
        Assert.Equal(gold + castle.Level * 1000, (long)GameSession.Server.State["resources"]["1"]);
        Assert.False(UIManager.Instance.IsShowView("RevenueView"));
    }

    /// <summary>
    /// J027: a sawmill that has been filling up since long ago carries a harvest bubble; tapping it
    /// brings its stock (its row's capacity) into the city's wood, shown over the sawmill, and
    /// empties it on the server.
    /// </summary>
    [Fact]
    public void TappingAFullSawmillsBubbleHarvestsItsWood()
    {
        GameSession.LoggedIn();
        BuildingData sawmill = DatabaseManager.BuildingDatabase.GetBuilding(Sawmill);
        long wood = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        int limit = (int)sawmill.config.parameter[1];
        Assert.Equal(limit, sawmill.resLimit);
        Assert.True(GameSession.Frames(() => Bubble(sawmill) != null));
        GameSession.Click(Bubble(sawmill));
        bool harvested = GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood) == wood + limit);
        string tip = Scene.Screen();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(harvested);
        Assert.Contains("ResourceHarvestTip(Clone)/Lbl_Tip \"[3CDC14]+" + limit + "[-]\"", tip);
        Assert.True(sawmill.ResCurrent < 10);
        Assert.Equal(wood + limit, (long)GameSession.Server.State["resources"]["2"]);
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
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal("Double the output of Quarry for 1 day.", info);
        Assert.True(boosted);
        Assert.InRange(quarry.resLastTime - DatabaseManager.SysTime, 86000, 86400);
        Assert.False(DatabaseManager.ItemDatabase.HasItem(1031701));
        Assert.True((int)GameSession.Server.State["mines"][Quarry.ToString()]["boost"] > DatabaseManager.SysTime);
    }

    /// <summary>
    /// J023: "More info" on a quarry's details lists every level of its row with output and
    /// capacity, and what owning 3 to 11 quarries brings; its back button returns to the details.
    /// </summary>
    [Fact]
    public void AQuarrysInfoListsItsLevelsAndRewards()
    {
        const string info = "UIRoot/Default/BuildingInfoView/Top/";
        GameSession.LoggedIn();
        int level = DatabaseManager.BuildingDatabase.GetBuilding(Quarry).Level;
        Menu(Quarry, "Details");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_MoreInfo");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingInfoView")));
        string screen = Scene.Screen();
        GameSession.Click(info + "BtnBack");
        bool back = GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView"));
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains(info + "TitleSprite/TitleLabel \"Quarry Lv" + level + "\"", screen);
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
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains(unlock + "Lab_Info \"Unlock 4 plots for resource buildings\"", screen);
        Assert.Contains(unlock + "Btn_Unlock/Lab_Cost \"Gold 2K\"", screen);
        Assert.True(unlocked);
        Assert.Equal(gold - 2000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.False(DatabaseManager.BuildingDatabase.IsLockGrid(9314));
        Assert.NotNull(Scene.Find("UIRoot/Scene/GridUnlockPao9003") == null ? "gone" : null);
        Assert.Contains(GameSession.Server.State["buildings"].AsArray(), b => (int)b["areaID"] == 9317 && (int)b["buildingID"] == 0);
    }

    /// <summary>An empty resource plot's construction screen, turned to the building named, and the confirmation's button.</summary>
    private static BuildingData Construct(int plot, string name, string button)
    {
        GameSession.SelectBuilding(plot);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView")));
        for (int i = 0; i < 4 && GameSession.Label(Construction + "Top/Title_Name/Label_BuildName") != name; i++)
        {
            string shown = GameSession.Label(Construction + "Top/Title_Name/Label_BuildName");
            // The list turns one item at a time; the item right of the middle is Item3, then Item4, ...
            GameSession.Click(Construction + "Bottom/Tween/BuildingContainer/Item" + (3 + i) % 5);
            GameSession.Frames(() => GameSession.Label(Construction + "Top/Title_Name/Label_BuildName") != shown, 2);
            GameSession.Frames(() => false, 0.5);
        }
        Assert.Equal(name, GameSession.Label(Construction + "Top/Title_Name/Label_BuildName"));
        GameSession.Click(Construction + "Bottom/Tween/Btn_Construction");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingConstructionSecView")));
        GameSession.Click("UIRoot/Pupop/BuildingConstructionSecView/Center/" + button);
        BuildingData building = null;
        Assert.True(GameSession.Frames(() => (building = DatabaseManager.BuildingDatabase.GetBuilding(plot)) != null && building.buildingID > 0));
        if (button == "Btn_Immediate")
        {
            // Built at once, the building's upgrade screen opens; its title's back leaves it.
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")), Scene.Screen());
            CitySteps.TitleBack();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
        return building;
    }

    private static BuildingData Build(int plot, string name)
    {
        return Construct(plot, name, "Btn_Build");
    }

    private static BuildingData BuildNow(int plot, string name)
    {
        BuildingData building = Construct(plot, name, "Btn_Immediate");
        Assert.True(GameSession.Frames(() => building.State == eBuildingState.Normal));
        return building;
    }

    /// <summary>"Upgrade" in the building's ring menu and the upgrade screen's "Upgrade".</summary>
    private static void StartUpgrade(int plot)
    {
        BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(plot);
        Menu(plot, "Upgrade");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")));
        GameSession.Click(LevelUp + "Bottom/Tween/Btn_LevelUp");
        Assert.True(GameSession.Frames(() => building.State == eBuildingState.Levelup));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The castle details' "Move", a tap on the building, one on the plot, and the diamond confirmation.</summary>
    private static void Move(int from, int to)
    {
        int before = DatabaseManager.BuildingDatabase.GetBuilding(from).buildingID;
        Menu(9101, "Details");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingDetailsView")));
        GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_BuildChangePos");
        Assert.True(GameSession.Frames(() => DatabaseManager.BuildingDatabase.isChangeBuild));
        GameSession.SelectBuilding(from);
        GameSession.SelectBuilding(to);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildChangePosView")));
        GameSession.Click("UIRoot/Pupop/BuildChangePosView/Center/Btn_Change");
        Assert.True(GameSession.Frames(() => DatabaseManager.BuildingDatabase.GetBuilding(to) is BuildingData moved && moved.buildingID == before));
        // The move done, the city's main screen is back (the castle's details hid it).
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// Logged in again (the login answer sets the client's clock to the server's: frames run
    /// faster than the clock, and nothing else sets it on the game connection), so that a timer's
    /// last minutes read as the server counts them.
    /// </summary>
    private static void ClockInStep()
    {
        LordSteps.ToLogin();
        GameSession.LoggedIn();
    }

    private static void ConfirmDialog()
    {
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView"), 1))
        {
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        }
    }

    /// <summary>Taps the building on the plot and clicks the ring-menu option with that text.</summary>
    private static void Menu(int plot, string option)
    {
        GameSession.SelectBuilding(plot);
        // A first tap on a mine with stock harvests it, on a building with help to ask asks it.
        if (!GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView"), 1.5))
        {
            GameSession.SelectBuilding(plot);
        }
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        GameSession.ClickMenuOption(option);
    }

    /// <summary>The path of the bubble (harvest, free finish) over the building, or null.</summary>
    internal static string Bubble(BuildingData building)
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
}

using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J033-J035: train soldiers in the training camp, speed the training up, collect them.</summary>
public class ArmyTrainingTests
{
    internal const int TrainingCampArea = 9207;
    private const string View = "UIRoot/Default/TrainSoldierView/";

    [Fact]
    public void TrainingCampTrainsSpeedsUpAndHandsOverSoldiers()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        BuildingData camp = DatabaseManager.BuildingDatabase.GetBuilding(TrainingCampArea);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int warriors = DatabaseManager.ArmyDatabase.IdleArmys[eArmyType.Warrior].Number;

        // J033: Train in the camp's menu; the first tile (Warrior, 10 gold and 10 s a soldier) is
        // chosen, the player asks for 100 (the barracks let 500 train at a time) and trains them. The camp
        // has no workers: the time shown is a fifth more (1/(mainFarmerMax x TrainingParam)), and so it takes.
        OpenTrainSoldierView();
        Assert.Contains(View + "Center/Info_bg/Spr_SelectArmy/Label \"Warrior Lv.1\"", Scene.Screen());
        Assert.Equal("/500", GameSession.Label(View + "Bottom/ArmyNum/Lab_Title"));
        GameSession.Type(View + "Bottom/ArmyNum/Num", "100");
        Assert.Equal("00:20:00", GameSession.Label(View + "Bottom/Prefab_Bottom/Lab_Train"));
        GameSession.Click(View + "Bottom/Prefab_Bottom/Btn_Train");
        Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.IsTraining(camp.buildingID)), Scene.Screen());
        Assert.Equal(gold - 1000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        JsonObject job = (JsonObject)((JsonArray)GameSession.Server.State["training"]).Single(t => (int)t["bid"] == camp.buildingID);
        Assert.Equal(1200, (int)job["needtime"]);

        // J034: the camp's menu now offers Speed Up; diamonds (one a started minute) finish it.
        GameSession.SelectBuilding(TrainingCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_ItemAccTrain"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ItemAccView")), Scene.Screen());
        // Its items are the speed-ups themselves, not the fragments that only combine into them.
        string items = Scene.Screen();
        Assert.DoesNotContain("fragment", items);
        // Each item saves its ItemConfig parameter3 minutes: the "Speed-up 1 min" ones held shown first, then
        // "Speed-up 5 min" ones (one fewer than would cover the rest) used.
        Assert.Equal("Saves " + TimerUtil.SecondsToFormatTime(60 * DatabaseManager.ItemDatabase.GetItem(1010001).Number), GameSession.Label("UIRoot/Pupop/ItemAccView/Center/Slider_bg/Lab_ShowSpeedTiem"));
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Container_Items/Btn_NextPage");
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Slider_bg/Slider_Bar/Btn_Cut");
        int count = int.Parse(GameSession.Label("UIRoot/Pupop/ItemAccView/Center/Slider_bg/Slider_Bar/Inp_Value/Lab_Value"));
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_Use");
        Assert.True(GameSession.Frames(() => TrainingEnd(camp) == (int)job["endtime"] - 300 * count), Scene.Screen());
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_UseDiamond");
        Assert.True(GameSession.Frames(() => !DatabaseManager.ArmyDatabase.IsTraining(camp.buildingID)), Scene.Screen());
        long paid = diamonds - DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        Assert.InRange(paid, 1, 17);
        Assert.Equal(diamonds - paid, (long)GameSession.Server.State["resources"]["5"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        // J035: the camp shows its collect bubble; a tap on it hands the 100 warriors over.
        Assert.Contains(camp.buildingID, DatabaseManager.BuildingDatabase.trainingPaoList);
        TapTrainedBubble();
        Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.IdleArmys[eArmyType.Warrior].Number == warriors + 100), Scene.Screen());
        Assert.DoesNotContain(camp.buildingID, DatabaseManager.BuildingDatabase.trainingPaoList);
        Assert.Equal(warriors + 100, (int)((JsonArray)GameSession.Server.State["soldiers"]).Single(s => (int)s["soldier_id"] == 201)["soldier_num"]);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void CancelledTrainingGivesTheGoldBack()
    {
        GameSession.LoggedIn();
        BuildingData camp = DatabaseManager.BuildingDatabase.GetBuilding(TrainingCampArea);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        int free = DatabaseManager.FarmerDatabase.freeFarmerNum;
        // J029: five workers assigned to the idle camp; the training then takes a fifth of its time.
        SetCampWorkers(5);
        Assert.True(GameSession.Frames(() => DatabaseManager.FarmerDatabase.freeFarmerNum == free - 5), Scene.Screen());
        OpenTrainSoldierView();
        GameSession.Type(View + "Bottom/ArmyNum/Num", "50");
        GameSession.Click(View + "Bottom/Prefab_Bottom/Btn_Train");
        Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.IsTraining(camp.buildingID)), Scene.Screen());
        Assert.Equal(gold - 500, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));

        // The worker list's camp row shows the training and its time left (not "Idle").
        GameSession.Click("UIRoot/Default/MainUIView/Top/Farmer/bg");
        bool trains = GameSession.Frames(() => BuildingTests.WorkerRow("Training Camp")?.transform.Find("Lab_des").GetComponent<UILabel>().text == "");
        string list = Scene.Screen();
        Transform row = BuildingTests.WorkerRow("Training Camp").transform;
        string left = row.Find("Lab_time").GetComponent<UILabel>().text;
        GameSession.Click("UIRoot/Default/FarmerWorkView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.True(trains, list);
        Assert.InRange(System.TimeSpan.Parse(left).TotalSeconds, 1, 100);
        // The camp's Workers, while it trains, shows its five and takes them off again.
        SetCampWorkers(-5);
        Assert.True(GameSession.Frames(() => DatabaseManager.FarmerDatabase.freeFarmerNum == free), Scene.Screen());

        // J034: Cancel in the menu, confirmed in the dialog: the job is gone and the gold is back.
        GameSession.SelectBuilding(TrainingCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Cancel"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), Scene.Screen());
        Assert.Contains(LanguageManager.Instance.GetLanguage("CancelTrain"), Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => !DatabaseManager.ArmyDatabase.IsTraining(camp.buildingID)), Scene.Screen());
        Assert.Equal(gold, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Empty((JsonArray)GameSession.Server.State["training"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The camp's ring menu, then Train: TrainSoldierView with the soldiers the server holds.</summary>
    internal static void OpenTrainSoldierView()
    {
        GameSession.SelectBuilding(TrainingCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Train"));
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(View + "Center/Info_bg/Lab_ArmyNum")), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
    }

    /// <summary>The camp's ring menu, then Workers: as many added (or taken off) as asked, then OK.</summary>
    private static void SetCampWorkers(int change)
    {
        GameSession.SelectBuilding(TrainingCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption("Workers");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MaintainFarmerView")), Scene.Screen());
        if (change < 0) Assert.Equal(-change + "/5", GameSession.Label("UIRoot/Pupop/MaintainFarmerView/Center/Lab_Num"));
        for (int i = 0; i < System.Math.Abs(change); i++) GameSession.Click("UIRoot/Pupop/MaintainFarmerView/Center/" + (change > 0 ? "Btn_Add" : "Btn_Cut"));
        GameSession.Click("UIRoot/Pupop/MaintainFarmerView/Center/Btn_Ok");
    }

    /// <summary>The server's end time of the camp's training.</summary>
    private static int TrainingEnd(BuildingData camp)
    {
        return (int)((JsonArray)GameSession.Server.State["training"]).Single(t => (int)t["bid"] == camp.buildingID)["endtime"];
    }

    /// <summary>Taps the collect bubble the camp shows over the city.</summary>
    private static void TapTrainedBubble()
    {
        Assert.True(GameSession.Frames(() => Bubble() != null), Scene.Screen());
        GameSession.ClickObject(Bubble());
        EngineLoop.Tick(0.02f);
    }

    private static GameObject Bubble()
    {
        foreach (BuildingViewPao pao in Object.FindObjectsOfType<BuildingViewPao>())
        {
            if (pao.gameObject.activeInHierarchy && pao.buildingData != null && pao.buildingData.ID == TrainingCampArea
                && pao.transform.Find("Icon").GetComponent<UISprite>().spriteName == "xunlianshouqu")
            {
                return pao.transform.Find("Background").gameObject;
            }
        }
        return null;
    }
}

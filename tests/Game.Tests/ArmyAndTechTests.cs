using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J033-J046: army and training, hospital, technology, city defence and siege weapons.</summary>
public class ArmyAndTechTests
{
    private const int MedicalTentArea = 9212;
    private const int MilitaryCampArea = 9213;

    /// <summary>
    /// J036: the dragon camp's Troops option shows the soldiers the server holds, a march out (100 warriors
    /// gathering at the lumber camp) in a row of its own; a troop set is saved; the march recalled and home,
    /// its row is gone.
    /// </summary>
    [Fact]
    public void MilitaryCampShowsTroopsAndSavesATroopSet()
    {
        GameSession.LoggedIn();
        MarchQueueTests.Gather(297, 403);
        OpenTroopDetails();
        string view = "UIRoot/Default/TroopDetailsView/Top/ArmyState/";
        // All soldiers: those in the city, on the marches and in the hospital (wounded or healed, not yet back).
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(view + "Value_ArmyCount \"" + MathUtil.SetDiamondNum(Held("soldiers") + Marching() + Held("wounded") + Held("healed")) + "\"")), Scene.Screen());
        Assert.Contains(view + "Value_IdleArmy \"" + MathUtil.SetDiamondNum(Held("soldiers")) + "\"", Scene.Screen());
        Assert.Contains(view + "Value_TroopQueue \"" + GameSession.Server.State["marches"].AsArray().Count + "/" + (int)GameSession.Server.State["march_all"] + "\"", Scene.Screen());
        // The march's row: where it goes, what it does, its soldiers; unfolded, the warriors.
        string march = TroopRow("X:297,Y:403");
        Assert.Equal("Gathering", GameSession.Label(march + "Lab_State"));
        Assert.Equal("Details:100", GameSession.Label(march + "Lab_ArmyNum"));
        GameSession.Click(march + "Btn_Unfold");
        Assert.Equal("100", GameSession.Label(march + "ArmyInfo/FiveArmyDetailItem(Clone)/ArmyItem1/BgNum/Lbl_Num"));
        // The siege weapons held (soldier ids above 300) are counted, all of them idle.
        int machines = ((JsonArray)GameSession.Server.State["soldiers"]).Where(s => (int)s["soldier_id"] > 300).Sum(s => (int)s["soldier_num"]);
        Assert.Contains("TroopDetailsView/Top/Siege/Lab_All \"Siege weapons: " + machines + "\"", Scene.Screen());
        Assert.Contains("TroopDetailsView/Top/Siege/Lab_Other \"Idle: " + machines + "\"", Scene.Screen());

        // Set 2: more warriors than the city holds are asked for; the set keeps those it holds.
        int warriors = DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior);
        GameSession.Click("UIRoot/Default/TroopDetailsView/Top/SetTroops/Btn_Set2");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SetTroopView")), Scene.Screen());
        Assert.Contains("Lab_Title \"Troop set 2\"", Scene.Screen());
        GameSession.Type("UIRoot/Default/SetTroopView/Center/ArmyScroll/ArmyGrid/201/Num", "999999");
        GameSession.Click("UIRoot/Default/SetTroopView/Bottom/Btn_Save");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TroopDetailsView")), Scene.Screen());
        JsonNode set = ((JsonArray)GameSession.Server.State["formations"]).Single(f => (int)f["seq"] == 2);
        Assert.Equal(201, (int)set["soldier"][0]["soldier_id"]);
        Assert.Equal(warriors, (int)set["soldier"][0]["soldier_num"]);
        Assert.Equal(warriors, DatabaseManager.ArmyDatabase.GetFormation(2)[0].soldier_num);
        Assert.Equal("biandui_light", Scene.Find("UIRoot/Default/TroopDetailsView/Top/SetTroops/Btn_Set2").GetComponent<UISprite>().spriteName);
        GameSession.Click("UIRoot/Default/TroopDetailsView/Top/Btn_Back");

        // Recalled from the march queue, the warriors come home; the troops list no row for them.
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/BattleQueueView/Top/Scroll View/BattleQueueItem") != null));
        GameSession.Click(MarchQueueTests.RowOf("X:297 Y:403") + "Spr_Call");
        GameSession.Click("UIRoot/Pupop/BattleRecallView/Center/RecallBtn");
        WayHome.CloseScreens();
        Assert.True(GameSession.Frames(() => !GameSession.Server.State["marches"].AsArray().Any(m => (int?)m["start"]?["x"] == 297 || (int?)m["end"]?["x"] == 297), 60));
        OpenTroopDetails();
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(view + "Value_TroopQueue \"" + GameSession.Server.State["marches"].AsArray().Count + "/")), Scene.Screen());
        Assert.Null(TroopRow("X:297,Y:403"));
        GameSession.Click("UIRoot/Default/TroopDetailsView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The troops' row of the march at the place (another test's march may be listed too), or null.</summary>
    private static string TroopRow(string place)
    {
        const string Row = "UIRoot/Default/TroopDetailsView/Top/Scroll View/Table/TroopDetailsItem(Clone)";
        for (int n = 1; Scene.Find(Row + "#" + n) != null; n++)
        {
            if (GameSession.Label(Row + "#" + n + "/Lab_Crood") == place) return Row + "#" + n + "/";
        }
        return null;
    }

    /// <summary>The soldiers on the server's marches.</summary>
    private static int Marching()
    {
        return GameSession.Server.State["marches"].AsArray().Sum(m => ((JsonArray)m["army"] ?? new JsonArray()).Sum(s => (int)s["armyNum"]));
    }

    /// <summary>J037: Dismiss in the troop details: the soldiers chosen leave the city.</summary>
    [Fact]
    public void DismissedSoldiersLeaveTheCity()
    {
        GameSession.LoggedIn();
        int warriors = DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior);
        OpenTroopDetails();
        GameSession.Click("UIRoot/Default/TroopDetailsView/Bottom/Btn_GoOut");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("GoOutView")), Scene.Screen());
        // The first row holds the warriors (a row the march screen had keeps the name it gave it, e.g. Army201).
        Transform rows = Scene.Find("UIRoot/Default/GoOutView/Top/ArmyScroll/ArmyGrid").transform;
        string row = "UIRoot/Default/GoOutView/Top/ArmyScroll/ArmyGrid/" + Enumerable.Range(0, rows.childCount).Select(rows.GetChild).First(r => r.gameObject.activeSelf).name + "/";
        Assert.StartsWith("[FFFFFF]Warrior[-]", GameSession.Label(row + "Info"));
        GameSession.Type(row + "Num", "20");
        Assert.Contains("ChangeArmyNum \"Chosen: 20\"", Scene.Screen());
        GameSession.Click("UIRoot/Default/GoOutView/Bottom/GoOutBtn");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button1");
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("GoOutView")), Scene.Screen());
        Assert.Equal(warriors - 20, DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior));
        Assert.Equal(warriors - 20, (int)((JsonArray)GameSession.Server.State["soldiers"]).Single(s => (int)s["soldier_id"] == 201)["soldier_num"]);
        GameSession.Click("UIRoot/Default/TroopDetailsView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static void OpenTroopDetails()
    {
        GameSession.SelectBuilding(MilitaryCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_TroopDetails"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TroopDetailsView")), Scene.Screen());
    }

    /// <summary>The soldiers in one of the server's lists (soldiers, wounded, healed).</summary>
    private static int Held(string list)
    {
        return ((JsonArray)GameSession.Server.State[list] ?? new JsonArray()).Sum(s => (int)s["soldier_num"]);
    }

    /// <summary>J040: the medical tent's mode changes for the SwitchMadicalTentAttributeCost diamonds (100).</summary>
    [Fact]
    public void MedicalTentSwitchesToProtectResources()
    {
        GameSession.LoggedIn();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.SelectBuilding(MedicalTentArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());

        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_DelayDeadTime"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");

        BuildingData tent = DatabaseManager.BuildingDatabase.GetBuilding(MedicalTentArea);
        Assert.True(GameSession.Frames(() => tent.eResMode == eResMode.ProtectCurrency));
        JsonArray stored = (JsonArray)GameSession.Server.State["login"]["madicalTent"];
        Assert.Equal((int)eResMode.ProtectCurrency, (int)stored[0]["attributeType"]);
        Assert.Equal(diamonds - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(diamonds - 100, (long)GameSession.Server.State["resources"]["5"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Tasks, activities, lucky games, rankings, friends, the guide and the common popups (J064-J076, J126-J136).
/// </summary>
public class TasksAndEventsTests
{
    private const string Task = "UIRoot/Default/TaskView/";

    /// <summary>
    /// J064: the task board shows the main task the server listed; a finished one is claimed with
    /// Btn_Main, the reward lands in the player's gold and the alert says so.
    /// </summary>
    [Fact]
    public void FinishedMainTaskIsClaimedFromTheTaskBoard()
    {
        EventSteps.InCity();
        // The login carries the task board.
        Assert.True(GameSession.Frames(() => DatabaseManager.TaskDataBase.mainTask.ID == 1001));
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Task");
        Assert.True(GameSession.Frames(() => Scene.Find(Task + "Main/Lbl_MainTask") != null));
        Assert.Equal("Upgrade the castle (5)", Scene.Find(Task + "Main/Lbl_MainTask").GetComponent<UILabel>().text);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        GameSession.Click(Task + "Main/Btn_Main");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 500));
        string alert = Scene.Find("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label").GetComponent<UILabel>().text;
        GameSession.Click(Task + "Top/Btn_Back");

        Assert.Equal("Reward claimed: Gold x500", alert);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("TaskView"));
    }

    /// <summary>
    /// J126: the leaderboards list the lords the server keeps by power (every account's and the map's
    /// with a power, equal powers by uid) with the player's own place, and the alliances by honour; a
    /// second look shows the place unchanged. The rank bubble over the events ship opens them too.
    /// </summary>
    [Fact]
    public void LeaderboardShowsTheTopLordsAndThePlayersPlace()
    {
        const string board = "UIRoot/Default/RankboardView/";
        EventSteps.InCity();
        // The lord's head, the settings of the lord's details, then the rank row's button.
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/ScrollView/Grid/Spr_Rank/Btn_GoTo");
        string mine = board + "Bottom/Panel/PersonBottom/PersomObj/";
        Assert.True(GameSession.Frames(() => Scene.Find(mine + "LabRank") != null
            && Scene.Screen().Contains("PersonItem/LabName") && Scene.Screen().Contains("AllianceItem/LabAllianceName")), Scene.Screen());
        string screen = Scene.Screen();
        JsonObject state = GameSession.Server.State;
        JsonNode file = JsonNode.Parse(File.ReadAllText(Path.Combine(Resources.RootPath, "../../stubs/GameServer/player.json")));
        var lords = file["accounts"].AsArray().Select(a => GameSession.Server.StateOf((string)a))
            .Select(s => (uid: (long)s["uid"], name: (string)s["name"], power: (int?)s["power"] ?? 0))
            .Concat(state["lords"].AsArray().Where(l => l["power"] != null).Select(l => (uid: (long)l["uid"], name: (string)l["nickname"], power: (int)l["power"])))
            .OrderByDescending(l => l.power).ThenBy(l => l.uid).ToList();
        Assert.DoesNotContain("PersonScrollView/PersonItem/LabName \"" + lords[4].name + "\"", screen);
        // A drag on the list brings the lords past the fourth into view.
        GameSession.Drag(360, 300, 360, 800, board + "Top/DragPage/Page2/PersonScrollView");
        Assert.True(GameSession.Frames(() => lords.Skip(4).Any(l => Scene.Screen().Contains("PersonScrollView/PersonItem/LabName \"" + l.name + "\""))), Scene.Screen());
        GameSession.Click(board + "TopLeft/Btn_Back");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/TitleInfo/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");

        Assert.Contains(mine + "LabName \"" + DatabaseManager.PlayerDatabase.Player.nickName + "\"", screen);
        Assert.Contains(mine + "LabRank \"" + (lords.FindIndex(l => l.uid == (long)state["uid"]) + 1) + "\"", screen);
        Assert.Contains("PersonScrollView/PersonItem/LabName \"" + lords[0].name + "\"", screen);
        Assert.Contains("PersonScrollView/PersonItem/LabName \"" + lords[1].name + "\"", screen);
        Assert.Contains("AllianceScrollView/AllianceItem/LabAllianceName \"" + file["alliances"].AsArray().MaxBy(a => (int)a["honour"])["a_name"] + "\"", screen);
        Assert.False(UIManager.Instance.IsShowView("RankboardView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());

        BuildingData ship = DatabaseManager.BuildingDatabase.GetOtherBuilding(eBuildingType.Ship);
        Assert.True(GameSession.Frames(() => BuildingTests.Bubble(ship) != null), Scene.Screen());
        GameSession.Click(BuildingTests.Bubble(ship));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("RankboardView") && Scene.Screen().Contains(mine + "LabNoChange")), Scene.Screen());
        Assert.DoesNotContain(mine + "LabChange", Scene.Screen());
        // The board's Back always goes to the settings.
        GameSession.Click(board + "TopLeft/Btn_Back");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/TitleInfo/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J068: the events building asks for the running events (8311) and the activity centre lists
    /// them with name, description and time left.
    /// </summary>
    [Fact]
    public void ActivityCentreListsTheRunningEvents()
    {
        const string row = "UIRoot/Default/ActivityListView/Top/Scroll View/Grid/ActivityListItem(Clone)/";
        EventSteps.InCity();
        // The events ship (eBuildingType.Ship, the first plot of OtherBuildingConfig).
        GameSession.SelectBuilding(1);
        Assert.True(GameSession.Frames(() => Scene.Find(row + "Spr_Top/Spr_title/Lab_Name") != null));
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");

        Assert.Contains(row + "Spr_Top/Spr_title/Lab_Name \"Six-Day Conquest\"", screen);
        Assert.Contains(row + "SpriteBg/Lab_Des \"Grow your city for six days and win rewards\"", screen);
        Assert.Contains(row + "SpriteBg/Lab_Time \"Ends in ", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("ActivityListView"));
    }

    private const string Invite = "UIRoot/Default/FBInviteView/";

    /// <summary>The sign-in ship: the third plot of OtherBuildingConfig, a level plot (GridConfig) with its own menu.</summary>
    private const int SignInShip = 3;

    /// <summary>
    /// J128: the invite building shows both chest rows from the server (8401); a reached chest is
    /// claimed (8403), its diamonds land in the player's purse and the chest shows open.
    /// </summary>
    [Fact]
    public void ReachedInviteChestIsClaimedAndOpens()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(SignInShip);
        GameSession.ClickMenuOption("Invite");
        Assert.True(GameSession.Frames(() => Scene.Find(Invite + "Top/UIScrollView/UIGrid/FBInviteItem(Clone)/Lab1") != null));
        Transform levelRow = Scene.Find(Invite + "Top/UIScrollView/UIGrid").transform.GetChild(1);
        Transform chest = levelRow.Find("Progress/Foreground").GetChild(0);
        Assert.Equal("Friends who grow their castle bring you chests", levelRow.Find("Lab1").GetComponent<UILabel>().text);
        Assert.Equal("5", chest.Find("Label").GetComponent<UILabel>().text);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);

        GameSession.ClickObject(chest.Find("show").gameObject);
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds + 50));
        bool opened = chest.Find("open").gameObject.activeSelf && !chest.Find("show").gameObject.activeSelf;
        GameSession.Click(Invite + "Top/Btn_Back");

        Assert.True(opened);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("FBInviteView"));
    }

    /// <summary>
    /// J128: inviting needs an account bound to Facebook; without one the game says so and asks
    /// Facebook for nothing.
    /// </summary>
    [Fact]
    public void InvitingWithoutABoundAccountShowsTheTip()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(SignInShip);
        GameSession.ClickMenuOption("Invite");
        Assert.True(GameSession.Frames(() => Scene.Find(Invite + "Bottom/Btn_Invite") != null));

        GameSession.Click(Invite + "Bottom/Btn_Invite");
        string tip = Scene.Find("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label").GetComponent<UILabel>().text;
        GameSession.Click(Invite + "Top/Btn_Back");

        Assert.Equal("Bind your account to Facebook to invite friends", tip);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string SignIn = "UIRoot/Secondary/ContinueSignInView/Center/";

    /// <summary>
    /// J069: the sign-in ship's menu opens the sign-in popup (a Lua view) on a day not yet signed;
    /// signing in (7002) pays the day's item and counts the day; a second tap asks for nothing more.
    /// </summary>
    [Fact]
    public void DailySignInPaysTheDaysItemOnce()
    {
        EventSteps.InCity();
        int held = DatabaseManager.ItemDatabase.GetItem(1010001).Number;
        GameSession.SelectBuilding(SignInShip);
        GameSession.ClickMenuOption("Sign In");
        Assert.True(GameSession.Frames(() => GameSession.Label(SignIn + "Lab_Days") != null));
        string days = GameSession.Label(SignIn + "Lab_Days");
        string reward = GameSession.Label(SignIn + "Lab_Reward");
        string button = GameSession.Label(SignIn + "Btn_Sign/Label");

        GameSession.Click(SignIn + "Btn_Sign");
        Assert.True(GameSession.Frames(() => GameSession.Label(SignIn + "Lab_Days") == "Days signed in: 3"));
        GameSession.Click(SignIn + "Btn_Sign");
        GameSession.Frames(() => false, 0.5);
        string signed = GameSession.Label(SignIn + "Btn_Sign/Label");
        string daysAfter = GameSession.Label(SignIn + "Lab_Days");
        GameSession.Click(SignIn + "Btn_Close");

        Assert.Equal("Days signed in: 2", days);
        Assert.Equal("Today's reward: x3", reward);
        Assert.Equal("Sign in", button);
        Assert.Equal("Signed in today", signed);
        Assert.Equal("Days signed in: 3", daysAfter);
        Assert.Equal(held + 3, DatabaseManager.ItemDatabase.GetItem(1010001).Number);
        Assert.Equal(3, (int)GameSession.Server.State["signin"]["count"]);
        Assert.False(UIManager.Instance.IsShowView("ContinueSignInView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

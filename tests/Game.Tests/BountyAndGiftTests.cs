using UnityEngine;
using Xunit;

/// <summary>The pub's bounty board (J066), the development assistant (J067) and the gift packs (J062).</summary>
public class BountyAndGiftTests
{
    private const string Board = "UIRoot/Default/RewardView/";

    /// <summary>The pub: the second plot of OtherBuildingConfig.</summary>
    private const int Pub = 2;

    private static long Diamonds()
    {
        return DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
    }

    /// <summary>
    /// J066: the pub opens the bounty board (4001). The mission whose fragments the lord holds is
    /// completed (4004): its two fragments go, its gold pack comes and a mission takes its slot. An
    /// upgrade (4002) for 100 diamonds raises every mission a quality; the free refresh (4003),
    /// asked about since the board holds good missions, draws a new board and starts its cooldown;
    /// a refresh within the cooldown costs MissionRefreshCost diamonds.
    /// </summary>
    [Fact]
    public void BountyBoardCompletesUpgradesAndRefreshes()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(Pub);
        Assert.True(GameSession.Frames(() => GameSession.Label(Board + "Top/Panel/Spr_taskTitle/Lab_taskName") == "Lost Fragments"), Scene.Screen());
        string opened = Scene.Screen();
        int fragments = DatabaseManager.ItemDatabase.GetItem(1020002).Number;
        int packs = DatabaseManager.ItemDatabase.HasItem(1030101) ? DatabaseManager.ItemDatabase.GetItem(1030101).Number : 0;

        GameSession.Click(Board + "Top/Panel/Btn_receive");
        Assert.True(GameSession.Frames(() => GameSession.Label(Board + "Bottom/Lab_TodayTaskCount") == "Missions left today: 9"));
        int fragmentsAfter = DatabaseManager.ItemDatabase.GetItem(1020002).Number;
        int packsAfter = DatabaseManager.ItemDatabase.GetItem(1030101).Number;
        System.Text.Json.Nodes.JsonArray slots = GameSession.Server.State["bounties"]["missionbarOne"].AsArray();
        int[] before = new int[3];
        for (int i = 0; i < 3; i++) before[i] = (int)slots[i]["mid"];
        long diamonds = Diamonds();
        long stored = (long)GameSession.Server.State["resources"]["5"];

        GameSession.Click(Board + "Bottom/Prefab_Bottom/Btn_Updata");
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
        Assert.True(GameSession.Frames(() => Diamonds() == diamonds - 100));
        int[] upgraded = new int[3];
        for (int i = 0; i < 3; i++) upgraded[i] = (int)GameSession.Server.State["bounties"]["missionbarOne"][i]["mid"];

        GameSession.Click(Board + "Bottom/Prefab_Bottom/Btn_Refresh");
        string ask = GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => GameSession.Label(Board + "Bottom/Prefab_Bottom/Lab_Time") != null));
        string refreshed = Scene.Screen();
        GameSession.Click(Board + "Bottom/Prefab_Bottom/Btn_Refresh");
        string askPaid = GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        bool paid = GameSession.Frames(() => Diamonds() == diamonds - 110);
        GameSession.Click(Board + "Top/Btn_Back");

        Assert.Contains(Board + "Top/Lbl_Title \"Bounty Missions\"", opened);
        Assert.Contains(Board + "Bottom/Lab_TodayTaskCount \"Missions left today: 10\"", opened);
        Assert.Contains(Board + "Bottom/TaskContainer/Task2/Lab_Name \"Timber Order\"", opened);
        Assert.Equal(fragments - 2, fragmentsAfter);
        Assert.Equal(packs + 1, packsAfter);
        Assert.Equal(1, (int)GameSession.Server.State["bounties"]["completenum"]);
        for (int i = 0; i < 3; i++) Assert.Equal(before[i] % 10 < 5 ? before[i] + 1 : before[i], upgraded[i]);
        Assert.Equal("Refresh and give up the good missions on the board?", ask);
        Assert.Contains(Board + "Bottom/Prefab_Bottom/Btn_Refresh/refresh \"   10\"", refreshed);
        Assert.Equal("Spend diamonds to refresh the missions now?", askPaid);
        Assert.True(paid);
        Assert.Equal(stored - 110, (long)GameSession.Server.State["resources"]["5"]);
        Assert.False(UIManager.Instance.IsShowView("RewardView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Assistant = "UIRoot/Pupop/AssistanceView/Center/BackGround/";

    /// <summary>
    /// J067: the assistant lists the march queue and today's bounty missions (8038), steps through
    /// its tips, and its bounty row's "Go" opens the pub's board.
    /// </summary>
    [Fact]
    public void AssistantListsTheQueuesAndGoesToTheBounties()
    {
        EventSteps.InCity();
        Assert.Equal("Assistant", GameSession.Label("UIRoot/Default/MainUIView/Menu/Grid/Btn_AssistanceView/Label"));
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_AssistanceView");
        Assert.True(GameSession.Frames(() => GameSession.Label(Assistant + "TipGroup1/Lbl_Title") != null));
        string screen = Scene.Screen();
        string tip = GameSession.Label(Assistant + "Lbl_Help");
        GameSession.Click(Assistant + "Btn_Right");
        string next = GameSession.Label(Assistant + "Lbl_Help");

        GameSession.Click(Assistant + "TipGroup2/Btn_Send");
        bool board = GameSession.Frames(() => GameSession.Label(Board + "Bottom/Lab_TodayTaskCount") != null);
        GameSession.Click(Board + "Top/Btn_Back");

        Assert.Contains(Assistant + "TipGroup1/Lbl_Title \"Marches " + DatabaseManager.ArmyDatabase.currentTeam + "/" + DatabaseManager.BattleDatabase.GetMaxQueue() + "\"", screen);
        Assert.Contains(Assistant + "TipGroup2/Lbl_Title \"Bounty missions " + DatabaseManager.MissionDatabase.FinishCount + "/10\"", screen);
        Assert.NotEqual(tip, next);
        Assert.StartsWith("Tip ", next);
        Assert.True(board);
        Assert.False(UIManager.Instance.IsShowView("AssistanceView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J063: the login asks for the lord's protection (4101) and the time-limited gift (8910); a lord
    /// under new-player protection is known as such, and the gift on offer is held. J114: its attack on Iron
    /// Wolf asks first; once OK'd, the march goes and the protection ends on the server too.
    /// </summary>
    [Fact]
    public void LoginBringsTheProtectionAndTheTimedGift()
    {
        EventSteps.InCity();
        LordSteps.LogInAs("shield0001");
        string name = GameSession.Label("UIRoot/Default/MainUIView/TopLeft/Lbl_Name");
        bool newPlayer = DatabaseManager.PlayerDatabase.IsNewPlayer();
        GiftDatabase gifts = DatabaseManager.GiftDatabase;
        long[] gift = { gifts.limitGiftId, gifts.limitGiftEndTime, gifts.limitGiftMaxCount };
        WorldMapTests.EnterMap();
        GameSession.TapTile(296, 397);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Attack");
        GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army201/Num", "10");
        GameSession.Click("UIRoot/Default/BattleView/Bottom/BattleBtn");
        string asked = GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => GameSession.Server.StateOf("shield0001")["marches"]?.AsArray().Count > 0), Scene.Screen());
        int protectEnd = (int)GameSession.Server.StateOf("shield0001")["protect"]["attEnd"];
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal("Lord Shield", name);
        Assert.True(newPlayer);
        Assert.Equal(new long[] { 1320101, 2000000000, 1 }, gift);
        Assert.Equal("Marching out ends your protection. Go on?", asked);
        Assert.Equal(0, protectEnd);
        Assert.False(DatabaseManager.PlayerDatabase.IsNewPlayer());
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Gift = "UIRoot/Pupop/GiftDetailsView/Center/";

    /// <summary>
    /// J062: a lord offered a gift pack (7601) gets it popped up after the login: its name, diamonds,
    /// time left, rewards and price. A reward's tap shows its details (GiftItemDetailsView); buying
    /// asks the platform store, which is not there.
    /// </summary>
    [Fact]
    public void OfferedGiftPackPopsUpWithItsRewards()
    {
        EventSteps.InCity();
        LordSteps.LogInAs("offer0001");
        bool popped = GameSession.Frames(() => UIManager.Instance.IsShowView("GiftDetailsView"), 2);
        string offer = Scene.Screen();
        string time = GameSession.Label(Gift + "Lab_Time");
        GameSession.Click(Gift + "Items/Item1");
        string item = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/GiftItemDetailsView/Top/Btn_Back");
        GameSession.Click(Gift + "Items/Item2");
        string gold = GameSession.Label("UIRoot/Pupop/GiftItemDetailsView/Center/Spr_Title/Lab_ItemName");
        GameSession.Click("UIRoot/Pupop/GiftItemDetailsView/Top/Btn_Back");
        GameSession.Click(Gift + "Btn_Buy");
        string store = GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label");
        GameSession.Click(Gift + "Btn_Close");
        bool closed = !UIManager.Instance.IsShowView("GiftDetailsView");
        LordSteps.LogInAs(GameSession.Account);

        Assert.True(popped, offer);
        Assert.Contains(Gift + "Lab_Name \"Lord's Starter Pack\"", offer);
        Assert.Contains(Gift + "Lab_Gems \"Diamonds x300\"", offer);
        // The time left is the stored end less the server's clock at the login.
        Assert.StartsWith("Offer ends in ", time);
        int[] hms = System.Array.ConvertAll(time.Substring(14).Split(':'), int.Parse);
        long end = (long)GameSession.Server.StateOf("offer0001")["gifts"]["end"];
        Assert.InRange(end - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (hms[0] * 3600L + hms[1] * 60 + hms[2]), -60, 0);
        Assert.Contains(Gift + "Items/Item1/Lab_Name \"Diamond pouch\"", offer);
        Assert.Contains(Gift + "Items/Item2/Lab_Num \"x20000\"", offer);
        Assert.Contains(Gift + "Btn_Buy/Label \"$9.99\"", offer);
        Assert.Contains("GiftItemDetailsView/Center/Spr_Title/Lab_ItemName \"Diamond pouch\"", item);
        Assert.Equal("Gold", gold);
        Assert.Equal("The store is not available.", store);
        Assert.True(closed);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using Xunit;

/// <summary>The alliance Sunday event (J071), the player's way.</summary>
public class AllianceSundayTests
{
    private const string Board = "UIRoot/Secondary/Alliance_Sunday/";

    /// <summary>
    /// J071: the event in the activity centre opens its task board (8316); a lord of no alliance has no
    /// points and no task to take. For a member of Silver Hawks it shows his alliance's points and the
    /// tasks left; a task's prize opens its details, whose "Accept" takes it (8322) and the board comes
    /// back with one task less, and no second task is taken meanwhile; "My task" shows it (8318),
    /// "Ranking" the stored alliances by their points (8321).
    /// </summary>
    [Fact]
    public void ATaskOfTheBoardIsTakenAndShownAsMyTask()
    {
        GameSession.LoggedIn();
        try
        {
            // A lord of no alliance (the test account may have joined one by now).
            LordSteps.LogInAs("gambler0001");
            EventSteps.OpenEvent(2, "Alliance Sunday");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("Alliance_Sunday")));
            string alone = GameSession.Label(Board + "Top/Lab_Score");
            bool noTask = Scene.Find(Board + "Center/Grid/AllianceSundayItem(Clone)#1") == null;
            GameSession.Click(Board + "Top/Btn_Back");
            GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");
            Assert.Equal("Alliance points: 0", alone);
            Assert.True(noTask, Scene.Screen());
            LordSteps.LogInAs("caller0001");
            TakeATask();
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    private static void TakeATask()
    {
        EventSteps.OpenEvent(2, "Alliance Sunday");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("Alliance_Sunday")));
        string row = Board + "Center/Grid/AllianceSundayItem(Clone)#1/";
        string before = GameSession.Label(Board + "Top/Lab_Last");
        string score = GameSession.Label(Board + "Top/Lab_Score");
        string task = GameSession.Label(row + "Lab_Name");
        GameSession.Click(row + "PropItem");
        Assert.True(UIManager.Instance.IsShowView("SundayItemDetailsView"));
        string asks = GameSession.Label("UIRoot/Pupop/SundayItemDetailsView/Center/Lab_Des");
        GameSession.Click("UIRoot/Pupop/SundayItemDetailsView/Center/Btn_Accept");
        Assert.True(GameSession.Frames(() => GameSession.Label(Board + "Top/Lab_Last") == "Tasks left today: 2"));
        bool detailsClosed = !UIManager.Instance.IsShowView("SundayItemDetailsView");
        // A second task is not taken while one is: its Accept is grey and does nothing.
        GameSession.Click(Board + "Center/Grid/AllianceSundayItem(Clone)#2/PropItem");
        GameSession.Click("UIRoot/Pupop/SundayItemDetailsView/Center/Btn_Accept");
        GameSession.Frames(() => false, 0.3);
        string again = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/SundayItemDetailsView/Top/Btn_Back");
        GameSession.Click(Board + "Bottom/Btn_MyTask");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("Alliance_MySunday")));
        string mine = GameSession.Label("UIRoot/Pupop/Alliance_MySunday/Center/Lab_Name") + " " + GameSession.Label("UIRoot/Pupop/Alliance_MySunday/Center/Lab_Progress");
        GameSession.Click("UIRoot/Pupop/Alliance_MySunday/Center/Btn_Close");
        GameSession.Click(Board + "Bottom/Btn_Rank");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceSundayRankView")));
        string rank = "UIRoot/Secondary/AllianceSundayRankView/Center/ScrollView/SundayAllianceItem#";
        string first = GameSession.Label(rank + "1/LabAllianceName") + " / " + GameSession.Label(rank + "1/LabMemberNum") + " / " + GameSession.Label(rank + "1/LabPower");
        string second = GameSession.Label(rank + "2/LabAllianceName") + " " + GameSession.Label(rank + "2/LabPower");
        GameSession.Click("UIRoot/Secondary/AllianceSundayRankView/Top/Btn_Back");
        GameSession.Click(Board + "Top/Btn_Back");
        GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");

        Assert.Equal("Tasks left today: 3", before);
        Assert.Equal("Alliance points: 1,200", score);
        Assert.Equal("Train soldiers", task);
        Assert.Equal("Train 5 batches of soldiers", asks);
        Assert.True(detailsClosed);
        Assert.Contains("SundayItemDetailsView/Center/Btn_Accept [sprite] Btn_gray", again);
        Assert.Equal(1, (int)GameSession.Server.StateOf("caller0001")["sunday"]["taskid"]);
        Assert.Equal(1, (int)GameSession.Server.StateOf("caller0001")["sunday"]["num"]);
        Assert.Equal("Train soldiers 0/5", mine);
        Assert.Equal("Silver Hawks / Leader:Hawk Lord / 1.2K", first);
        Assert.Equal("Ashen Vale 450", second);
        Assert.False(UIManager.Instance.IsShowView("Alliance_Sunday"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J071: once the event is over (Lady Ash's), it opens on its rewards (AllianceSundayRewardView):
    /// a block per points goal, the goal reached marked; "Claim" receives the rewards of the goals
    /// reached (8320), once.
    /// </summary>
    [Fact]
    public void OnceOverTheRewardsOfTheGoalsReachedAreClaimed()
    {
        const string View = "UIRoot/Secondary/AllianceSundayRewardView/";
        GameSession.LoggedIn();
        try
        {
            LordSteps.LogInAs("ladyash01");
            EventSteps.OpenEvent(2, "Alliance Sunday");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceSundayRewardView")));
            string block = View + "Center/ScrollView/Table/AllianceSundayRankItem(Clone)";
            string goals = GameSession.Label(block + "#1/Lab_Title") + ", " + GameSession.Label(block + "#2/Lab_Title");
            long gold = (long)GameSession.Server.StateOf("ladyash01")["resources"]["1"];
            GameSession.Click(View + "Bottom/Btn_Claim");
            Assert.True(GameSession.Frames(() => GameSession.Label(View + "Bottom/Btn_Claim/Label") == "Claimed"));
            GameSession.Click(View + "Bottom/Btn_Claim");
            GameSession.Frames(() => false, 0.3);

            Assert.Equal("Alliance points: 450", GameSession.Label(View + "Top/Lab_Score"));
            Assert.Equal("300 points (reached), Points: 1000", goals);
            Assert.Equal(gold + 3000, (long)GameSession.Server.StateOf("ladyash01")["resources"]["1"]);
            GameSession.Click(View + "Top/Btn_Back");
            Assert.False(UIManager.Instance.IsShowView("AllianceSundayRewardView"));
            GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            GameSession.LoggedIn();
            LordSteps.ToLogin();
            GameSession.LoggedIn();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
    }
}

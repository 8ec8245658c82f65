using UnityEngine;
using Xunit;

/// <summary>
/// Daily tasks and the daily-points chests, the six-day event and the common popups (J065, J070, J131).
/// </summary>
public class DailyAndEventsTests
{
    private const string Help = "UIRoot/TipAndWraning/HelpView/Center/";

    /// <summary>
    /// J131: the help button of the caravan's city choice (the market's route slot, open to an alliance
    /// member: a lord of its own joins Silver Hawks) opens the help popup, titled "Help" when given no
    /// title, with a bullet before each paragraph of the text; a tap on its mask closes it.
    /// </summary>
    [Fact]
    public void HelpPopupBulletsEachParagraphAndClosesOnTheMask()
    {
        const string Join = "UIRoot/Default/JoinAllianceView/";
        const string Market = "UIRoot/Default/MarketView/";
        const string Cities = "UIRoot/Default/MarketSelectCityView/";
        EventSteps.InCity();
        LordSteps.LogInAs("helpseeker1");
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        GameSession.Type(Join + "Top/Search/Input", "hawk");
        GameSession.Click(Join + "Top/Search/Btn_Search");
        Assert.True(GameSession.Frames(() => GameSession.Label(Join + "Center/ScrollView/JoinAllianceItem/NameLab") == "Silver Hawks"), Scene.Screen());
        GameSession.Click(Join + "Center/ScrollView/JoinAllianceItem/Btn_Join");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back") != null), Scene.Screen());
        GameSession.Click("UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back");
        GameSession.SelectBuilding(9214);
        GameSession.ClickMenuOption("Trade");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketView")), Scene.Screen());
        GameSession.Click(Market + "Center/Scroll View/TradeMap/CityItem/CityGroup0/CityItem0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MarketSelectCityView")), Scene.Screen());
        GameSession.Click(Cities + "Top/Btn_Help");
        string title = GameSession.Label(Help + "TitleBg/Lbl_Title");
        string text = GameSession.Label(Help + "Scroll View/Lbl_Msg");

        GameSession.Click(Help + "Mask");
        bool closed = !UIManager.Instance.IsShowView("HelpView");
        GameSession.Click(Cities + "Top/BackBtn");
        GameSession.Click(Market + "Top/BackBtn");
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal("Help", title);
        Assert.Equal("■Choose the cities your caravan visits, in order.", text);
        Assert.True(closed);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Task = "UIRoot/Default/TaskView/";
    private const string Chest = "UIRoot/Pupop/DailyTaskAwardView/Center/";

    /// <summary>
    /// J065: the first daily chest (20 points) is open to a player with 30 points: its popup lists
    /// the level's chest reward, claiming it (2102) pays out, closes the popup and shows the chest open.
    /// (On a new lord of its own, at level 1.)
    /// </summary>
    [Fact]
    public void ReachedDailyChestIsClaimedAndShowsOpen()
    {
        EventSteps.InCity();
        string score, screen, chest;
        long gold;
        LordSteps.LogInAs("chest000001");
        try
        {
            Assert.Equal(1, DatabaseManager.PlayerDatabase.Player.level);
            Assert.True(GameSession.Frames(() => DatabaseManager.TaskDataBase.dailRewordTasks.Count == 5));
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Task");
            Assert.True(GameSession.Frames(() => Scene.Find(Task + "Daily/Chest1") != null));
            score = GameSession.Label(Task + "Daily/Lbl_Score");
            GameSession.Click(Task + "Daily/Chest1");
            Assert.True(GameSession.Frames(() => Scene.Find(Chest + "UIScrollView/UIGrid/ResItem(Clone)/Lab_num") != null), Scene.Screen());
            screen = Scene.Screen();
            gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

            GameSession.Click(Chest + "Btn_Award");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("DailyTaskAwardView")));
            chest = Scene.Find(Task + "Daily/Chest1").GetComponent<UISprite>().spriteName;
            gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) - gold;
            GameSession.Click(Task + "Top/Btn_Back");
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }

        Assert.Equal("30/120", score);
        Assert.Contains(Chest + "UIScrollView/UIGrid/ResItem(Clone)/Lab_num \"X 200\"", screen);
        Assert.Contains(Chest + "Btn_Award [sprite] Btn_blue", screen);
        Assert.Equal(200, gold);
        Assert.Equal("box_open", chest);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J065: a chest above the player's points is not sent to the server; the tip names the points
    /// it needs.
    /// </summary>
    [Fact]
    public void DailyChestAboveThePointsTellsTheScoreNeeded()
    {
        EventSteps.InCity();
        Assert.True(GameSession.Frames(() => DatabaseManager.TaskDataBase.dailRewordTasks.Count == 5));
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Task");
        Assert.True(GameSession.Frames(() => Scene.Find(Task + "Daily/Chest2") != null));
        GameSession.Click(Task + "Daily/Chest2");
        Assert.True(GameSession.Frames(() => Scene.Find(Chest + "Btn_Award") != null));
        string button = Scene.Find(Chest + "Btn_Award").GetComponent<UISprite>().spriteName;
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        GameSession.Click(Chest + "Btn_Award");
        string tip = GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label");
        GameSession.Frames(() => false, 0.5);
        GameSession.Click(Chest + "Mask");
        GameSession.Click(Task + "Top/Btn_Back");

        Assert.Equal("Btn_gray", button);
        Assert.Equal("Reach 40 points to open this chest", tip);
        Assert.Equal(gold, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.False(UIManager.Instance.IsShowView("DailyTaskAwardView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string SixDay = "UIRoot/Secondary/SixDayView/Center/";

    /// <summary>
    /// J070: from the events ship's activity centre the six-day event (8313) shows the player's points
    /// against the first goal and its reward; tapping the reached reward claims it once (8314) into the
    /// purse; the next goal, above the points, is not claimed and the tip names the points it needs.
    /// The help button shows the event's help text.
    /// </summary>
    [Fact]
    public void SixDayGoalRewardIsClaimedOnceReached()
    {
        EventSteps.InCity();
        // The events ship, the first plot of OtherBuildingConfig.
        GameSession.SelectBuilding(1);
        const string item = "UIRoot/Default/ActivityListView/Top/Scroll View/Grid/ActivityListItem(Clone)";
        Assert.True(GameSession.Frames(() => Scene.Find(item) != null));
        GameSession.Click(item);
        Assert.True(GameSession.Frames(() => GameSession.Label(SixDay + "spr_left/Lab_taskName") == "My points: 150 / 100"), Scene.Screen());
        string screen = Scene.Screen();
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        GameSession.Click(SixDay + "spr_left/PropItem");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) != gold));
        GameSession.Frames(() => false, 0.3);
        long after = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        string next = GameSession.Label(SixDay + "spr_left/Lab_taskName");
        GameSession.Click(SixDay + "spr_left/PropItem");
        string tip = GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label");
        GameSession.Frames(() => false, 0.5);
        GameSession.Click(SixDay + "Btn_Help");
        string help = GameSession.Label("UIRoot/TipAndWraning/SixDayHelpView/Center/MsgLab");
        GameSession.Click("UIRoot/TipAndWraning/SixDayHelpView/Center/Mask");
        bool helpClosed = !UIManager.Instance.IsShowView("SixDayHelpView");
        GameSession.Click(SixDay + "Btn_Back");
        GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");

        Assert.Equal("Score points by growing your city\nClaim a reward at each goal", help);
        Assert.True(helpClosed);
        Assert.Contains(SixDay + "Spr_Title1/Label \"Six-Day Conquest\"", screen);
        Assert.Contains(SixDay + "spr_left/PropItem/Spr_Icon [sprite] Icon_Gold", screen);
        Assert.Contains(SixDay + "spr_left/PropItem/Lab_Num \"1,000\"", screen);
        Assert.Contains(SixDay + "spr_right/Lab_taskName \"Alliance points: 300 / 1K\"", screen);
        Assert.Equal(gold + 1000, after);
        Assert.Equal("My points: 150 / 500", next);
        Assert.Equal("Reach 500 points for this reward", tip);
        Assert.Equal(after, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Equal(1, (int)GameSession.Server.State["activity_info"]["30001"]["usertarget"][0]["receivestatus"]);
        Assert.False(UIManager.Instance.IsShowView("SixDayView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

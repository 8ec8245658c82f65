using Xunit;

/// <summary>The rankings of the events (J070's ranking, J072) and the alliance Sunday event (J071), the player's way.</summary>
public class RanksAndSundayTests
{
    private const string SixDay = "UIRoot/Secondary/SixDayView/Center/";
    private const string Rank = "UIRoot/Pupop/SixdayRankView/Top/";

    /// <summary>
    /// J070: the six-day event's "View ranking" opens SixdayRankView on the ranking the server keeps
    /// (8313's ranks, ordered by rank); its second tab lists the reward of each rank from
    /// ActivityNewConfig's rankingReward (SystemMailConfig rewards). Back closes it over the event.
    /// </summary>
    [Fact]
    public void SixDayRankingListsRanksAndTheirRewards()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(1);
        const string item = "UIRoot/Default/ActivityListView/Top/Scroll View/Grid/ActivityListItem(Clone)";
        Assert.True(GameSession.Frames(() => Scene.Find(item) != null));
        GameSession.Click(item);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SixDayView")));
        GameSession.Click(SixDay + "Spr_Title2/Lab_look");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SixdayRankView")));
        string row = Rank + "PersonGroup/PersonScrollView/SundayAllianceItem";
        string first = GameSession.Label(row + "#1/LabAllianceName") + " " + GameSession.Label(row + "#1/LabRank") + " " + GameSession.Label(row + "#1/LabPower");
        string second = GameSession.Label(row + "#2/LabAllianceName") + " " + GameSession.Label(row + "#2/LabRank");
        GameSession.Click(Rank + "Toggle_Alliance");
        string block = Rank + "AllianceGroup/AllianceScrollView/Table/AllianceSundayRankItem(Clone)";
        string titles = GameSession.Label(block + "#1/Lab_Title") + ", " + GameSession.Label(block + "#2/Lab_Title") + ", " + GameSession.Label(block + "#3/Lab_Title");
        string prize = GameSession.Label(block + "#1/Grid/RewardPropItem(Clone)#1/Lab_Num");
        bool personHidden = Scene.Find(Rank + "PersonGroup/PersonScrollView") == null;
        GameSession.Click(Rank + "Btn_Back");
        bool closed = !UIManager.Instance.IsShowView("SixdayRankView") && UIManager.Instance.IsShowView("SixDayView");
        GameSession.Click(SixDay + "Btn_Back");
        GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");

        Assert.Equal("Hawk Lord 1 875", first);
        Assert.Equal("Old Stone 2", second);
        Assert.Equal("Rank 1, Rank 2, Ranks 3-5", titles);
        Assert.Equal("5,000", prize);
        Assert.True(personHidden);
        Assert.True(closed);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J065: a daily task of the task board opens TaskPopupView with its name, description, progress
    /// and the points it gives (DailyConfig score times progress); its button goes where the task is
    /// done (a use-items task: the bag).
    /// </summary>
    [Fact]
    public void DailyTaskPopupShowsProgressAndGoesToTheTask()
    {
        const string popup = "UIRoot/Pupop/TaskPopupView/";
        EventSteps.InCity();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Task");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/TaskView/Daily/Grid/Task0") != null));
        string row = GameSession.Label("UIRoot/Default/TaskView/Daily/Grid/Task0/Label");
        GameSession.Click("UIRoot/Default/TaskView/Daily/Grid/Task0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TaskPopupView")));
        string title = GameSession.Label(popup + "Center/Label_Title0");
        string describe = GameSession.Label(popup + "Center/Label_Describe");
        string status = GameSession.Label(popup + "Center/Label_Status");
        GameSession.Click(popup + "Mask");
        bool closed = !UIManager.Instance.IsShowView("TaskPopupView") && UIManager.Instance.IsShowView("TaskView");
        GameSession.Click("UIRoot/Default/TaskView/Daily/Grid/Task0");
        GameSession.Click(popup + "Center/Btn_Goto");
        bool bag = GameSession.Frames(() => UIManager.Instance.IsShowView("BackageView"));
        GameSession.Click("UIRoot/Default/BackageView/Top/Btn_Back");

        Assert.Equal("Use items 1/3", row);
        Assert.Equal("Use items", title);
        Assert.Equal("Use any item from your bag", describe);
        Assert.Equal("Each completion gives 10 points\n\n Progress: 1/3\n Points: 10/30", status);
        Assert.True(closed);
        Assert.True(bag);
        Assert.False(UIManager.Instance.IsShowView("TaskPopupView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("TaskView"));
    }

    /// <summary>
    /// J060: VIPView's activate button opens the VIP shop on the VIP-time items (held ones to use,
    /// the others to buy), its level-up button on the VIP-point items; using a held item spends it on
    /// the server and the row's count follows. Back returns to VIPView.
    /// </summary>
    [Fact]
    public void VipShopListsVipItemsAndUsesAHeldOne()
    {
        const string shop = "UIRoot/Default/VIPChargeView/";
        const string rows = shop + "Center/Scroll View/Grid/";
        EventSteps.InCity();
        // A lord of its own: the VIP hour used would speed up the other tests' lord.
        LordSteps.LogInAs("vipuser01");
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_VIP");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/VIPView") != null));
        GameSession.Click("UIRoot/Default/VIPView/Bottom/Btn_ActivateVip");
        Assert.True(GameSession.Frames(() => Scene.Find(rows + "1032201") != null));
        int held = BagAndShopTests.ServerCount(1032201, "vipuser01");
        string title = GameSession.Label(shop + "Top/Lab_Title");
        string count = GameSession.Label(rows + "1032201/Lab_Num");
        string price = GameSession.Label(rows + "1032202/Btn_Buy/Lab_Price");
        bool buyHidden = Scene.Find(rows + "1032201/Btn_Buy") == null;
        GameSession.Click(rows + "1032201/Btn_Use");
        Assert.True(GameSession.Frames(() => GameSession.Label(rows + "1032201/Lab_Num") == (held - 1).ToString()));
        GameSession.Click(shop + "Top/Btn_Back");
        bool back = UIManager.Instance.IsShowView("VIPView") && !UIManager.Instance.IsShowView("VIPChargeView");
        string active = GameSession.Label("UIRoot/Default/VIPView/Top/Lbl_ActiviationTip");
        GameSession.Click("UIRoot/Default/VIPView/Top/Btn_LevelUp");
        string points = GameSession.Label(shop + "Top/Lab_Title");
        string pointRow = GameSession.Label(rows + "1032102/Lab_Name");
        GameSession.Click(shop + "Top/Btn_Back");
        GameSession.Click("UIRoot/Default/VIPView/Top/BtnBack");
        int left = BagAndShopTests.ServerCount(1032201, "vipuser01");
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal("Activate VIP", title);
        Assert.Equal(held.ToString(), count);
        Assert.Equal("200", price);
        Assert.True(buyHidden);
        Assert.Equal(held - 1, left);
        Assert.True(back);
        Assert.Equal("Activated", active);
        Assert.Equal("VIP points", points);
        Assert.Equal("100 VIP points", pointRow);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J064: the task board lists each achievement group's first unclaimed tier; the gift of a tier
    /// opens GiftAchievementView with the gift's name, diamonds and prizes (GiftConfig), and its free
    /// button, live once the tier is complete, claims the tier (2102): the reward lands in the purse
    /// and the popup closes, and the board moves the group on to its next tier.
    /// </summary>
    [Fact]
    public void AchievementGiftIsClaimedFromItsGiftView()
    {
        const string gift = "UIRoot/Secondary/GiftAchievementView/Center/";
        const string rows = "UIRoot/Default/TaskView/Achievement/Scroll/AchievementItem";
        EventSteps.InCity();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Task");
        Assert.True(GameSession.Frames(() => Scene.Find(rows) != null));
        string builder = GameSession.Label(rows + "#1/Label_AchievementName") == "Master Builder" ? rows + "#1/" : rows + "#2/";
        string before = GameSession.Label(builder + "Label_AchievementDescribe");
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click(builder + "Widget_IsReward/Spr_GiftReward");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("GiftAchievementView")));
        string screen = Scene.Screen();
        GameSession.Click(gift + "Center/Container/Btn_Free");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 5000));
        bool closed = GameSession.Frames(() => !UIManager.Instance.IsShowView("GiftAchievementView"));
        string after = GameSession.Label(rows + "#1/Label_AchievementName") == "Master Builder" ? GameSession.Label(rows + "#1/Label_AchievementDescribe") : GameSession.Label(rows + "#2/Label_AchievementDescribe");
        GameSession.Click("UIRoot/Default/TaskView/Top/Btn_Back");

        Assert.Equal("Upgrade buildings 5 times", before);
        Assert.Contains(gift + "Center/Title/Lab_Title \"Builder's Gift\"", screen);
        Assert.Contains(gift + "Center/Spr_Num3 [sprite] num_0", screen);
        Assert.Contains("GiftAchievementItem/Lab_Name \"Diamond pouch\"", screen);
        Assert.Contains("GiftAchievementItem/PropItem/Lab_Num \"5,000\"", screen);
        Assert.Equal(diamonds + 170, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(2, (int)GameSession.Server.State["login"]["achievement"][0]["status"]);
        Assert.True(closed);
        Assert.Equal("Upgrade buildings 20 times", after);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

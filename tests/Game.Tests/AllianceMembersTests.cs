using System.Linq;
using System.Text.Json.Nodes;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// Alliance jobs J080-J093: members, invitations, help, donations and welfare, technology and
/// sending resources. Each test first brings the player into the one shared alliance (EnsureAlliance).
/// </summary>
public class AllianceMembersTests
{
    private const string Main = "UIRoot/Default/MainUIView";
    private const string Home = "UIRoot/Default/AllianceView";
    private const string Manage = "UIRoot/Default/AllianceManageView";
    private const string Help = "UIRoot/Secondary/AllianceHelpView";
    private const string Allies = "UIRoot/Default/AllianceListView";
    private const string Transport = "UIRoot/Default/ResourceTransportView";
    private const string Weal = "UIRoot/Pupop/AllianceWealView";
    private const string Tip = "UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label";

    /// <summary>
    /// J079, J106: Lord Caller has Silver Hawks' screen open when Iron Wolf's march on Talon comes (the
    /// server's war situation, 2503): the member list shows Talon under attack (the warning in place of
    /// his head).
    /// </summary>
    [Fact]
    public void AMemberUnderAttackIsMarkedInTheMemberList()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("caller0001");
        try
        {
            GameSession.Click(Main + "/Bottom/Btn_League");
            Assert.True(GameSession.Frames(() => GameSession.Label(Home + "/Top/Info/Name") == "(SHK)Silver Hawks"));
            LordSteps.Push("caller0001", "{\"id\":2503,\"message\":{\"sit\":[{\"gfbID\":\"w20002\",\"eventType\":2,\"last\":1800,\"all\":3600,\"canAssist\":true,"
                + "\"attacker\":[{\"uid\":30001,\"nickname\":\"Iron Wolf\",\"icon\":3,\"pos\":{\"x\":296,\"y\":397},\"gid\":\"\",\"gcname\":\"\"}],"
                + "\"defencer\":[{\"uid\":20004,\"nickname\":\"Talon\",\"icon\":1,\"pos\":{\"x\":303,\"y\":402},\"gid\":\"A20001\",\"gcname\":\"SHK\"}]}]}}");
            Assert.True(GameSession.Frames(() => DatabaseManager.MilitaryDatabase.GetAllianceDefencerList().Exists(d => d.uid == 20004)));
            GameSession.Click(Home + "/Bottom/Btns/Btn_Mail");
            GameObject talon = null;
            Assert.True(GameSession.Frames(() => (talon = AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", "Talon", "")) != null), Scene.Screen());
            bool warned = GameSession.Frames(() => talon.transform.Find("Warning").GetComponent<UISprite>().enabled && !talon.transform.Find("Head").gameObject.activeSelf, 3);
            string screen = Scene.Screen();
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
            Assert.True(warned, screen);
            Assert.Contains("texTag \"220001\"", screen); // Hawk Lord's head is his own icon (2)
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>
    /// J085: the help screen lists a member's open request (2031), so "help all" is offered; helping
    /// (2032) adds the contribution earned to the day's help progress.
    /// </summary>
    [Fact]
    public void HelpAllHelpsMembersAndAddsContribution()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Wanderer");
        AllianceSteps.OpenManage();
        int before = DatabaseManager.AllianceDatabase.MyAllianceData.contribution;
        int times = (int)GameSession.Server.State["lords"][0]["help"]["help_times"];

        GameSession.Click(Manage + "/Grid/Btn_Help");

        Assert.True(GameSession.Frames(() => Scene.Find(Help + "/Bottom/Btn_HelpAll") != null));
        Assert.Single(DatabaseManager.AllianceDatabase.AllianceHelpInfo);
        Assert.Contains(Help + "/Bottom/Btn_HelpAll/LabHelpAllN \"Help All\"", Scene.Screen());
        Assert.Null(Scene.Find(Help + "/Bottom/Btn_HelpAll_Grey"));
        Assert.Contains(Help + "/Top/Devote/Lab_ProgressValue \"" + before + "/100\"", Scene.Screen());

        GameSession.Click(Help + "/Bottom/Btn_HelpAll");

        Assert.True(GameSession.Frames(() => DatabaseManager.AllianceDatabase.MyAllianceData.contribution == before + 10));
        Assert.Contains(Help + "/Top/Devote/Lab_ProgressValue \"" + (before + 10) + "/100\"", Scene.Screen());
        Assert.Equal(times + 1, (int)GameSession.Server.State["lords"][0]["help"]["help_times"]);
        GameSession.Click(Help + "/Top/TitleInfo/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J085: with no member's request open "help all" stays grey and says so.
    /// </summary>
    [Fact]
    public void HelpAllIsRefusedWhenNoMemberNeedsHelp()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Wanderer");
        AllianceSteps.Kick("Wanderer");
        AllianceSteps.OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Help");
        Assert.True(GameSession.Frames(() => Scene.Find(Help + "/Bottom/Btn_HelpAll_Grey") != null));

        GameSession.Click(Help + "/Bottom/Btn_HelpAll_Grey");

        Assert.Equal("No member needs help right now.", Scene.Find(Tip).GetComponent<UILabel>().text);
        Assert.Null(Scene.Find(Help + "/Bottom/Btn_HelpAll"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
        AllianceSteps.EnsureMember("Wanderer");
    }

    /// <summary>
    /// J093: the market's transport option lists the allies (2809: the members, the player left out); picking one
    /// opens the transport screen with what the server says (7421): the player's stock per resource (his gold as it stands),
    /// the tax and the travel time, and gold and wood open at the lower castle level of the two, each amount at 0.
    /// </summary>
    [Fact]
    public void TransportToAnAllyShowsStockTaxAndTime()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        OpenTransport();
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Allies + "/Top/UIScrollView/AllianceNumItem/Lab_Name \"Brook\"")));
        Assert.DoesNotContain("AllianceNumItem/Lab_Name \"Lord Tester\"", Scene.Screen());

        GameSession.Click(Allies + "/Top/UIScrollView/AllianceNumItem");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ResourceTransportView")));
        Assert.False(UIManager.Instance.IsShowView("AllianceListView"));
        string screen = Scene.Screen();
        Assert.Contains(Transport + "/Top/Spr_BgBottom/Sprite/Lab_Coin \"0/" + MathUtil.ResourceCountConversion((long)GameSession.Server.State["resources"]["1"]) + "\"", screen);
        Assert.Contains(Transport + "/Top/Lab_Shuilv \"Tax rate: 10%\"", screen);
        Assert.Contains(Transport + "/Top/Lab_NeedTime \"Travel time: " + TimerUtil.SecondsToFormatDayTime(300) + "\"", screen);
        Transform rows = Scene.Find(Transport + "/Top/Scroll View/Grid").transform;
        Assert.Equal(4, rows.childCount);
        Assert.False(rows.GetChild(0).Find("PropItem/grey").gameObject.activeSelf);
        Assert.True(rows.GetChild(3).Find("PropItem/grey").gameObject.activeSelf);
        Assert.Equal("0", rows.GetChild(0).Find("NumLeft/Label").GetComponent<UILabel>().text);
        Assert.Equal("0", rows.GetChild(0).Find("NumRight/Label").GetComponent<UILabel>().text);
        // Back returns to the ally list the transport was opened from.
        GameSession.Click(Transport + "/Top/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceListView")));
        GameSession.Click(Allies + "/Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J093: a single unit of a resource is not sent; the screen says so and nothing goes out.
    /// </summary>
    [Fact]
    public void TransportRefusesASingleUnit()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        OpenTransport();
        Assert.True(GameSession.Frames(() => Scene.Find(Allies + "/Top/UIScrollView/AllianceNumItem") != null));
        GameSession.Click(Allies + "/Top/UIScrollView/AllianceNumItem");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ResourceTransportView")));
        Transform gold = Scene.Find(Transport + "/Top/Scroll View/Grid").transform.GetChild(0);

        GameSession.ClickObject(gold.Find("Progress/Plus").gameObject);
        EngineLoop.Tick(0.02f);
        Assert.Equal("1", gold.Find("NumRight/Label").GetComponent<UILabel>().text);
        GameSession.Click(Transport + "/Bottom/Btn_Transport");

        Assert.Equal("Send at least 2 of each resource chosen.", Scene.Find(Tip).GetComponent<UILabel>().text);
        Assert.True(UIManager.Instance.IsShowView("ResourceTransportView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J093: the market's Details, "Transport info", show the transport terms of its level (TransportConfig 10:
    /// the tax and the most one transport carries); the close button returns to the market's details, their back to the city.
    /// </summary>
    [Fact]
    public void TheMarketsTransportInfoShowsItsTerms()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(9214);
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Info"));
        GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_OtherInfo");

        Assert.Equal("Tax on each transport: 10%\nUp to 10,000 resources per transport", GameSession.Label("UIRoot/Pupop/OtherInfoView/Center/Lab_Info"));
        GameSession.Click("UIRoot/Pupop/OtherInfoView/Center/Btn_Close");
        Assert.False(UIManager.Instance.IsShowView("OtherInfoView"));
        Assert.True(UIManager.Instance.IsShowView("BuildingDetailsView"), Scene.Screen());
        Assert.Equal("Transport info", GameSession.Label("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_OtherInfo/label"));
        GameSession.Click(CitySteps.TitleBackButton);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J086: the welfare button opens the welfare screen (2554); a gold donation (2555) takes its gold,
    /// gives its contribution and the screen shows the new contribution. Its cooldown counts down; the
    /// donation that takes it past the limit stops donations (red), and then a donation offers to pay it
    /// away with diamonds (2557), which frees donating. The member list's Donated shows this week's donations.
    /// </summary>
    [Fact]
    public void GoldDonationTakesGoldAndAddsContribution()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long contribution = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution);
        JsonNode me = ((JsonArray)GameSession.Server.State["alliance"]["member_info"]).First(m => (string)m["name"] == "Lord Tester");
        int week = (int?)me["week_score"] ?? 0;
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Weal") != null));

        GameSession.Click(Home + "/Bottom/Btns/Btn_Weal");

        Assert.True(GameSession.Frames(() => Scene.Find(Weal + "/Top/Btn_Devote1") != null));
        // The alliance's points are its technology credits.
        int points = (int)(GameSession.Server.State["alliance"]["tech"] ?? GameSession.Server.State["alliance_tech"])["score"];
        Assert.Equal(MathUtil.SetDiamondNum(points), GameSession.Label(Weal + "/Top/BgProperty/Lbl_AllianceScore"));
        Assert.False(UIManager.Instance.IsShowView("AllianceView"));
        Assert.Contains(Weal + "/Top/Btn_Devote1/Lbl_DevoteCost \"1000\"", Scene.Screen());

        GameSession.Click(Weal + "/Top/Btn_Devote1");

        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) == contribution + 20));
        Assert.Equal(gold - 1000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Weal + "/Top/BgProperty/Lbl_Devote \"" + MathUtil.SetDiamondNum(contribution + 20) + "\"")));
        // The donation's alliance points (AllianceDonateConfig) are the alliance's.
        int alliancePoint = ConfigManager.Instance.GetConfig<AllianceDonateConfig>(1).alliancePoint;
        Assert.True(alliancePoint > 0);
        Assert.True(GameSession.Frames(() => GameSession.Label(Weal + "/Top/BgProperty/Lbl_AllianceScore") == MathUtil.SetDiamondNum(points + alliancePoint)), Scene.Screen());
        Assert.Equal(points + alliancePoint, (int)GameSession.Server.State["alliance"]["tech"]["score"]);
        const string cd = Weal + "/Top/CDTimer/Lbl_CD";
        Assert.True(GameSession.Frames(() => Scene.Find(cd) != null && GameSession.Label(cd).StartsWith("[ffffff]")), Scene.Screen());
        while (!(bool)GameSession.Server.State["welfare"]["is_cool_down"])
        {
            long now = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution);
            GameSession.Click(Weal + "/Top/Btn_Devote1");
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) == now + 20));
        }
        Assert.True(GameSession.Frames(() => GameSession.Label(cd).StartsWith("[ff434a]")), Scene.Screen());
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click(Weal + "/Top/Btn_Devote1");
        Assert.Equal("Donations are cooling down. Spend diamonds to donate now?", GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Lab_Info"));
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");
        Assert.True(GameSession.Frames(() => Scene.Find(Weal + "/Top/CDTimer") == null), Scene.Screen());
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) < diamonds));
        GameSession.Click(Weal + "/Top/Btn_Devote1");
        Assert.True(GameSession.Frames(() => Scene.Find(cd) != null && GameSession.Label(cd).StartsWith("[ffffff]")), Scene.Screen());
        long gained = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) - contribution;
        WayHome.CloseScreens();
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info.Exists(m => m.week_score == week + gained)));
        GameSession.Click(Home + "/Bottom/Btns/Btn_Mail");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", "Lord Tester", "Lab_Donated/Lab_Value")?.GetComponent<UILabel>().text == MathUtil.SetDiamondNum(week + gained)), Scene.Screen());
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J086: with the contribution the day's welfare needs, its claim gives the gift, spends that
    /// contribution and leaves no claim for the day: a second claim is told so. The unlock notice
    /// stays hidden (joined longer ago than the wait). The login's welfare red point shows the claim left.
    /// </summary>
    [Fact]
    public void DailyWelfareIsClaimedOnce()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        LordSteps.LogInAs(GameSession.Account);
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Weal/Spr_TrackPoint") != null), Scene.Screen());
        GameSession.Click(Home + "/Bottom/Btns/Btn_Weal");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Weal + "/Top/Lbl_GetRewardCount \"Claims left today: 1\"")));
        Assert.DoesNotContain(Weal + "/Top/LockTimerPos/UnlockCDTimer", Scene.Screen());
        // Gold donations until the contribution reaches what the welfare needs.
        while ((long)GameSession.Server.State["resources"]["8"] < 100)
        {
            long now = (long)GameSession.Server.State["resources"]["8"];
            GameSession.Click(Weal + "/Top/Btn_Devote1");
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) == now + 20));
        }
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long devote = (long)GameSession.Server.State["resources"]["8"];

        GameSession.Click(Weal + "/Top/Btn_DayWeal");

        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 1000));
        Assert.Equal(devote - 100, (long)GameSession.Server.State["resources"]["8"]);
        Assert.Equal(0, (int)GameSession.Server.State["welfare"]["gitf_times"]);
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Weal + "/Top/Lbl_GetRewardCount \"Claims left today: 0\"")));
        GameSession.Click(Weal + "/Top/Btn_DayWeal");
        Assert.Equal("No welfare claims left today.", Scene.Find(Tip).GetComponent<UILabel>().text);
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J086: a lord who has just joined an alliance (Silver Hawks, from the finder) finds the welfare
    /// locked for the wait after joining (timeContributeJoinGuild): the unlock notice counts it down,
    /// no donation is offered, and his claim is refused though his contribution would pay for it.
    /// </summary>
    [Fact]
    public void ANewMemberWaitsForTheWelfare()
    {
        const string join = "UIRoot/Default/JoinAllianceView/Center/ScrollView";
        GameSession.LoggedIn();
        LordSteps.LogInAs("newcomer0001");
        try
        {
            long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
            Assert.True(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) >= 100);
            GameSession.Click(Main + "/Bottom/Btn_League");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(join, "NameLab", "Silver Hawks", "Btn_Join") != null));
            AllianceSteps.Tap(AllianceSteps.Row(join, "NameLab", "Silver Hawks", "Btn_Join"));
            Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Weal") != null), Scene.Screen());

            GameSession.Click(Home + "/Bottom/Btns/Btn_Weal");

            Assert.True(GameSession.Frames(() => Scene.Find(Weal + "/Top/LockTimerPos/UnlockCDTimer") != null), Scene.Screen());
            Assert.Matches("^(01:00:00|00:59:[0-5][0-9])$", GameSession.Label(Weal + "/Top/LockTimerPos/UnlockCDTimer/Lbl_UnlockCD"));
            Assert.Equal("Donations open after you have been in the alliance a while.", GameSession.Label(Weal + "/Top/LockTimerPos/UnlockCDTimer/Lbl_UnlockTip"));
            Assert.Null(Scene.Find(Weal + "/Top/Btn_Devote1"));
            GameSession.Click(Weal + "/Top/Btn_DayWeal");
            Assert.True(GameSession.Frames(() => GameSession.Label(Tip) == "New members can claim welfare once the wait after joining is over."), Scene.Screen());
            Assert.Equal(gold, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
            Assert.Equal(1, (int)GameSession.Server.StateOf("newcomer0001")["welfare"]["gitf_times"]);
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            GameSession.LoggedIn();
            LordSteps.ToLogin();
            GameSession.LoggedIn();
        }
    }

    /// <summary>
    /// J086: a donation the server has not opened (is_open 0) is refused with the code's message.
    /// </summary>
    [Fact]
    public void LockedDonationIsRefused()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        long contribution = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution);
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Weal") != null));
        GameSession.Click(Home + "/Bottom/Btns/Btn_Weal");
        Assert.True(GameSession.Frames(() => Scene.Find(Weal + "/Top/Btn_Devote3/Lbl_LockTip") != null));

        GameSession.Click(Weal + "/Top/Btn_Devote3");

        Assert.Equal("This donation is not open yet.", Scene.Find(Tip).GetComponent<UILabel>().text);
        EngineLoop.Tick(0.1f);
        Assert.Equal(contribution, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    // ------------------------------------------------------------------ helpers
    /// <summary>The market's transport option, which lists the allies (2809).</summary>
    private static void OpenTransport()
    {
        GameSession.SelectBuilding(9214);
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_ResourcesTransport"));
    }
}

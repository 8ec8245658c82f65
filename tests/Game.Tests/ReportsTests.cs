using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The reports' jobs as the player reaches them: the inbox's Reports tab (WarInfoView), a category's
/// list, a report, its replay; the scout reports; the hospital's notices. The server holds the reports
/// its marches left (player.json: a gathering at 302,398, a fight with Iron Wolf, a scout of him).
/// </summary>
public class ReportsTests
{
    private const string Overview = "UIRoot/Default/WarInfoView/Top/Scroll View/";

    /// <summary>
    /// J104: Reports → Attacks → the fight with Iron Wolf: won, with the 50 soldiers sent; its replay shows them;
    /// Delete takes it off the server and the emptied category back to the overview.
    /// </summary>
    [Fact]
    public void ABattleReportIsOpenedReplayedAndDeleted()
    {
        OpenReports();
        GameObject attacks = Rows("WarInfoCommon").First(r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == "Attacks");
        GameSession.ClickObject(attacks);
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item") != null));
        Assert.Equal("Battle with a lord", GameSession.Label("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item/Item/ImgName/Lbl_Title"));
        GameSession.Click("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item");
        Assert.Equal("Victory", GameSession.Label("UIRoot/Default/WarInfoDetailView/Top/ImgLittleTitle/Lbl_Little"));
        const string sides = "UIRoot/Default/WarInfoDetailView/Top/Scroll View/WarInfoDetailView_PlayerInfo/";
        Assert.Equal("50", GameSession.Label(sides + "PlayerInfo1/Lbl_DispatchValue"));
        Assert.Equal("Iron Wolf", GameSession.Label(sides + "PlayerInfo2/Lbl_PlayerName"));

        GameSession.Click("UIRoot/Default/WarInfoDetailView/Bottom/Btn_WarInfoDetail");
        const string round = "UIRoot/Pupop/WarinfoProcessView/Center/Scroll View/Table/WarinfoProcessItem(Clone)/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarinfoProcessView")));
        Assert.Equal("Iron Wolf", GameSession.Label(round + "Spr_right/Name"));
        Assert.Equal("[3E1A05]50/50[-]", GameSession.Label(round + "Spr_left/Grid/ArmyItem(Clone)/Lab_Num"));
        GameSession.Click("UIRoot/Pupop/WarinfoProcessView/Center/Frame/BG");

        GameSession.Click("UIRoot/Default/WarInfoDetailView/Top/Btn_Delete");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarInfoView")));
        Assert.DoesNotContain(GameSession.Server.State["reports"].AsArray(), r => (int)r["eventType"] == (int)BattleEvent.Player_Go);
        Assert.DoesNotContain(Rows("WarInfoCommon"), r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == "Attacks");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J105: Reports → the scout entry → the scout of Iron Wolf: his name and tile, and what the scout saw
    /// of his castle: the troops by type (120 and 40) on the first opening, the resources held, the wall, the defence weapons, the arrow towers (the scout's
    /// watchtower was at level 9); opening the unread report marks it read without leaving a wait; Delete removes
    /// it on the server.
    /// </summary>
    [Fact]
    public void AScoutReportIsOpenedAndDeleted()
    {
        OpenReports();
        GameSession.ClickObject(SummaryRow("Scout report"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("InvestigationView")));
        Assert.Equal("You scouted Iron Wolf's Castle.", GameSession.Label("UIRoot/Default/InvestigationView/Top/Scroll View/InvestigationItem/Item/Msg"));
        GameSession.Click("UIRoot/Default/InvestigationView/Top/Scroll View/InvestigationItem");
        const string detail = "UIRoot/Default/ReconInfoDetailView/Top/Scroll View/";
        Assert.True(GameSession.Frames(() => Scene.Find(detail + "ReconInfoDetailView_PlayerInfo") != null));
        Assert.Equal("Iron Wolf", GameSession.Label(detail + "ReconInfoDetailView_PlayerInfo/Lbl_PlayerName"));
        Assert.Equal("(296,397)", GameSession.Label(detail + "ReconInfoDetailView_CastleInfo/Lbl_Pos"));
        Assert.True((bool)GameSession.Server.State["spy_reports"][0]["read"]);
        Assert.True(EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("WaitView"), 2), "2551 left waiting");
        Assert.Equal("24,000", GameSession.Label(detail + "ReconInfoDetailView_ResourceInfo/Gold/Lbl_GoldOwn"));
        Assert.Equal("800/1000", GameSession.Label(detail + "ReconInfoDetailView_CastleDefenceInfo/BgTitle/Lbl_Defence"));
        Assert.Equal("10/20", GameSession.Label(detail + "ReconInfoDetailView_DefenceWeaponInfo/BgTitle/Lbl_Weapon"));
        Assert.Equal("160", GameSession.Label(detail + "ReconInfoDetailView_DefenceArmyInfo/BgTitle/Lbl_Army"));
        Assert.Equal("120", GameSession.Label(detail + "FiveArmyDetail/ArmyItem1/BgNum/Lbl_Num"));
        Assert.Equal("40", GameSession.Label(detail + "FiveArmyDetail/ArmyItem2/BgNum/Lbl_Num"));
        const string tower = detail + "ReconInfoDetailView_TowerInfo/Tower3/";
        Assert.Equal("Arrow Tower", GameSession.Label(tower + "Lbl_Name"));
        Assert.Equal("4", GameSession.Label(tower + "Lbl_Level"));
        Assert.Equal("160", GameSession.Label(tower + "Lbl_ATK"));

        GameSession.Click("UIRoot/Default/ReconInfoDetailView/Top/Btn_DeleteMiddle");
        Assert.True(GameSession.Frames(() => GameSession.Server.State["spy_reports"].AsArray().Count == 0));
        Assert.True(GameSession.Frames(() => DatabaseManager.InformationDatabase.SpyInfos.Count == 0));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J041 as a new lord (medic0000001: the template's reports, none opened yet): Reports, opened once, shows
    /// the scout and the hospital entries; the hospital entry: the notice of 35 dead; Delete removes it on the server; Back returns to Reports.
    /// </summary>
    [Fact]
    public void ASoldierDeathNoticeIsReadAndDeleted()
    {
        const string account = "medic0000001";
        GameSession.LoggedIn();
        LordSteps.LogInAs(account);
        try
        {
            OpenReports();
            Assert.Equal("You scouted Iron Wolf's Castle.", SummaryRow("Scout report").transform.Find("Item/Msg").GetComponent<UILabel>().text);
            GameObject hospital = SummaryRow("[ff0000][SYS][-] Hospital");
            Assert.Equal("35 soldiers died: the hospital was full.", hospital.transform.Find("Item/Msg").GetComponent<UILabel>().text);
            GameSession.ClickObject(hospital);
            const string row = "UIRoot/Default/HospitalInfoView/Center/InfoScroll/Grid/HD1/";
            Assert.True(GameSession.Frames(() => Scene.Find(row + "Lab_Dead") != null));
            Assert.Equal("35 soldiers died: the hospital was full", GameSession.Label(row + "Lab_Dead"));
            Assert.True(GameSession.Frames(() => (int)GameSession.Server.StateOf(account)["hospital_dead"][0]["read"] == 1));
            GameSession.Click(row + "Btn_Delete");
            Assert.True(GameSession.Frames(() => GameSession.Server.StateOf(account)["hospital_dead"].AsArray().Count == 0));
            Assert.True(GameSession.Frames(() => Scene.Find(row + "Lab_Dead") == null));
            GameSession.Click("UIRoot/Default/HospitalInfoView/Top/Btn_Back");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarInfoView")), Scene.Screen());
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            WayHome.CloseScreens();
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>
    /// J104 from a march: 5 warriors attack the Warrior monster at 299,401, sped up from the march
    /// queue until they are seconds away; the reports are open as they arrive: the Reports tab's red
    /// point counts one more and the overview shows the fight under Attacks without being asked again;
    /// the beaten monster's report heads the Attacks list: won, 5 sent.
    /// </summary>
    [Fact]
    public void AMarchOnAMonsterLeavesItsReport()
    {
        GameSession.LoggedIn();
        MarchQueueTests.FreeQueue();
        WorldMapTests.EnterMap();
        GameSession.TapTile(299, 401);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapMonsterView")));
        GameSession.Click("UIRoot/Pupop/MapMonsterView/Center/Btn_Attack");
        MarchQueueTests.Dispatch(5);
        WayHome.Go();

        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
        Assert.True(GameSession.Frames(() => (GameSession.Label(MarchQueueTests.RowOf("X:299 Y:401") + "Lab_Name") ?? "").Contains("X:299 Y:401")));
        GameSession.Click(MarchQueueTests.RowOf("X:299 Y:401") + "Lab_time/Spr_AddSpeed");
        // Each speed-up leaves a third of the way (about 360 s at first), down to 15-45 s, time enough for
        // the reports to open on a slow machine before the march arrives (the view closes by the client's
        // clock, which runs ahead: it is opened again from the row).
        for (int i = 0; i < 6 && Left() > 45; i++)
        {
            if (!UIManager.Instance.IsShowView("BattleAccView")) GameSession.Click(MarchQueueTests.RowOf("X:299 Y:401") + "Lab_time/Spr_AddSpeed");
            long diamonds = (long)GameSession.Server.State["resources"]["5"];
            GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
            GameSession.Frames(() => (long)GameSession.Server.State["resources"]["5"] < diamonds, 5);
        }
        WayHome.CloseScreens();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
        Assert.True(GameSession.Frames(() => Rows("WarInfoCommon").Any()), Scene.Screen());
        Assert.False(Beaten());
        const string point = "UIRoot/Default/WarInfoView/Bottom/Grid/Btn_WarInfo/Spr_TrackPoint";
        int points = Scene.Find(point) == null ? 0 : int.Parse(GameSession.Label(point + "/Label"));
        Assert.True(GameSession.Frames(() => Rows("WarInfoCommon").Any(r => r.transform.Find("Item/Lbl_Msg").GetComponent<UILabel>().text == "Battle with a monster"), 90), Scene.Screen());
        Assert.True(Beaten());
        Assert.Equal((points + 1).ToString(), GameSession.Label(point + "/Label"));
        WayHome.CloseScreens();

        OpenReports();
        GameSession.ClickObject(Rows("WarInfoCommon").First(r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == "Attacks"));
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item") != null));
        Assert.Equal("Battle with a monster", GameSession.Label("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item/Item/ImgName/Lbl_Title"));
        GameSession.Click("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item");
        Assert.Equal("Victory", GameSession.Label("UIRoot/Default/WarInfoDetailView/Top/ImgLittleTitle/Lbl_Little"));
        Assert.Equal("Lord Tester", GameSession.Label("UIRoot/Default/WarInfoDetailView/Top/Scroll View/WarInfoDetailView_PlayerInfo/PlayerInfo1/Lbl_PlayerName"));
        Assert.Equal("5", GameSession.Label("UIRoot/Default/WarInfoDetailView/Top/Scroll View/WarInfoDetailView_PlayerInfo/PlayerInfo1/Lbl_DispatchValue"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J104/J123 (courier0001): Reports → Trade → the trade with its basic income and additional revenue and what
    /// befell the caravan; Reports → Attacks → the siege weapon's strike on Iron Wolf's castle and its line.
    /// </summary>
    [Fact]
    public void TradeAndSiegeReportsShowTheirParts()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("courier0001");
        try
        {
            const string parts = "UIRoot/Default/WarInfoDetailView/Top/Scroll View/";
            OpenCategory("Trade");
            Assert.True(GameSession.Frames(() => Scene.Find(parts + "WarInfoDetailView_TradeInfo") != null), Scene.Screen());
            Assert.Equal(LanguageManager.Instance.GetLanguage("TradeInfo_BaseTitle"), GameSession.Label(parts + "WarInfoDetailView_TradeResource#1/ImgTitle/Lbl_Title"));
            Assert.Equal("+" + MathUtil.SetDiamondNum(1200), GameSession.Label(parts + "WarInfoDetailView_TradeResource#1/Gold/Lbl_Num"));
            Assert.Equal(LanguageManager.Instance.GetLanguage("TradeInfo_AddTitle"), GameSession.Label(parts + "WarInfoDetailView_TradeResource#2/ImgTitle/Lbl_Title"));
            Assert.Equal("+" + MathUtil.SetDiamondNum(200), GameSession.Label(parts + "WarInfoDetailView_TradeResource#2/Wood/Lbl_Num"));
            Assert.Equal("Detailed information", GameSession.Label(parts + "WarInfoDetailView_Title/Lbl_Title"));
            Assert.Equal("Brook: Gain on the way", GameSession.Label(parts + "WarInfoDetailView_TradeInfo/Lbl_Event"));
            WayHome.CloseScreens();

            OpenCategory("Attacks");
            Assert.True(GameSession.Frames(() => Scene.Find(parts + "WarInfoDetailView_SiegeInfo") != null), Scene.Screen());
            Assert.Equal("Your siege weapon struck Iron Wolf's castle", GameSession.Label(parts + "WarInfoDetailView_SiegeInfo/ImgResource/Lbl_ResourceTitle"));
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>Mail → Reports → the category of the given title → its first report.</summary>
    private static void OpenCategory(string title)
    {
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
        GameObject category = null;
        Assert.True(GameSession.Frames(() => (category = Rows("WarInfoCommon").FirstOrDefault(r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == title)) != null), Scene.Screen());
        GameSession.ClickObject(category);
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item") != null));
        GameSession.Click("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item");
    }

    /// <summary>The seconds the march on the monster at 299,401 has still to go (server time).</summary>
    private static int Left()
    {
        JsonNode march = GameSession.Server.State["marches"].AsArray().FirstOrDefault(m => (int)m["eventType"] == (int)BattleEvent.Monster_Go && (int)m["end"]["x"] == 299);
        return march == null ? 0 : (int)march["begin"] + (int)march["need"] - (int)System.DateTimeOffset.Now.ToUnixTimeSeconds();
    }

    private static bool Beaten()
    {
        return GameSession.Server.State["reports"].AsArray().Any(r => (int?)r["monster_id"] == 10201);
    }

    /// <summary>
    /// Mail → Reports, looked at once: the scout and hospital entries, whose answers arrive after the
    /// overview's, come onto it as they arrive.
    /// </summary>
    private static void OpenReports()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
        Assert.True(GameSession.Frames(() => Rows("WarInfoCommon").Any() || Rows("InformationItem").Any()));
    }

    internal static GameObject[] Rows(string name)
    {
        GameObject list = Scene.Find(Overview.TrimEnd('/'));
        return list == null ? new GameObject[0] : list.GetComponentsInChildren<Transform>()
            .Where(t => t.name == name && t.gameObject.activeInHierarchy).Select(t => t.gameObject).ToArray();
    }

    private static GameObject SummaryRow(string title)
    {
        GameObject found = null;
        GameSession.Frames(() => (found = Rows("InformationItem").FirstOrDefault(r => r.transform.Find("Item/Title").GetComponent<UILabel>().text == title)) != null);
        Assert.NotNull(found);
        return found;
    }
}

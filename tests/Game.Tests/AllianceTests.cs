/*
 * Drives the alliance screens the way a player would, through GameSession clicks and typing on
 * scene paths. Each outcome is checked in up to three places: the labels on screen, the client
 * databases under DatabaseManager, and the server's state in GameSession.Server.State.
 * Scene.Screen lists each path with its quoted label text. Tests start from GameSession.LoggedIn
 * and let AllianceSteps put the player into or out of the alliance. Each test ends by closing its
 * screens through WayHome and asserting the player is home, with the screen dump as the failure
 * message.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// Alliance jobs (J077-J097). The player joins or leaves the one shared alliance through the game's
/// own screens, so each test first brings the player into the state it needs (Found / Leave).
/// </summary>
public class AllianceTests
{
    /// <summary>
    /// Scene paths of the views the tests touch; the last one is the tip popup label through which
    /// the game reports a refused action, which the refusal tests read.
    /// </summary>
    private const string Main = "UIRoot/Default/MainUIView";
    private const string Join = "UIRoot/Default/JoinAllianceView";
    private const string Create = "UIRoot/Pupop/CreateAllianceView/Top/Frame";
    private const string Home = "UIRoot/Default/AllianceView";
    private const string Gift = "UIRoot/Default/AllianceGiftView";
    private const string Shop = "UIRoot/Default/AllianceShopView";
    private const string Donate = "UIRoot/Secondary/AllianceDonateView";
    private const string Tip = "UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label";

    [Fact]
    public void FoundingAnAllianceOpensItsHomeScreen()
    {
        GameSession.LoggedIn();
        // Leave comes first because founding needs a player outside the alliance. The client's
        // diamonds and the server's resource "5" are taken before founding, so the asserts below
        // measure the price: 1000 and 1000 before become 900 and 900 after.
        AllianceSteps.Leave();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        long stored = (long)GameSession.Server.State["resources"]["5"];

        AllianceSteps.Found("Iron Wolves", "IWF");

        // The castle is below the level of free founding: it costs its price in diamonds.
        Assert.Equal(diamonds - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(stored - 100, (long)GameSession.Server.State["resources"]["5"]);
        // The founding is announced to the server: a system notice scrolls across and stays in world chat.
        Assert.Equal("Lord Tester founded the alliance Iron Wolves.", GameSession.Label("UIRoot/Guide/ChatNoticeView/Top/Msg"));
        // The world chat holds the same notice text as the scrolling label, so the notice reached
        // both places.
        Assert.Equal("Lord Tester founded the alliance Iron Wolves.", DatabaseManager.ChatDatabase.GetMsgData(ChatType.World, -1, 0).message);
        Assert.Equal("Iron Wolves", (string)GameSession.Server.State["alliance"]["a_name"]);
        Assert.Equal("Iron Wolves", DatabaseManager.PlayerDatabase.Player.allianceName);
        Assert.False(UIManager.Instance.IsShowView("JoinAllianceView"));
        Assert.False(UIManager.Instance.IsShowView("CreateAllianceView"));
        string screen = Scene.Screen();
        // The name label puts the short tag in brackets before the name, and 1/100 counts only the
        // founder.
        Assert.Contains(Home + "/Top/Info/Name \"(IWF)Iron Wolves\"", screen);
        Assert.Contains(Home + "/Top/Info/Lab_Leader/LeaderName \"Lord Tester\"", screen);
        Assert.Contains(Home + "/Top/Info/Label_MemberCount/MemberCount \"1/100\"", screen);
        // Close what is still open, then check the home screen, with the screen dump as the
        // message if the check fails.
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void FoundingRefusesANameUnderThreeLetters()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        GameSession.Click(Join + "/Bottom/Btn_Create");
        // Two letters is one short of the 3-character minimum. The short name IWF is the one
        // founding accepts, so only the name can cause the refusal.
        GameSession.Type(Create + "/Input_Name", "IW");
        GameSession.Type(Create + "/Input_Short", "IWF");
        GameSession.Click(Create + "/Btn_Create");
        string alert = Scene.Find(Tip).GetComponent<UILabel>().text;

        Assert.Equal("The alliance name must be 3 to 20 characters long.", alert);
        // The refusal leaves neither the server nor the client with an alliance.
        Assert.Null(GameSession.Server.State["alliance"]);
        Assert.True(string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId));
        GameSession.Click("UIRoot/Pupop/CreateAllianceView/Center/Mask");
        Assert.False(UIManager.Instance.IsShowView("CreateAllianceView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void FinderSearchesAndJoinsAnOpenAlliance()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        // Waits until the unfiltered list is filled with Stone Guard in it, so the search below is
        // seen to narrow a loaded list rather than an empty one.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("JoinAllianceItem/NameLab \"Stone Guard\"")));

        // The lowercase fragment hawk is enough to find Silver Hawks. Stone Guard must drop out of
        // the list before the row is checked.
        GameSession.Type(Join + "/Top/Search/Input", "hawk");
        GameSession.Click(Join + "/Top/Search/Btn_Search");
        Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("\"Stone Guard\"")));
        Assert.Contains(Join + "/Center/ScrollView/JoinAllianceItem/NameLab \"Silver Hawks\"", Scene.Screen());
        // Its members as they stand (Lord Caller's alliance is the same one).
        int members = GameSession.Server.StateOf("caller0001")["alliance"]["member_info"].AsArray().Count;
        // For example, if caller0001's member_info holds 3 entries, the row reads 3/100 here and
        // the home screen reads 4/100 after the player joins.
        Assert.Contains(Join + "/Center/ScrollView/JoinAllianceItem/MemberLab \"" + members + "/100\"", Scene.Screen());
        // Silver Hawks is joined straight through Btn_Join, while the refusal test uses Btn_Apply
        // on Stone Guard.
        ClickInList("Silver Hawks", "Btn_Join");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceView")
            && Scene.Screen().Contains(Home + "/Top/Info/Name \"(SHK)Silver Hawks\"")));
        Assert.False(UIManager.Instance.IsShowView("JoinAllianceView"));
        // The join must be recorded under the same id on the server and in the client's player
        // data.
        Assert.Equal("A20001", (string)GameSession.Server.State["alliance"]["a_id"]);
        Assert.Equal("A20001", DatabaseManager.PlayerDatabase.Player.allianceId);
        Assert.Contains(Home + "/Top/Info/Label_MemberCount/MemberCount \"" + (members + 1) + "/100\"", Scene.Screen());
        // A plain member may not edit the declaration.
        Assert.Null(Scene.Find(Home + "/Center/DescriptionBg/ModifyDes"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void FinderRefusesAnAllianceAbovePlayersPower()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        // The search for stone must leave Stone Guard listed and Silver Hawks hidden, so the click
        // below hits the intended row.
        GameSession.Type(Join + "/Top/Search/Input", "stone");
        GameSession.Click(Join + "/Top/Search/Btn_Search");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("JoinAllianceItem/NameLab \"Stone Guard\"")
            && !Scene.Screen().Contains("\"Silver Hawks\"")));

        ClickInList("Stone Guard", "Btn_Apply");
        string alert = Scene.Find(Tip).GetComponent<UILabel>().text;

        // Power below the alliance's requirement gives this tip and leaves the player outside any
        // alliance on the server.
        Assert.Equal("Your power is below this alliance's requirement.", alert);
        Assert.Null(GameSession.Server.State["alliance"]);
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void AllianceButtonShowsTheOwnAllianceFromTheServer()
    {
        GameSession.LoggedIn();
        // After EnsureAlliance the player must lead the alliance: the position check below asserts
        // Leader, and the leader-only edit controls are looked for.
        AllianceSteps.EnsureAlliance();

        GameSession.Click(Main + "/Bottom/Btn_League");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceView")));
        EngineLoop.Tick(0.02f);
        Assert.Equal(eAllianceStatus.Leader, (eAllianceStatus)DatabaseManager.AllianceDatabase.getMyAlliancePosition());
        string screen = Scene.Screen();
        Assert.Contains(Home + "/Top/Info/Name \"(IWF)Iron Wolves\"", screen);
        // The members' power, the leader's own among it.
        JsonArray members = GameSession.Server.State["alliance"]["member_info"].AsArray();
        Assert.True((long)members.First(m => (string)m["name"] == "Lord Tester")["power"] > 0);
        // The power label is the sum of power over all member_info entries, where a member without
        // power counts as 0. Lord Tester at 5000 and another member at 3000 give "Power: 8000".
        // The assert before it makes sure the leader's share is not zero.
        Assert.Contains(Home + "/Top/Info/PowerValue \"Power: " + members.Sum(m => (long?)m["power"] ?? 0) + "\"", screen);
        Assert.Contains(Home + "/Center/DescriptionBg/ScrollView/Description \"Welcome to our alliance!\"", screen);
        // The leader may edit the declaration, flag and language.
        Assert.NotNull(Scene.Find(Home + "/Top/Info/FlagIcon/ModifyFlag"));
        // The back button alone takes this view home, with no WayHome call.
        GameSession.Click(Home + "/Top/TitleInfo/Btn_Back");
        Assert.False(UIManager.Instance.IsShowView("AllianceView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void LeaderRewritesTheDeclarationOnTheHomeScreen()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click(Main + "/Bottom/Btn_League");
        // The edit field appears only for the leader, as the member test shows by its absence
        // there. Waiting for it therefore also waits for the leader's view to load.
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Center/DescriptionBg/ModifyDes/Input_Short") != null));

        GameSession.Type(Home + "/Center/DescriptionBg/ModifyDes/Input_Short", "We hold the north");
        GameSession.Run("submit " + Home + "/Center/DescriptionBg/ModifyDes/Input_Short");

        // The new declaration is checked on screen, on the server and in the client's alliance
        // data, which stores it as bytes that GameUtils.BytesToString turns back into text.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Home + "/Center/DescriptionBg/ScrollView/Description \"We hold the north\"")));
        Assert.Equal("We hold the north", (string)GameSession.Server.State["alliance"]["declaration"]);
        Assert.Equal("We hold the north", GameUtils.BytesToString(DatabaseManager.AllianceDatabase.MyAllianceData.info.declaration));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void GiftBoxIsClaimedThenDeleted()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        // Item 1020001 receives the claimed fragments. A player who owns none counts as 0, so 0
        // before means 2 after the claim.
        ItemData owned = DatabaseManager.ItemDatabase.GetItem(1020001);
        int before = owned == null ? 0 : owned.Number;
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Gift") != null));

        GameSession.Click(Home + "/Bottom/Btns/Btn_Gift");
        Assert.True(GameSession.Frames(() => Scene.Find(Gift + "/Top/ScrollView/AllianceGiftItem/Lab_Name") != null));
        // The paths name a single AllianceGiftItem, so the list must hold one box whose button
        // first reads Claim.
        Assert.Contains(Gift + "/Top/ScrollView/AllianceGiftItem/Lab_Name \"Speed-up 1 min\"", Scene.Screen());
        Assert.Contains(Gift + "/Top/ScrollView/AllianceGiftItem/Btn_delete/Label \"Claim\"", Scene.Screen());

        // The first click claims the box: the same button turns to Delete, the item count grows by
        // 2 and the server marks the box with status 1.
        GameSession.Click(Gift + "/Top/ScrollView/AllianceGiftItem/Btn_delete");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Gift + "/Top/ScrollView/AllianceGiftItem/Btn_delete/Label \"Delete\"")));
        Assert.Contains(Gift + "/Top/ScrollView/AllianceGiftItem/Lab_OtherName \"Speed-up fragment x2\"", Scene.Screen());
        Assert.Equal(before + 2, DatabaseManager.ItemDatabase.GetItem(1020001).Number);
        Assert.Equal(1, (int)GameSession.Server.State["alliance_boxes"][0]["status"]);

        // The second click on the same button deletes the box, which empties the list, the counter
        // and the server's alliance_boxes.
        GameSession.Click(Gift + "/Top/ScrollView/AllianceGiftItem/Btn_delete");
        Assert.True(GameSession.Frames(() => Scene.Find(Gift + "/Top/ScrollView/AllianceGiftItem") == null));
        Assert.Contains(Gift + "/Top/Lab_Num \"Gifts: 0/300\"", Scene.Screen());
        Assert.Empty(GameSession.Server.State["alliance_boxes"].AsArray());
        GameSession.Click(Gift + "/Top/TitleInfo/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void LeaderOpensTheAllianceToAllFromManage()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click(Main + "/Bottom/Btn_League");
        // The alliance must start closed, shown as By application; the toggle below opens it.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Home + "/Top/Info/TypeValue \"By application\"")));
        GameSession.Click(Home + "/Bottom/Btns/Btn_Manage");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));

        // One click on Btn_OpenCall flips the setting. The client flag, the server's
        // is_public_apply and the Open marker under the button all turn on.
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_OpenCall");

        Assert.True(GameSession.Frames(() => DatabaseManager.AllianceDatabase.isOpenCall));
        Assert.True((bool)GameSession.Server.State["alliance"]["is_public_apply"]);
        Assert.NotNull(Scene.Find("UIRoot/Default/AllianceManageView/Grid/Btn_OpenCall/Open"));
        GameSession.Click("UIRoot/Default/AllianceManageView/Top/Btn_Back");
        // Going back must refresh the home screen's type label to Open to all.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Home + "/Top/Info/TypeValue \"Open to all\"")));
        // Closed again, as the other tests expect it.
        GameSession.Click(Home + "/Bottom/Btns/Btn_Manage");
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_OpenCall");
        Assert.True(GameSession.Frames(() => !DatabaseManager.AllianceDatabase.isOpenCall));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void ShopShowsContributionAndPurchasesAndRefusesWhatItCannotPay()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Shop") != null));

        GameSession.Click(Home + "/Bottom/Btns/Btn_Shop");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceShopView")));
        // The contribution shown must be exactly 120. That is below the 200 cost of the first row
        // and above the 50 cost of the second row, which the purchase test buys.
        Assert.Contains(Shop + "/Top/Lab_Contribution/Lab_Value \"120\"", Scene.Screen());
        // Rows are read by their position in the grid; child 0 is the speed-up fragment entry.
        Transform row = Scene.Find(Shop + "/Top/UIScrollView/Grid").transform.GetChild(0);
        Assert.Equal("Speed-up fragment", row.Find("Lab_Name").GetComponent<UILabel>().text);
        Assert.Equal("2/5", row.Find("Lab_Num").GetComponent<UILabel>().text);
        Assert.Equal("200", row.Find("Btn_Buy/Lab_Cost").GetComponent<UILabel>().text);

        // 120 contribution does not pay for a 200 entry.
        GameSession.ClickObject(row.Find("Btn_Buy").gameObject);
        Assert.Equal("Not enough alliance contribution.", Scene.Find(Tip).GetComponent<UILabel>().text);
        GameSession.Click(Shop + "/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J089: an entry the contribution pays opens the purchase screen; buying one takes its cost from
    /// the contribution, gives the item and counts it against the limit.
    /// </summary>
    [Fact]
    public void ShopPurchaseSpendsContributionForTheItem()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        // The contribution is read from the server's resource "8" rather than fixed. After one
        // purchase the shop label must show it less the cost, so 120 becomes 70.
        long devote = (long)GameSession.Server.State["resources"]["8"];
        ItemData owned = DatabaseManager.ItemDatabase.GetItem(1020001);
        int before = owned == null ? 0 : owned.Number;
        GameSession.Click(Main + "/Bottom/Btn_League");
        GameSession.Click(Home + "/Bottom/Btns/Btn_Shop");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceShopView")));
        // Child 1 is the 50-cost entry, which the contribution pays, unlike the 200-cost first
        // row.
        Transform row = Scene.Find(Shop + "/Top/UIScrollView/Grid").transform.GetChild(1);
        Assert.Equal("50", row.Find("Btn_Buy/Lab_Cost").GetComponent<UILabel>().text);

        // Tapping a payable entry opens the UIBuyGoodsView purchase popup instead of a tip, and
        // the popup's own Btn_Buy confirms the purchase.
        AllianceSteps.Tap(row.Find("Btn_Buy").gameObject);
        Assert.True(UIManager.Instance.IsShowView("UIBuyGoodsView"));
        GameSession.Click("UIRoot/Pupop/UIBuyGoodsView/Center/Btn_Buy");

        // Waits until the popup is gone and the label shows the reduced contribution. The item
        // count must then grow by one and the server's resource "8" must drop by the same 50.
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("UIBuyGoodsView")
            && GameSession.Label(Shop + "/Top/Lab_Contribution/Lab_Value") == (devote - 50).ToString()));
        Assert.Equal(before + 1, DatabaseManager.ItemDatabase.GetItem(1020001).Number);
        Assert.Equal(devote - 50, (long)GameSession.Server.State["resources"]["8"]);
        row = Scene.Find(Shop + "/Top/UIScrollView/Grid").transform.GetChild(1);
        Assert.StartsWith("1/", row.Find("Lab_Num").GetComponent<UILabel>().text);
        GameSession.Click(Shop + "/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void DonationRankingListsTheMembers()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        // A second member is ensured, so the ranking is checked with more than the leader in it.
        AllianceSteps.EnsureMember("Wanderer");
        AllianceSteps.OpenManage();

        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Donate");

        // Waits until the list holds one row for each entry of the client's member_info.
        Assert.True(GameSession.Frames(() => Scene.Find(Donate + "/Top/ScrollView") != null
            && Scene.Find(Donate + "/Top/ScrollView").transform.childCount == DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info.Count));
        EngineLoop.Tick(0.02f);
        Transform list = Scene.Find(Donate + "/Top/ScrollView").transform;
        string rows = "";
        // Each name is followed by a semicolon, as in "Lord Tester;Wanderer;". Each Contains then
        // checks a name up to the end of its label without fixing the order.
        for (int i = 0; i < list.childCount; i++)
        {
            rows += list.GetChild(i).Find("Item/LabName").GetComponent<UILabel>().text + ";";
        }
        Assert.Contains("Lord Tester;", rows);
        Assert.Contains("Wanderer;", rows);
        // Back from the ranking returns to the manage view, not home.
        GameSession.Click(Donate + "/Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void LeavingTheAllianceSendsTheAllianceButtonToTheFinder()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();

        AllianceSteps.Leave();

        // After Leave, the server has no alliance for the player and the client's MyAllianceData
        // is null.
        Assert.Null(GameSession.Server.State["alliance"]);
        Assert.Null(DatabaseManager.AllianceDatabase.MyAllianceData);
        GameSession.Click(Main + "/Bottom/Btn_League");
        // With no alliance, the League button opens the finder. This is checked right after the
        // click, without waiting any frames.
        Assert.True(UIManager.Instance.IsShowView("JoinAllianceView"));
        Assert.False(UIManager.Instance.IsShowView("AllianceView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    // ------------------------------------------------------------------ helpers
    /// <summary>
    /// Clicks a button of the finder's row for the named alliance. The list keeps spare rows
    /// (inactive) under the same name, so the row is picked among the active ones.
    /// </summary>
    private static void ClickInList(string alliance, string button)
    {
        Transform list = Scene.Find(Join + "/Center/ScrollView").transform;
        for (int i = 0; i < list.childCount; i++)
        {
            Transform row = list.GetChild(i);
            // Only active rows are compared, by their NameLab text, which must equal the alliance
            // name exactly.
            if (row.gameObject.activeInHierarchy && row.Find("NameLab").GetComponent<UILabel>().text == alliance)
            {
                GameSession.ClickObject(row.Find(button).gameObject);
                // The engine is stepped once after the click before returning, and the refusal
                // test reads the tip label right after this call.
                EngineLoop.Tick(0.02f);
                return;
            }
        }
        // Reached only when no active row carries the name, so a missing alliance fails the test
        // here rather than at a later assert.
        Assert.Fail("no row for " + alliance);
    }
}

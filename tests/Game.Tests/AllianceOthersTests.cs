using System.Linq;
using System.Text.Json.Nodes;
using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// Alliance jobs seen from outside or from the top: another alliance from the finder (J077), a leader
/// long away replaced (J080), the manage screen's flag, language and outside declaration (J081),
/// invitations received (J083, Lord Invitee), the first join's diamonds (J084, Lord Joiner).
/// </summary>
public class AllianceOthersTests
{
    private const string Main = "UIRoot/Default/MainUIView";
    private const string Join = "UIRoot/Default/JoinAllianceView";
    private const string Home = "UIRoot/Default/AllianceView";
    private const string Manage = "UIRoot/Default/AllianceManageView";
    private const string Other = "UIRoot/Default/OtherAllianceView";
    private const string Inbox = "UIRoot/Default/InformationView/Top/InfoScroll";

    /// <summary>
    /// J077: a finder row opens that alliance (2004 by its id): its name, leader, members (Lord Caller
    /// among them) and the declaration it shows outside; Back returns to the finder, not to its list's search.
    /// </summary>
    [Fact]
    public void FinderRowOpensTheOtherAllianceWithItsOutsideDeclaration()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Sprite") != null));

        AllianceSteps.Tap(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Sprite"));

        Assert.True(GameSession.Frames(() => GameSession.Label(Other + "/Center/Name") == "(SHK)Silver Hawks"), Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("JoinAllianceView"));
        Assert.Equal("Leader : Hawk Lord", GameSession.Label(Other + "/Center/Leader"));
        JsonNode hawks = GameSession.Server.StateOf("caller0001")["alliance"];
        Assert.Equal("Members : " + hawks["member_info"].AsArray().Count + "/100", GameSession.Label(Other + "/Center/Members"));
        Assert.Equal((string)hawks["foreignManifesto"], GameSession.Label(Other + "/Center/Declaration"));
        GameSession.Click(Other + "/Top/Btn_Back");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Stone Guard", "") != null));
        Assert.Null(DatabaseManager.AllianceDatabase.MyAllianceData);
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J077, J082: new lords apply from the finder to the player's alliance, open by application only, till
    /// five lords ask (Grim, Brook and Wanderer among them where not answered yet): each one's row shows him
    /// applied; the last, fifth in the leader's applications, is brought into view by a drag on the list,
    /// and on yes he is a member (his alliance that one), whom the leader's friend screen lists among the alliance's lords.
    /// </summary>
    [Fact]
    public void AnApplicationFromTheFinderReachesTheLeader()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        string aid = (string)GameSession.Server.State["alliance"]["a_id"];
        string account = null;
        try
        {
            for (int i = 1; Applicants() < 5; i++)
            {
                LordSteps.LogInAs(account = "suitor00000" + i);
                GameSession.Click(Main + "/Bottom/Btn_League");
                GameSession.Type(Join + "/Top/Search/Input", "wolves");
                GameSession.Click(Join + "/Top/Search/Btn_Search");
                Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_Apply") != null), Scene.Screen());

                AllianceSteps.Tap(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_Apply"));

                Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_ApplyGrey/Label") != null), Scene.Screen());
                Assert.Equal("Applied", AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_ApplyGrey/Label").GetComponent<UILabel>().text);
                Assert.Null(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_Apply"));
                Assert.True(string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId));
                WayHome.CloseScreens();
            }
        }
        finally
        {
            BackToTester();
        }
        string suitor = (string)GameSession.Server.StateOf(account)["name"];
        AllianceSteps.AcceptApplicant(suitor, pastTheWindow: true);
        Assert.Equal(aid, (string)GameSession.Server.StateOf(account)["alliance"]["a_id"]);
        // The new member stands among the alliance's lords a friend request may go to.
        GameSession.Click(Main + "/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_Friend");
        GameSession.Click("UIRoot/Default/FriendView/Top/Btn_Add");
        GameSession.Click("UIRoot/Default/AddFriendView/Center/Btn_Alliance");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row("UIRoot/Default/AddFriendView/Center/UIScrollView", "Lab_Name", suitor, "Lab_Des") != null), Scene.Screen());
        GameSession.Click("UIRoot/Default/AddFriendView/Top/Btn_Back");
        GameSession.Click("UIRoot/Default/FriendView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J080: in Quiet Oaks, whose leader has not logged in for weeks (leader_absence), a member's tap on
    /// the leader offers Replace; its price paid, the member leads and the old leader is a member, which the news tells.
    /// </summary>
    [Fact]
    public void AMemberReplacesALeaderLongAway()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Quiet Oaks", "Btn_Join") != null));
        AllianceSteps.Tap(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Quiet Oaks", "Btn_Join"));
        Assert.True(GameSession.Frames(() => GameSession.Label(Home + "/Top/Info/Name") == "(QOK)Quiet Oaks"), Scene.Screen());
        GameSession.Click(Home + "/Bottom/Btns/Btn_Mail");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members + "/1", "Lab_Name", "Old Oak", "") != null));
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);

        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members + "/1", "Lab_Name", "Old Oak", ""));
        GameSession.Click("UIRoot/Secondary/AllianceMemberView/Center/OperateBtns/Btn_Replace");
        Assert.Equal("Take over the leadership of the alliance?", GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Lab_Info"));
        Assert.Equal("100", GameSession.Label("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy/num"));
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy");

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members + "/1", "Lab_Name", "Lord Tester", "") != null), Scene.Screen());
        Assert.Equal("Member", AllianceSteps.Row(AllianceSteps.Members + "/3", "Lab_Name", "Old Oak", "Lab_Position").GetComponent<UILabel>().text);
        Assert.Equal(eAllianceStatus.Leader, (eAllianceStatus)DatabaseManager.AllianceDatabase.getMyAlliancePosition());
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 100));
        Assert.Equal(diamonds - 100, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal("Lord Tester", (string)GameSession.Server.State["alliance"]["leader"]["name"]);
        GameSession.Click("UIRoot/Secondary/AllianceMemberView/Top/Btn_Back");
        GameSession.Click(Home + "/Bottom/Btns/Btn_Manage");
        GameSession.Click(Manage + "/Grid/Btn_Dynamics");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Lord Tester replaced the leader and now leads the alliance\"")), Scene.Screen());
        WayHome.CloseScreens();
        AllianceSteps.EnsureAlliance();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J081: the manage screen's flag button lists every flag of AllianceFlagConfig (the one flown
    /// without a price); its language button names the alliance's language and has its own title, and
    /// Change picks another (2015 SET_REAL_LANGUAGE), which it then names; its declaration button saves
    /// the declaration shown to lords outside (2015 SET_FOREIGNMANIFESTO), which another lord's finder
    /// shows, with the alliance open by application only. Its buttons carry their captions; a leader alone
    /// is asked whether to disband, not leave.
    /// </summary>
    [Fact]
    public void ManageScreenListsFlagsAndSavesTheOutsideDeclaration()
    {
        const string flags = "UIRoot/Secondary/AllianceModifyFlagView/Center/ScrowView/Grid";
        const string modify = "UIRoot/Pupop/ModifyDeclarationView/Center/";
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.OpenManage();
        Assert.Equal("Applications", GameSession.Label(Manage + "/Grid/Btn_Apply/Label"));
        Assert.Equal("Alliance Flag", GameSession.Label(Manage + "/Grid/Btn_ModifyFlag/Label"));
        Assert.Equal("Power Required≥", GameSession.Label(Manage + "/Grid/PowerRequired/Label"));
        Assert.Equal("Save", GameSession.Label(Manage + "/Grid/PowerRequired/Btn_Save/Label"));

        GameSession.Click(Manage + "/Grid/Btn_ModifyFlag");
        Assert.True(GameSession.Frames(() => Scene.Find(flags) != null && Scene.Find(flags).transform.childCount > 0), Scene.Screen());
        Transform grid = Scene.Find(flags).transform;
        Assert.Equal(DatabaseManager.AllianceDatabase.AllianceFlagConfig.Count, grid.childCount);
        Assert.Equal("1", grid.GetChild(0).Find("Icon").GetComponent<UISprite>().spriteName);
        Assert.False(grid.GetChild(0).Find("Btn_Select").gameObject.activeSelf);
        Assert.Equal(DatabaseManager.AllianceDatabase.AllianceFlagConfig[2].price.ToString(), grid.GetChild(1).Find("Btn_Select/Price").GetComponent<UILabel>().text);
        GameSession.Click("UIRoot/Secondary/AllianceModifyFlagView/Center/Panel/Mask");
        Assert.False(UIManager.Instance.IsShowView("AllianceModifyFlagView"));

        int language = (int?)GameSession.Server.State["alliance"]["allianceLanguage"] ?? 0;
        Assert.Equal(language == 0 ? "All Languages" : DatabaseManager.LanguageDatabase.Getlanguagetype(language).name,
            GameSession.Label(Manage + "/Grid/Btn_ModifyLanguage/Label"));
        GameSession.Click(Manage + "/Grid/Btn_ModifyLanguage");
        Assert.Equal("Alliance Language", GameSession.Label("UIRoot/Pupop/ModifyLanguageView/Center/Lbl_Title"));
        int next = language == 1 ? 2 : 1;
        GameSession.Click("UIRoot/Pupop/ModifyLanguageView/Center/Btn_Change");
        GameSession.Click("UIRoot/Pupop/AllianceLanguageView/Center/Scroll/Grid/" + next);
        string name = DatabaseManager.LanguageDatabase.Getlanguagetype(next).name;
        Assert.True(GameSession.Frames(() => GameSession.Label(Home + "/Top/Info/Lab_Language") == "Language : " + name), Scene.Screen());
        Assert.Equal(next, (int)GameSession.Server.State["alliance"]["allianceLanguage"]);
        AllianceSteps.OpenManage();
        Assert.Equal(name, GameSession.Label(Manage + "/Grid/Btn_ModifyLanguage/Label"));

        GameSession.Click(Manage + "/Grid/Btn_ModifyDeclaration");
        Assert.Equal("Outside Declaration", GameSession.Label(modify + "Lbl_Title"));
        GameSession.Type(modify + "Input", "Wolves hunt together");
        GameSession.Click(modify + "Btn_Ok");

        Assert.True(GameSession.Frames(() => (string)GameSession.Server.State["alliance"]["foreignManifesto"] == "Wolves hunt together"));
        Assert.False(UIManager.Instance.IsShowView("ModifyDeclarationView"));
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        LordSteps.LogInAs("onlooker0001");
        try
        {
            GameSession.Click(Main + "/Bottom/Btn_League");
            GameSession.Type(Join + "/Top/Search/Input", "wolves");
            GameSession.Click(Join + "/Top/Search/Btn_Search");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_Apply") != null), Scene.Screen());
            Assert.Null(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Btn_Join"));
            AllianceSteps.Tap(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Iron Wolves", "Sprite"));
            Assert.True(GameSession.Frames(() => GameSession.Label(Other + "/Center/Declaration") == "Wolves hunt together"), Scene.Screen());
            GameSession.Click(Other + "/Top/Btn_Back");
            WayHome.CloseScreens();
            // Lady Ash leads an alliance of her own alone: its quit button disbands it and asks so.
            LordSteps.LogInAs("ladyash01");
            AllianceSteps.OpenManage();
            Assert.Equal("Disband Alliance", GameSession.Label(Manage + "/Grid/Btn_Quit/Label"));
            GameSession.Click(Manage + "/Grid/Btn_Quit");
            Assert.Equal("Disband Alliance", GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/TitleBg/Label"));
            Assert.Equal("Do you really want to disband the alliance?", GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab"));
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button1");
            WayHome.CloseScreens();
        }
        finally
        {
            BackToTester();
        }
    }

    /// <summary>
    /// J083: a lord in no alliance finds the alliances' invitations in his inbox (2805); one refused
    /// (2807) leaves it, one accepted (2806) makes him a member of that alliance.
    /// </summary>
    [Fact]
    public void AnInvitedLordRefusesOneInvitationAndAcceptsAnother()
    {
        LordSteps.LogInAs("invitee00001");
        try
        {
            GameSession.Click(Main + "/Bottom/Btn_Mail");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Inbox, "Item/Title", "Silver Hawks", "") != null), Scene.Screen());
            Assert.NotNull(AllianceSteps.Row(Inbox, "Item/Title", "Stone Guard", ""));
            Assert.Equal("Hawk Lord invites you to join the alliance.", AllianceSteps.Row(Inbox, "Item/Title", "Silver Hawks", "Item/Msg").GetComponent<UILabel>().text);

            AllianceSteps.Tap(AllianceSteps.Row(Inbox, "Item/Title", "Stone Guard", "Button"));
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Inbox, "Item/Title", "Stone Guard", "") == null), Scene.Screen());
            Assert.Single(GameSession.Server.StateOf("invitee00001")["alliance_invites"].AsArray());
            Assert.True(string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId));

            AllianceSteps.Tap(AllianceSteps.Row(Inbox, "Item/Title", "Silver Hawks", "Item/btn_Join"));
            Assert.True(GameSession.Frames(() => GameSession.Label(Home + "/Top/Info/Name") == "(SHK)Silver Hawks"), Scene.Screen());
            Assert.Equal("A20001", DatabaseManager.PlayerDatabase.Player.allianceId);
            Assert.Equal("A20001", (string)GameSession.Server.StateOf("invitee00001")["alliance"]["a_id"]);
            Assert.Empty(GameSession.Server.StateOf("invitee00001")["alliance_invites"].AsArray());
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            BackToTester();
        }
    }

    /// <summary>
    /// J084: the first alliance a lord joins pays the diamonds its popup promises (joinGuildReward),
    /// once (Lord Joiner has never been in one). J082: the alliance news tells he joined.
    /// </summary>
    [Fact]
    public void TheFirstJoinPaysItsDiamonds()
    {
        LordSteps.LogInAs("joiner000001");
        try
        {
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            int reward = DatabaseManager.AllianceDatabase.getJoinReward();
            Assert.Equal(0, DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance);
            GameSession.Click(Main + "/Bottom/Btn_League");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Btn_Join") != null));

            AllianceSteps.Tap(AllianceSteps.Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Btn_Join"));

            Assert.True(GameSession.Frames(() => GameSession.Label(Home + "/Top/Info/Name") == "(SHK)Silver Hawks"), Scene.Screen());
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds + reward), Scene.Screen());
            Assert.Equal(diamonds + reward, (long)GameSession.Server.StateOf("joiner000001")["resources"]["5"]);
            Assert.Equal(1, DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance);
            GameSession.Click(Home + "/Bottom/Btns/Btn_Manage");
            GameSession.Click(Manage + "/Grid/Btn_Dynamics");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Lord Joiner joined the alliance,")), Scene.Screen());
            GameSession.Click("UIRoot/Secondary/AllianceDynamicsView/Top/Btn_Back");
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            BackToTester();
        }
    }

    /// <summary>The lords asking to join the tests' account's alliance (an apply_msg and not a member).</summary>
    private static int Applicants()
    {
        JsonObject state = GameSession.Server.State;
        return state["lords"].AsArray().Count(l => l["apply_msg"] != null
            && !state["alliance"]["member_info"].AsArray().Any(m => (string)m["name"] == (string)l["nickname"]));
    }

    /// <summary>Back in as the tests' account.</summary>
    private static void BackToTester()
    {
        GameSession.LoggedIn();
        LordSteps.ToLogin();
        GameSession.LoggedIn();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// Alliance and chat jobs as the player reaches them: applications (J082), members' positions (J080),
/// invitations (J083), technology (J090), alliance mail (J091), world and alliance chat (J098), private chat (J099).
/// </summary>
public class AllianceJobTests
{
    private const string Apply = "UIRoot/Secondary/AllianceApplyView/Top/ScrollView";
    private const string MemberView = "UIRoot/Secondary/AllianceMemberView";
    private const string Chat = "UIRoot/Default/ChatView";
    private const string Inbox = "UIRoot/Default/InformationView/Top/InfoScroll";
    private const string Invite = "UIRoot/Secondary/AllianceInviteView/Top/ScrollView/Grid";

    /// <summary>
    /// J082: the applications list the lords asking to join with their message; refusing one answers
    /// it: his buttons go and he asks no more.
    /// </summary>
    [Fact]
    public void RefusedApplicationBecomesNews()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Apply");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Apply, "Panel/NewsLabel", "Grim", "Panel/Btn_Refuse") != null));
        Assert.False(UIManager.Instance.IsShowView("AllianceManageView"));
        Assert.Contains("Panel/NewsDesLabel \"Take me.\"", Scene.Screen());

        AllianceSteps.Tap(AllianceSteps.Row(Apply, "Panel/NewsLabel", "Grim", "Panel/Btn_Refuse"));

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Apply, "Panel/NewsLabel", "Grim", "Panel/Btn_Refuse") == null));
        Assert.False(AllianceSteps.IsMember("Grim"));
        Assert.DoesNotContain("Take me.", Scene.Screen());
        Assert.DoesNotContain("Take me.", GameSession.Server.State["lords"].ToJsonString());
        GameSession.Click("UIRoot/Secondary/AllianceApplyView/Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J080: the leader promotes a member to officer and demotes him again from his row's menu, which the
    /// alliance news tells; a member's own menu offers no promotion (the leader's row gives the leader nothing to do).
    /// </summary>
    [Fact]
    public void LeaderPromotesAndDemotesAMember()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Wanderer");
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        GameSession.Click("UIRoot/Default/AllianceView/Bottom/Btns/Btn_Mail");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members + "/3", "Lab_Name", "Wanderer", "") != null));
        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members + "/1", "Lab_Name", "Lord Tester", ""));
        Assert.Null(Scene.Find(MemberView + "/Center/OperateBtns/Btn_Appoint"));

        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members + "/3", "Lab_Name", "Wanderer", ""));
        GameSession.Click(MemberView + "/Center/OperateBtns/Btn_Appoint");
        Assert.Equal("Promote Wanderer to officer?", GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab"));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members + "/2", "Lab_Name", "Wanderer", "") != null));
        Assert.Equal("Officer", AllianceSteps.Row(AllianceSteps.Members + "/2", "Lab_Name", "Wanderer", "Lab_Position").GetComponent<UILabel>().text);
        Assert.Equal((int)eAllianceStatus.Assistant, Position(30011));

        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members + "/2", "Lab_Name", "Wanderer", ""));
        Assert.Null(Scene.Find(MemberView + "/Center/OperateBtns/Btn_Appoint"));
        GameSession.Click(MemberView + "/Center/OperateBtns/Btn_Demotion");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members + "/3", "Lab_Name", "Wanderer", "") != null));
        Assert.Equal((int)eAllianceStatus.Member, Position(30011));
        GameSession.Click(MemberView + "/Top/Btn_Back");
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Dynamics");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Lord Tester demoted Wanderer to member\"")), Scene.Screen());
        Assert.Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Lord Tester promoted Wanderer to officer\"", Scene.Screen());
        GameSession.Click("UIRoot/Secondary/AllianceDynamicsView/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J080, J082: removing a member takes him out of the list and the alliance; he then asks to join
    /// again, and on yes joins; the alliance news tells both.
    /// </summary>
    [Fact]
    public void RemovedMemberAsksAgainAndJoinsOnYes()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        // Wanderer's removal, then Brook's removal and return twice, are five news: the first past the fourth row
        // (each a second apart from the news before it, as the list sorts by time).
        AllianceSteps.EnsureMember("Wanderer");
        GameSession.Frames(() => false, 1.1);
        AllianceSteps.Kick("Wanderer");
        GameSession.Frames(() => false, 1.1);
        AllianceSteps.Kick("Brook");
        AllianceSteps.AcceptApplicant("Brook");

        AllianceSteps.Kick("Brook");

        Assert.DoesNotContain("30012", GameSession.Server.State["alliance"]["member_info"].ToJsonString());
        Assert.Equal(GameSession.Server.State["alliance"]["member_info"].AsArray().Count, DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info.Count);
        AllianceSteps.AcceptApplicant("Brook");
        Assert.Contains("30012", GameSession.Server.State["alliance"]["member_info"].ToJsonString());
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Dynamics");
        // The four rows in view are Brook's news (the list held from an earlier look goes once the server answers).
        Assert.True(GameSession.Frames(() => Scene.Screen().Split("AllianceDynamicsItem/Panel/NewsLabel \"Brook\"").Length == 5), Scene.Screen());
        Assert.Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Brook joined the alliance,", Scene.Screen());
        Assert.Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Lord Tester removed Brook from the alliance\"", Scene.Screen());
        Assert.DoesNotContain("NewsDesLabel \"Lord Tester removed Wanderer from the alliance\"", Scene.Screen());
        GameSession.Drag(360, 400, 360, 520, "UIRoot/Secondary/AllianceDynamicsView/Top/ScrollView/AllianceDynamicsItem");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("NewsDesLabel \"Lord Tester removed Wanderer from the alliance\"")), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/AllianceDynamicsView/Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J083: the invitation screen lists the lords in no alliance; inviting one takes him off the list
    /// the server gives, and a refresh must then wait its time, or its diamonds.
    /// </summary>
    [Fact]
    public void InvitedLordLeavesTheListAndTheRefreshWaits()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Invite");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Invite, "Lab_Name", "Lone Rider", "Btn_Invite") != null));
        Assert.Null(AllianceSteps.Row(Invite, "Lab_Name", "Hawk Lord", ""));
        Assert.Null(AllianceSteps.Row(Invite, "Lab_Name", "Lord Tester", ""));

        AllianceSteps.Tap(AllianceSteps.Row(Invite, "Lab_Name", "Lone Rider", "Btn_Invite"));
        Assert.Null(AllianceSteps.Row(Invite, "Lab_Name", "Lone Rider", "Btn_Invite"));
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("WaitView"), 5), "2804 is left unanswered");
        GameSession.Click("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_Refresh");

        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_CoolDown") != null));
        Assert.Null(AllianceSteps.Row(Invite, "Lab_Name", "Lone Rider", ""));
        Assert.Null(Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_Refresh"));
        Assert.Matches("^00:(10:00|09:5[0-9])$", GameSession.Label("UIRoot/Secondary/AllianceInviteView/Bottom/LabRefreshTime"));
        Assert.Contains("30014", GameSession.Server.State["alliance"]["invited"].ToJsonString());

        // The wait paid away (2803): its diamonds go and the list may be refreshed at once.
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int price = int.Parse(GameSession.Label("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_CoolDown/LabCooldown"));
        Assert.True(price > 0);
        GameSession.Click("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_CoolDown");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_Refresh") != null), Scene.Screen());
        Assert.Null(Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_CoolDown"));
        Assert.NotNull(AllianceSteps.Row(Invite, "Lab_Name", "Grim", "Btn_Invite"));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - price));
        Assert.Equal(diamonds - price, (long)GameSession.Server.State["resources"]["5"]);
        GameSession.Click("UIRoot/Secondary/AllianceInviteView/Top/TitleInfo/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J090: the manage screen's technology button opens the alliance's technology with its credits;
    /// a technology the credits don't pay is refused, a vote shows on its tile, and research takes the
    /// credits and runs its time.
    /// </summary>
    [Fact]
    public void TechnologyVotesAndResearchesWithTheAlliancesCredits()
    {
        const string tech = "UIRoot/Secondary/AllianceTechnologyView/";
        const string detail = tech + "Center/TechDetail/BackGround/";
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Technology");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceTechnologyView")));
        int credits = (int)GameSession.Server.State["alliance"]["tech"]["score"];
        Assert.Equal(MathUtil.SetDiamondNum(credits), GameSession.Label(tech + "Top/TipBG/Lbl_Score"));
        Assert.False(UIManager.Instance.IsShowView("AllianceManageView"));
        Assert.Equal("[FF434A]5,000[-]", GameSession.Label(tech + "Top/Scroll View/AllianceItemGroup/Item3/PriceInfo/LblPrice"));

        GameSession.Click(tech + "Top/Scroll View/AllianceItemGroup/Item3");
        GameSession.Click(detail + "Btn_Research");
        Assert.Equal("Not enough alliance credits.", GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label"));
        GameSession.Click(detail + "Btn_Back");

        GameSession.Click(tech + "Top/Scroll View/AllianceItemGroup/Item1");
        Assert.Equal("Gathering Drills Lv.1", GameSession.Label(detail + "Lbl_Title"));
        GameSession.Click(detail + "Btn_Vote");
        Assert.True(GameSession.Frames(() => GameSession.Label(tech + "Top/Scroll View/AllianceItemGroup/Item1/Vote/Lbl_Vote") == "1"));
        GameSession.Click(detail + "Btn_Research");

        Assert.True(GameSession.Frames(() => GameSession.Label(tech + "Top/TipBG/Lbl_Score") == MathUtil.SetDiamondNum(credits - 100)));
        Assert.Equal("Researching Gathering Drills Lv.1", GameSession.Label(tech + "Top/TipBG/Update/Lbl_UpdateTip"));
        Assert.Equal("Researching", GameSession.Label(tech + "Top/Scroll View/AllianceItemGroup/Item1/Lbl_UpdateTip"));
        Assert.Equal(1071, (int)GameSession.Server.State["alliance"]["tech"]["up_id"]);
        GameSession.Click(tech + "Top/BtnBack");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J091: an alliance mail (type 6) opens in the alliance mail screen; its reply goes to the member
    /// who sent it, and the screen goes back to the inbox.
    /// </summary>
    [Fact]
    public void AllianceMailIsAnsweredToItsSender()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");

        ReplyToAllianceMail("On my way");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("InformationView")));
        Assert.False(UIManager.Instance.IsShowView("AllianceMailView"));
        string sent = GameSession.Server.State["alliance"]["mail"].ToJsonString();
        Assert.Contains("\"to\":30012", sent);
        Assert.Contains("\"content\":\"On my way\"", sent);
        Assert.Contains("\"title\":\"RE:Brook\"", sent);
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>J091: a reply to a lord who is no longer a member is refused with the code's tip.</summary>
    [Fact]
    public void AllianceMailToANonMemberIsRefused()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        AllianceSteps.Kick("Brook");

        ReplyToAllianceMail("Are you still there");

        Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label") == "Mail can only go to members of your alliance."));
        Assert.DoesNotContain("Are you still there", GameSession.Server.State["alliance"].ToJsonString());
        WayHome.CloseScreens();
        AllianceSteps.EnsureMember("Brook");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>Mail → the alliance mail from Brook → Reply → the text → Send.</summary>
    private static void ReplyToAllianceMail(string text)
    {
        WayHome.CloseScreens();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Inbox, "Item/Title", "Rally at dawn", "") != null));
        AllianceSteps.Tap(AllianceSteps.Row(Inbox, "Item/Title", "Rally at dawn", ""));
        Assert.Equal("Bring your troops to the north gate at dawn.", GameSession.Label("UIRoot/Secondary/AllianceMailInfoView/Center/scrollView/LabWidget/Label_Content"));
        GameSession.Click("UIRoot/Secondary/AllianceMailInfoView/Bottom/Btn_Send");
        Assert.Equal("RE:Brook", Scene.Find("UIRoot/Default/AllianceMailView/Center/Inp_Title").GetComponent<UIInput>().value);
        GameSession.Type("UIRoot/Default/AllianceMailView/Center/Inp_Content", text);
        GameSession.Click("UIRoot/Default/AllianceMailView/Bottom/Btn_Send");
    }

    /// <summary>
    /// J098: a line typed and sent in world chat comes back from the server into the world channel; the
    /// alliance tab switches the channel and a line sent there stays out of the world's.
    /// </summary>
    [Fact]
    public void ChatLinesComeBackOnTheirChannel()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        // The world channel's history from the server: its newest line (earlier tests may have added some).
        string newest = (string)GameSession.Server.State["chat"]["world"].AsArray()[^1]["message"];
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(newest)), Scene.Screen());

        GameSession.Type(Chat + "/Bottom/ChatInput/Input", "Hello all lords");
        GameSession.Run("submit " + Chat + "/Bottom/ChatInput/Input");

        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Hello all lords[-]\"")));
        Assert.Equal("Hello all lords", DatabaseManager.ChatDatabase.GetMsgData(ChatType.World, -1, 0).message);
        Assert.True(GameSession.Frames(() => Scene.Find(Chat + "/Bottom/ChatInput/Input").GetComponent<UIInput>().value == string.Empty));

        GameSession.Click(Chat + "/Top/Channel/Alliance");
        Assert.Equal(ChatType.Alliance, DatabaseManager.ChatDatabase.nowType);
        Assert.True(EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("WaitView"), 2), "2808 left waiting");
        Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("Msg \"[521900]Hello all lords")));
        GameSession.Type(Chat + "/Bottom/ChatInput/Input", "Wolves gather");
        GameSession.Run("submit " + Chat + "/Bottom/ChatInput/Input");

        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Wolves gather[-]\"")));
        Assert.Equal("Wolves gather", DatabaseManager.ChatDatabase.GetMsgData(ChatType.Alliance, -1, 0).message);
        Assert.DoesNotContain("Wolves gather", GameSession.Server.State["chat"]["world"].ToJsonString());
        Assert.Contains("Wolves gather", GameSession.Server.State["chat"]["alliance"].ToJsonString());
        GameSession.Click(Chat + "/Top/Channel/World");
        GameSession.Click(Chat + "/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J099: a member's Chat opens the private chat with him; a line sent there comes back into the
    /// conversation and the server keeps it; opening the chat again shows it.
    /// </summary>
    [Fact]
    public void PrivateLineComesBackAndStaysInTheConversation()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        GameSession.Click("UIRoot/Default/AllianceView/Bottom/Btns/Btn_Mail");
        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", "Brook", ""));
        GameSession.Click(MemberView + "/Center/OperateBtns/Btn_Msg");
        Assert.Equal(ChatType.Private, DatabaseManager.ChatDatabase.nowType);
        Assert.Equal("Brook", GameSession.Label(Chat + "/Top/Title/Label"));

        GameSession.Type(Chat + "/Bottom/ChatInput/Input", "Welcome aboard");
        GameSession.Run("submit " + Chat + "/Bottom/ChatInput/Input");

        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Welcome aboard[-]\"")));
        Assert.Contains("Welcome aboard", GameSession.Server.State["private"]["30012"].ToJsonString());
        GameSession.Click(Chat + "/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.Equal(ChatType.World, DatabaseManager.ChatDatabase.nowType);

        // Opened again, the conversation is asked for (2304) and shows the line.
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        GameSession.Click("UIRoot/Default/AllianceView/Bottom/Btns/Btn_Mail");
        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", "Brook", ""));
        GameSession.Click(MemberView + "/Center/OperateBtns/Btn_Msg");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Welcome aboard[-]\"")));
        GameSession.Click(Chat + "/Top/Btn_Back");
        WayHome.CloseScreens();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static int Position(long uid)
    {
        foreach (System.Text.Json.Nodes.JsonNode m in GameSession.Server.State["alliance"]["member_info"].AsArray())
        {
            if ((long)m["uid"] == uid) return (int)m["position"];
        }
        return 0;
    }
}

using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// Alliance and chat jobs as the player reaches them: applications (J082), members' positions (J080),
/// invitations (J083), world and alliance chat (J098).
/// </summary>
public class AllianceJobTests
{
    private const string Apply = "UIRoot/Secondary/AllianceApplyView/Top/ScrollView";
    private const string MemberView = "UIRoot/Secondary/AllianceMemberView";
    private const string Chat = "UIRoot/Default/ChatView";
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
        AllianceSteps.BackToCity();
    }

    /// <summary>
    /// J080: the leader promotes a member to officer and demotes him again from his row's menu; a
    /// member's own menu offers no promotion (the leader's row gives the leader nothing to do).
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
        AllianceSteps.BackToCity();
    }

    /// <summary>
    /// J080, J082: removing a member takes him out of the list and the alliance; he then asks to join
    /// again, and on yes joins, which the alliance news tells.
    /// </summary>
    [Fact]
    public void RemovedMemberAsksAgainAndJoinsOnYes()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");

        AllianceSteps.Kick("Brook");

        Assert.DoesNotContain("30012", GameSession.Server.State["alliance"]["member_info"].ToJsonString());
        Assert.Equal(GameSession.Server.State["alliance"]["member_info"].AsArray().Count, DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info.Count);
        AllianceSteps.AcceptApplicant("Brook");
        Assert.Contains("30012", GameSession.Server.State["alliance"]["member_info"].ToJsonString());
        AllianceSteps.OpenManage();
        GameSession.Click("UIRoot/Default/AllianceManageView/Grid/Btn_Dynamics");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("AllianceDynamicsItem/Panel/NewsLabel \"Brook\"")));
        Assert.Contains("AllianceDynamicsItem/Panel/NewsDesLabel \"Brook joined the alliance,", Scene.Screen());
        GameSession.Click("UIRoot/Secondary/AllianceDynamicsView/Top/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        AllianceSteps.BackToCity();
    }

    /// <summary>
    /// J083: the invitation screen lists the lords in no alliance; inviting one takes him off the list
    /// the server gives, and a refresh must then wait its time.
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
        GameSession.Click("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_Refresh");

        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_CoolDown") != null));
        Assert.Null(AllianceSteps.Row(Invite, "Lab_Name", "Lone Rider", ""));
        Assert.Null(Scene.Find("UIRoot/Secondary/AllianceInviteView/Bottom/Btn_Refresh"));
        Assert.Matches("^00:(10:00|09:5[0-9])$", GameSession.Label("UIRoot/Secondary/AllianceInviteView/Bottom/LabRefreshTime"));
        Assert.Contains("30014", GameSession.Server.State["alliance"]["invited"].ToJsonString());
        GameSession.Click("UIRoot/Secondary/AllianceInviteView/Top/TitleInfo/Btn_Back");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
        AllianceSteps.BackToCity();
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
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("Hello from the world channel")));

        GameSession.Type(Chat + "/Bottom/ChatInput/Input", "Hello all lords");
        GameSession.Run("submit " + Chat + "/Bottom/ChatInput/Input");

        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Hello all lords[-]\"")));
        Assert.Equal("Hello all lords", DatabaseManager.ChatDatabase.GetMsgData(ChatType.World, -1, 0).message);
        Assert.True(GameSession.Frames(() => Scene.Find(Chat + "/Bottom/ChatInput/Input").GetComponent<UIInput>().value == string.Empty));

        GameSession.Click(Chat + "/Top/Channel/Alliance");
        Assert.Equal(ChatType.Alliance, DatabaseManager.ChatDatabase.nowType);
        Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("Msg \"[521900]Hello all lords")));
        GameSession.Type(Chat + "/Bottom/ChatInput/Input", "Wolves gather");
        GameSession.Run("submit " + Chat + "/Bottom/ChatInput/Input");

        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]Wolves gather[-]\"")));
        Assert.Equal("Wolves gather", DatabaseManager.ChatDatabase.GetMsgData(ChatType.Alliance, -1, 0).message);
        Assert.DoesNotContain("Wolves gather", GameSession.Server.State["chat"]["world"].ToJsonString());
        Assert.Contains("Wolves gather", GameSession.Server.State["chat"]["alliance"].ToJsonString());
        GameSession.Click(Chat + "/Top/Channel/World");
        GameSession.Click(Chat + "/Top/Btn_Back");
        GameSession.BackHome("ChatView");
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

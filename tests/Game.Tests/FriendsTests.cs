using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// J127: friends, as the player reaches them from the inbox's friend tab. The server holds the
/// friend Iron Wolf and a request from Grey Fox; Hawk Lord (20001) and Grim are lords it knows. The
/// player is in Silver Hawks (Hawk Lord its leader, Talon and Lord Caller members).
/// </summary>
public class FriendsTests
{
    private const string Friends = "UIRoot/Default/FriendView/";
    private const string Requests = "UIRoot/Pupop/NewFriendView/";
    private const string Add = "UIRoot/Default/AddFriendView/";
    private const string Seek = "UIRoot/Default/SeekFriendView/Top/";
    private const string Lord = "UIRoot/Default/OtherThaneDetailView/";
    private const string Info = "UIRoot/Default/PersonalInfoView/";

    /// <summary>
    /// J127: the friend tab lists Iron Wolf; Grey Fox's request is agreed and he is deleted, each answered
    /// at once; by id, an unknown lord and a friend are refused each with its own words, Hawk Lord is asked;
    /// the alliance's members show with their ranks, Hawk Lord waiting, and Add asks Talon;
    /// the search finds the friend Iron Wolf among the friends, no lord named Nobody and the lord Grim on the server, whose profile asks him and keeps telling it.
    /// </summary>
    [Fact]
    public void TheFriendTabListsFriendsAcceptsARequestSendsOneAndSearches()
    {
        AllianceSteps.JoinSilverHawks();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_Friend");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Friends + "Top/UIScrollView/UIMyFriendItem/Lab_Name \"Iron Wolf\"")));
        Assert.Equal("1", GameSession.Label(Friends + "Top/Btn_NewFriendBg/Spr_NewMsg/Label"));

        // The pending request: agree, and back in the list the new friend shows; the server keeps it.
        GameSession.Click(Friends + "Top/Btn_NewFriendBg");
        Assert.Equal("Grey Fox", GameSession.Label(Requests + "Top/UIScrollView/UINewFriendItem/Lab_Name"));
        GameSession.Click(Requests + "Top/UIScrollView/UINewFriendItem/Btn_Agree");
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("WaitView"), 2), "7103 is left unanswered");
        GameSession.Click(Requests + "Top/Btn_Back");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("UIMyFriendItem/Lab_Name \"Grey Fox\"")));
        Assert.Null(GameSession.Label(Friends + "Top/Btn_NewFriendBg/Spr_NewMsg/Label"));
        Assert.Contains("30002", GameSession.Server.State["friends"]["list"].ToJsonString());

        // Deleting him answers at once too: his row leaves the list, and the server's.
        AllianceSteps.Tap(AllianceSteps.Row(Friends + "Top/UIScrollView", "Lab_Name", "Grey Fox", "Btn_Delete"));
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("WaitView"), 2), "7106 is left unanswered");
        Assert.DoesNotContain("\"Grey Fox\"", Scene.Screen());
        Assert.DoesNotContain("30002", GameSession.Server.State["friends"]["list"].ToJsonString());

        // A request by id: a lord the server does not know and one already a friend are refused, each
        // with its own words; a known lord's is kept.
        GameSession.Click(Friends + "Top/Btn_Add");
        GameSession.Type(Add + "Center/Input_Id", "99999");
        GameSession.Click(Add + "Center/Btn_Send");
        string unknown = LanguageManager.Instance.GetLanguage("7102002");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + unknown + "\"")));
        GameSession.Type(Add + "Center/Input_Id", "30001");
        GameSession.Click(Add + "Center/Btn_Send");
        string known = LanguageManager.Instance.GetLanguage("7102001");
        Assert.NotEqual(unknown, known);
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + known + "\"")));
        GameSession.Type(Add + "Center/Input_Id", "20001");
        GameSession.Type(Add + "Center/Input_Msg", "Hello");
        GameSession.Click(Add + "Center/Btn_Send");
        Assert.True(GameSession.Frames(() => DatabaseManager.FriendDatabase.friendApplySend.Exists(f => f.friendId == 20001)));
        JsonNode sent = GameSession.Server.State["friends"]["applySend"][0];
        Assert.Equal("Hawk Lord", (string)sent["sName"]);
        Assert.Equal("Hello", (string)sent["sMessage"]);

        // The alliance's members with their ranks: Hawk Lord, asked already, waits; Add asks Talon, whose row waits then.
        string members = Add + "Center/UIScrollView", waiting = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
        GameSession.Click(Add + "Center/Btn_Alliance");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(members, "Lab_Name", "Talon", "Btn_Accept") != null), "7105 is left unanswered");
        Assert.Equal(LanguageManager.Instance.GetLanguage("LEADER"), AllianceSteps.Row(members, "Lab_Name", "Hawk Lord", "Lab_Des").GetComponent<UILabel>().text);
        Assert.Equal(waiting, AllianceSteps.Row(members, "Lab_Name", "Hawk Lord", "Lab_ShowFriendState").GetComponent<UILabel>().text);
        Assert.Equal(LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_3"), AllianceSteps.Row(members, "Lab_Name", "Lord Caller", "Lab_Des").GetComponent<UILabel>().text);
        AllianceSteps.Tap(AllianceSteps.Row(members, "Lab_Name", "Talon", "Btn_Accept"));
        Assert.True(GameSession.Frames(() => GameSession.Server.State["friends"]["applySend"].ToJsonString().Contains("Talon")));
        Assert.Equal(waiting, AllianceSteps.Row(members, "Lab_Name", "Talon", "Lab_ShowFriendState").GetComponent<UILabel>().text);
        GameSession.Click(Add + "Top/Btn_Back");

        // The search: a part of a name finds the friend among the friends; the server finds a lord by name.
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FriendView")));
        GameSession.Click(Friends + "Top/Btn_Seek");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SeekFriendView")));
        GameSession.Type(Seek + "Btn_Seek", "Iron");
        Assert.Equal("[00ff00]Iron[-] Wolf", GameSession.Label(Seek + "UIScrollView/UISeekFriendItem/Lab_Name"));
        GameSession.Type(Seek + "Btn_Seek", "Nobody");
        GameSession.Click(Seek + "Btn_SeekToServer");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + LanguageManager.Instance.GetLanguage("PlayerNotFound") + "\"")));
        Assert.False(UIManager.Instance.IsShowView("OtherThaneDetailView"));
        GameSession.Type(Seek + "Btn_Seek", "Grim");
        Assert.Null(Scene.Find(Seek + "UIScrollView/UISeekFriendItem"));
        GameSession.Click(Seek + "Btn_SeekToServer");
        Assert.True(GameSession.Frames(() => GameSession.Label(Lord + "Top/Label_Name") == "Grim"));
        GameSession.Click(Lord + "Bottom/Btn_Friend");
        Assert.True(GameSession.Frames(() => GameSession.Server.State["friends"]["applySend"].ToJsonString().Contains("Grim")));
        // His profile, back from his details, still tells the request waiting (6050).
        GameSession.Click(Lord + "Bottom/Btn_Skill");
        Assert.True(GameSession.Frames(() => !string.IsNullOrEmpty(GameSession.Label(Info + "Center/Lbl_Name"))), Scene.Screen());
        GameSession.Click(Info + "Top/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")), Scene.Screen());
        Assert.Equal(LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN"), GameSession.Label(Lord + "Bottom/Btn_Friend/Label"));
        GameSession.Click(Lord + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

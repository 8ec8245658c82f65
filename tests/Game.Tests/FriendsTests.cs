using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// J127: friends, as the player reaches them from the inbox's friend tab. The server holds the
/// friend Iron Wolf and a request from Grey Fox; Hawk Lord (20001) is a lord it knows.
/// </summary>
public class FriendsTests
{
    private const string Friends = "UIRoot/Default/FriendView/";
    private const string Requests = "UIRoot/Pupop/NewFriendView/";
    private const string Add = "UIRoot/Default/AddFriendView/";

    [Fact]
    public void TheFriendTabListsFriendsAcceptsARequestAndSendsOne()
    {
        GameSession.LoggedIn();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
            GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_Friend");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Friends + "Top/UIScrollView/UIMyFriendItem/Lab_Name \"Iron Wolf\"")));
            Assert.Equal("1", GameSession.Label(Friends + "Top/Btn_NewFriendBg/Spr_NewMsg/Label"));

            // The pending request: agree, and back in the list the new friend shows; the server keeps it.
            GameSession.Click(Friends + "Top/Btn_NewFriendBg");
            Assert.Equal("Grey Fox", GameSession.Label(Requests + "Top/UIScrollView/UINewFriendItem/Lab_Name"));
            GameSession.Click(Requests + "Top/UIScrollView/UINewFriendItem/Btn_Agree");
            GameSession.Click(Requests + "Top/Btn_Back");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("UIMyFriendItem/Lab_Name \"Grey Fox\"")));
            Assert.Null(GameSession.Label(Friends + "Top/Btn_NewFriendBg/Spr_NewMsg/Label"));
            Assert.Contains("30002", GameSession.Server.State["friends"]["list"].ToJsonString());

            // A request by id: one the server does not know is refused with its error, a known lord's is kept.
            GameSession.Click(Friends + "Top/Btn_Add");
            GameSession.Type(Add + "Center/Input_Id", "99999");
            GameSession.Click(Add + "Center/Btn_Send");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + LanguageManager.Instance.GetLanguage("7102001") + "\"")));
            GameSession.Type(Add + "Center/Input_Id", "20001");
            GameSession.Type(Add + "Center/Input_Msg", "Hello");
            GameSession.Click(Add + "Center/Btn_Send");
            Assert.True(GameSession.Frames(() => DatabaseManager.FriendDatabase.friendApplySend.Exists(f => f.friendId == 20001)));
            JsonNode sent = GameSession.Server.State["friends"]["applySend"][0];
            Assert.Equal("Hawk Lord", (string)sent["sName"]);
            Assert.Equal("Hello", (string)sent["sMessage"]);
            GameSession.Click(Add + "Top/Btn_Back");
            GameSession.Click(Friends + "Top/Btn_Back");
        }
        finally
        {
            GameSession.BackHome("AddFriendView", "NewFriendView", "FriendView", "InformationView", "AlertView");
        }
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }
}

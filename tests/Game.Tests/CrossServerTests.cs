using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// Another server's map, the player's way: a defence report names a lord of server 2 (Sir Blade);
/// a tap on his place opens server 2's map (1009 on a second connection) under CrossServerView.
/// Lord Wayfarer holds a cross-server move item, Lord Roamer none and never joined an alliance.
/// </summary>
public partial class CrossServerTests
{
    private const string Cross = "UIRoot/Default/CrossServerView/";
    private const string Login = "UIRoot/Default/LoginView/Center/Frame/";

    /// <summary>
    /// J120: on server 2's map, gone to from the own map, the chat strip shows the world's last line; Sir Blade's
    /// castle stands at his place; an empty tile beside it offers "Move here" (server 2's menu); ServerChangeView tells the time left there; OK moves the castle (1010: the item is taken, the
    /// lord is on server 2) and the game logs in again onto the new server, whose map shows the own castle; joined to Silver Hawks
    /// there, the war situation names the target of Hawk Lord's rally, Grey Fox of server 1.
    /// </summary>
    [Fact]
    public void TheCastleMovesToAnotherServersMap()
    {
        ToServer2("wayfarer0001", true);
        try
        {
            // The map's chat strip shows Lady Ash's plain line in the world channel.
            Assert.True(GameSession.Frames(() => GameSession.Label(Cross + "Bottom/Chat/ChatScrollView/MainChatMsgItem0/ChatMsg2") == "[f1e7c8]Lady Ash :Hello from the world channel[-]"), Scene.Screen());
            GameSession.TapTile(150, 160);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            string blade = GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Position/Label");
            string details = GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Btn_LordDetails/Label");
            GameSession.TapTile(152, 160); // closes the menu
            GameSession.TapTile(152, 160);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            Assert.Equal("Move here", GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Btn_CrossMoveCity/Label"));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_CrossMoveCity");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ServerChangeView")));
            string left = GameSession.Label("UIRoot/Pupop/ServerChangeView/Center/BackGround/Lbl_TimeTip");
            GameSession.Click("UIRoot/Pupop/ServerChangeView/Center/BackGround/Btn_Sure");
            Assert.True(GameSession.Frames(() => Scene.Find(Login + "Btn_Login") != null));
            GameSession.Click(Login + "Btn_Login");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
            JsonObject lord = GameSession.Server.StateOf("wayfarer0001");
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3));
            GameSession.TapTile(300, 400); // the castle keeps its place (ServerChangeView asks none)
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));

            Assert.Equal("My castle\nX:300 Y:400", GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Position/Label"));
            Assert.Equal("Sir Blade\nX:150 Y:160", blade);
            Assert.Equal("Details", details);
            Assert.StartsWith("Time left on this server: 23:5", left);
            Assert.Equal(10002, DatabaseManager.WorldMapDatabase.myServerId);
            Assert.Equal(10002, (int)lord["zoneid"]);
            Assert.DoesNotContain(lord["items"].AsArray(), i => (int)i["item_id"] == 1030005 && (int)i["item_num"] > 0);
            Assert.False(DatabaseManager.ItemDatabase.HasItem(1030005));

            // In Silver Hawks, Hawk Lord's rally on Grey Fox (server 1) names its target in the war situation on server 2 too.
            WayHome.Go();
            AllianceSteps.JoinSilverHawks();
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Military");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row("UIRoot/Default/MilitaryInfoView/Center/ScrollView", "Top/Label_MyName", "(SHK)Hawk Lord", "Top/Label_OtherName")?.GetComponent<UILabel>().text == "Grey Fox"), Scene.Screen());
            WayHome.Close("MilitaryInfoView", "UIRoot/Default/MilitaryInfoView/Top/Btn_Back");
        }
        finally
        {
            AllianceSteps.Leave();
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J084: a lord who never joined an alliance taps Alliance on another server's map and gets
    /// FristJoinAllianceView: the diamonds of the first join (joinGuildReward), and the alliances to join;
    /// the map bar's screens lead back to CrossServerView.
    /// </summary>
    [Fact]
    public void AllianceOnAnotherServerOffersTheFirstJoinReward()
    {
        ToServer2("roamer000001");
        try
        {
            GameSession.Click(Cross + "Bottom/Btn_League");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FristJoinAllianceView")));
            string tip = GameSession.Label("UIRoot/Pupop/FristJoinAllianceView/Center/Lbl_Tip");
            GameSession.Click("UIRoot/Pupop/FristJoinAllianceView/Center/Btn_Join");

            Assert.Equal("Join an alliance for the first time and get 100 diamonds.", tip);
            Assert.False(UIManager.Instance.IsShowView("FristJoinAllianceView"));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("JoinAllianceView")));
            // Back on the map's heads-up view, whose Map button leaves server 2's map (and its connection).
            GameSession.Click("UIRoot/Default/JoinAllianceView/Top/Btn_Back");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CrossServerView")), Scene.Screen());
            // So do the workers, quests, lord and Military mail screens (each left by its own Back).
            foreach (string[] steps in new[] {
                new[] { Cross + "Top/Farmer/bg", "UIRoot/Default/FarmerWorkView/Top/Btn_Back" },
                new[] { Cross + "Bottom/Btn_Task", "UIRoot/Default/TaskView/Top/Btn_Back" },
                new[] { Cross + "TopLeft/Btn_Attributes", "UIRoot/Default/ThaneDetailView/Top/Btn_Back" },
                new[] { Cross + "Bottom/Btn_Mail", "UIRoot/Default/WarInfoView/Bottom/Grid/Btn_MilitaryInfo", "UIRoot/Default/MilitaryInfoView/Top/Btn_Back" } })
            {
                foreach (string step in steps)
                {
                    Assert.True(GameSession.Frames(() => Scene.Find(step) != null), step + "\n" + Scene.Screen());
                    GameSession.Click(step);
                }
                Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CrossServerView") && !UIManager.Instance.IsShowView("MainUIView")), steps[^1] + "\n" + Scene.Screen());
            }
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J120's cost check: without a cross-server move item "Move here" does nothing (the menu stays), at the
    /// place of the own castle (300,400), an empty tile on server 2's map (the own castle is on the own server's
    /// only, as Iron Wolf's at 296,397), said in the chat, whose line takes the lord from the city back there; the Map button leaves server 2's map for the home city on the own server, and the server answers
    /// the leaving (2531): no request is left waiting.
    /// </summary>
    [Fact]
    public void WithoutTheItemTheCastleStaysAndMapGoesHome()
    {
        ToServer2("roamer000001");
        try
        {
            GameSession.Click(Cross + "Bottom/MapPos");
            GameSession.Type("UIRoot/Pupop/MapFindView/Center/Inp_X", "300");
            GameSession.Type("UIRoot/Pupop/MapFindView/Center/Inp_Y", "400");
            GameSession.Click("UIRoot/Pupop/MapFindView/Center/Btn_Go");
            Assert.True(GameSession.Frames(() => RallyAndShareTests.Grid() == "300,400"), RallyAndShareTests.Grid());
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            Assert.Equal("X:296 Y:397", GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Position/Label"));
            GameSession.TapTile(300, 400); // closes the menu
            GameSession.TapTile(300, 400);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            Assert.Null(Scene.Find("UIRoot/Pupop/MapOperateView/Frame/Btn_Attack"));
            Assert.Equal("Move here", GameSession.Label("UIRoot/Pupop/MapOperateView/Frame/Btn_CrossMoveCity/Label"));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_CrossMoveCity");
            bool asked = GameSession.Frames(() => UIManager.Instance.IsShowView("ServerChangeView"), 1);
            bool menu = UIManager.Instance.IsShowView("MapOperateView");
            // The place said in the chat; Back from the chat leaves the map for the city (and asks whether to
            // quit); a tap on the place in the line goes back to server 2's map there.
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/BtnThrowPos");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ChatView")));
            GameSession.Click("UIRoot/Default/ChatView/Top/Btn_Back");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button1");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")), Scene.Screen());
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            ChatMsgItem line = null;
            Assert.True(GameSession.Frames(() => (line = Scene.Find("UIRoot/Default/ChatView/Top/ChatScroll").GetComponentsInChildren<ChatMsgItem>()
                .FirstOrDefault(i => i.GetComponentsInChildren<UILabel>().Any(l => l.text.Contains("(#2 ")))) != null), Scene.Screen());
            GameSession.ClickObject(line.transform.Find("ChatBg/JumpMapPos").gameObject);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CrossServerView") && DatabaseManager.WorldMapDatabase.IsLoadSuccess), Scene.Screen());
            Assert.Equal("S2", GameSession.Label(Cross + "Bottom/Lab_Zone"));
            Assert.True(GameSession.Frames(() => RallyAndShareTests.Grid() == "300,400"), RallyAndShareTests.Grid());
            GameSession.Click(Cross + "BottomLeft/Btn_Map");

            Assert.False(asked);
            Assert.True(menu);
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
            Assert.False(DatabaseManager.WorldMapDatabase.isCrossServer);
            Assert.Equal(10001, DatabaseManager.WorldMapDatabase.currentCheckServerId);
            Assert.True(EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("WaitView"), 2), "a request is left unanswered");
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// The account's own map seen and left (its place kept for the next visit), or not left (fromMap) → the
    /// defence report → Sir Blade's place (#2) → server 2's map there, under CrossServerView, his castle the
    /// one there (none of the own map's).
    /// </summary>
    private static void ToServer2(string account, bool fromMap = false)
    {
        EventSteps.InCity();
        LordSteps.LogInAs(account);
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3));
        if (!fromMap) WorldMapTests.LeaveMap();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoView/Top/Scroll View/WarInfoCommon") != null));
        GameSession.Click("UIRoot/Default/WarInfoView/Top/Scroll View/WarInfoCommon");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item") != null));
        GameSession.Click("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item");
        const string blade = "UIRoot/Default/WarInfoDetailView/Top/Scroll View/WarInfoDetailView_PlayerInfo/PlayerInfo2/";
        Assert.True(GameSession.Frames(() => GameSession.Label(blade + "Lbl_PlayerName") == "Sir Blade"));
        Assert.Equal("#2", GameSession.Label(blade + "Lbl_PlayerZoneId"));
        GameSession.Click(blade + "Lbl_PlayerCastlePos");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CrossServerView") && DatabaseManager.WorldMapDatabase.IsLoadSuccess));
        Assert.Equal("S2", GameSession.Label(Cross + "Bottom/Lab_Zone"));
        Assert.Equal("X: 150", GameSession.Label(Cross + "Bottom/MapPos/PosX"));
        Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Scene/MapCastleName(Clone)/Label") == "Sir Blade"), Scene.Screen());
    }
}

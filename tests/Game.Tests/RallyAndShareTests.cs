using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rally's leader (J116) and the chat's shares (J100). In Silver Hawks, the ally Talon's troop joins
/// each rally the player declares; Iron Wolf's castle is at 296,397.
/// </summary>
public class RallyAndShareTests
{
    private const string Info = "UIRoot/Secondary/MassInfoView/Center/ScrollView";
    private const string Detail = "UIRoot/Pupop/MassDetailView/Center/";
    private const string Chat = "UIRoot/Default/ChatView/";

    /// <summary>
    /// J116: the player's rally on Iron Wolf; the alliance's home screen's Rally lists it, its row opens
    /// the rally with Talon's troop, which the leader sends home (the server takes it out); then the
    /// leader dismisses the rally there and the list shows again.
    /// </summary>
    [Fact]
    public void TheLeaderSendsAnAllysTroopHomeAndDismissesTheRally()
    {
        try
        {
            DeclareRally();

            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
            GameSession.Click("UIRoot/Default/AllianceView/Center/BtnMass");
            Assert.True(GameSession.Frames(() => AllianceSteps.Row(Info, "Top/Label_MyName", "(SHK)Lord Tester", "Top/Btn_Plus") != null));
            AllianceSteps.Tap(AllianceSteps.Row(Info, "Top/Label_MyName", "(SHK)Lord Tester", "Top/Btn_Plus"));
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MassDetailView")));
            GameObject talon = null;
            Assert.True(GameSession.Frames(() => (talon = AllianceSteps.Row(Detail + "UIScrollView/UITable", "Lab_Name", "(SHK)Talon", "")) != null));
            Assert.Equal("Troops: 400/2000    Siege engines: 0/0", GameSession.Label(Detail + "CaptainGroup/ArmyInfo/Lab_armyNum"));
            GameSession.ClickObject(talon.transform.Find("Btn_Unfold").gameObject);
            Assert.Equal("Send home", talon.transform.Find("ArmyInfo/Btn_GetBack/Label").GetComponent<UILabel>().text);
            GameSession.ClickObject(talon.transform.Find("ArmyInfo/Btn_GetBack").gameObject);
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("MassDetailView")));
            Assert.Empty(Rally()["partners"].AsArray());

            AllianceSteps.Tap(AllianceSteps.Row(Info, "Top/Label_MyName", "(SHK)Lord Tester", "Top/Btn_Plus"));
            Assert.True(GameSession.Frames(() => GameSession.Label(Detail + "CaptainGroup/ArmyInfo/Lab_armyNum") == "Troops: 100/2000    Siege engines: 0/0"));
            GameSession.Click(Detail + "Btn_Dismiss");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Rally() == null && !UIManager.Instance.IsShowView("MassDetailView")));
            Assert.True(UIManager.Instance.IsShowView("MassInfoView"));
            GameSession.Click("UIRoot/Secondary/MassInfoView/Top/Btn_Back");
            GameSession.Click("UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J100: in Silver Hawks, a battle report shared from its detail to the alliance's chat comes back as a
    /// line that, tapped, opens the same report (the report travels in the line).
    /// </summary>
    [Fact]
    public void ABattleReportIsSharedToChatAndOpenedFromThere()
    {
        const string Report = "UIRoot/Default/WarInfoDetailView/";
        AllianceSteps.JoinSilverHawks();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
            GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
            GameObject attacks = null;
            Assert.True(GameSession.Frames(() => (attacks = ReportsTests.Rows("WarInfoCommon").FirstOrDefault(r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == "Attacks")) != null));
            GameSession.ClickObject(attacks);
            Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item") != null));
            GameSession.Click("UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item");
            string title = GameSession.Label(Report + "Top/Lbl_Title"), result = GameSession.Label(Report + "Top/ImgLittleTitle/Lbl_Little");
            GameSession.Click(Report + "Bottom/Btn_ShareWarInfoDetail");
            GameSession.Click(Report + "Bottom/Btn_ShareWarInfoDetail/ShareBtn/Btn_All");
            GameSession.Click(Report + "Top/Btn_Back");
            GameSession.Click("UIRoot/Default/WarInfoListView/Top/Btn_Back");
            GameSession.Click("UIRoot/Default/WarInfoView/Top/Btn_Back");
            GameSession.Click("UIRoot/Default/InformationView/Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());

            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            Assert.True(GameSession.Frames(() => Scene.Find(Chat + "Top/ChatScroll/ChatMsgItem") != null));
            GameSession.Click(Chat + "Top/Channel/Alliance");
            GameObject line = null;
            Assert.True(GameSession.Frames(() => (line = AllianceSteps.Row(Chat + "Top/ChatScroll", "Msg", "[521900]A battle report: tap to read it.[-]", "Msg")) != null), Scene.Screen());
            GameSession.ClickObject(line);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarInfoDetailView")));
            Assert.Equal(title, GameSession.Label(Report + "Top/Lbl_Title"));
            Assert.Equal(result, GameSession.Label(Report + "Top/ImgLittleTitle/Lbl_Little"));
            GameSession.Click(Report + "Top/Btn_Back");
            // Back in the chat, left on its world channel (where the other tests find it).
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ChatView")), Scene.Screen());
            GameSession.Click(Chat + "Top/Channel/World");
            GameSession.Click(Chat + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J100: the player's rally is told in the alliance's chat: the line names the target; tapped, it opens
    /// the rally (MassView), where the leader dismisses it.
    /// </summary>
    [Fact]
    public void ARallyIsToldInTheAllianceChatAndOpenedFromThere()
    {
        try
        {
            DeclareRally();
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            Assert.True(GameSession.Frames(() => Scene.Find(Chat + "Top/ChatScroll/ChatMsgItem") != null));
            GameSession.Click(Chat + "Top/Channel/Alliance");
            GameObject line = null;
            // The newest rally line, the lowest (earlier tests' rallies have lines above).
            Assert.True(GameSession.Frames(() => (line = Scene.Find(Chat + "Top/ChatScroll").GetComponentsInChildren<ChatMassItem>()
                .Select(i => i.gameObject).OrderBy(g => g.transform.localPosition.y).FirstOrDefault()) != null), Scene.Screen());
            Assert.Equal("Iron Wolf", line.transform.Find("Container/TargetName").GetComponent<UILabel>().text);
            Assert.Equal("Rally against:", line.transform.Find("Container/Target").GetComponent<UILabel>().text);
            GameSession.ClickObject(line);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MassView")));
            Assert.Equal("296,397", GameSession.Label("UIRoot/Default/MassView/Top/CaptainGroup/CaptainCoord/Lab_Coord"));
            GameSession.Click("UIRoot/Default/MassView/Bottom/Btn_Dismiss");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Rally() == null));
            Assert.True(GameSession.AtHome(), Scene.Screen());
            // The chat left on its world channel, where the other tests find it.
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            GameSession.Click(Chat + "Top/Channel/World");
            GameSession.Click(Chat + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J100: a tile's place shared from its menu on the map: the chat opens and says the lord there and
    /// the place, in the channel last chosen (the alliance's).
    /// A tap on the place in that line goes there (J109).
    /// </summary>
    [Fact]
    public void ATilesPlaceIsSaidInTheChat()
    {
        AllianceSteps.JoinSilverHawks();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            GameSession.Click(Chat + "Top/Channel/Alliance");
            GameSession.Click(Chat + "Top/Btn_Back");
            WorldMapTests.EnterMap();
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/BtnThrowPos");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ChatView")));
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("Iron Wolf(#1  [01aa02]X:296 Y:397[-] )")), Scene.Screen());
            Assert.Contains("Iron Wolf(#1 X:296 Y:397)", GameSession.Server.State.ToJsonString());
            // A tap on the place in the line, from elsewhere on the map, closes the chat and goes there, on
            // the own server's map. (Back from the chat on the map goes to the city and asks whether to quit.)
            GameSession.Click(Chat + "Top/Btn_Back");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button1");
            Assert.True(GameSession.AtHome(), Scene.Screen());
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3));
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/MapPos");
            GameSession.Type("UIRoot/Pupop/MapFindView/Center/Inp_X", "200");
            GameSession.Type("UIRoot/Pupop/MapFindView/Center/Inp_Y", "200");
            GameSession.Click("UIRoot/Pupop/MapFindView/Center/Btn_Go");
            Assert.True(GameSession.Frames(() => Grid() == "200,200"), Grid());
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            UnityEngine.GameObject line = null;
            Assert.True(GameSession.Frames(() => (line = Scene.Find(Chat + "Top/ChatScroll").GetComponentsInChildren<ChatMsgItem>()
                .Select(i => i.gameObject).OrderBy(g => g.transform.localPosition.y).FirstOrDefault()) != null), Scene.Screen());
            GameSession.ClickObject(line.transform.Find("ChatBg/JumpMapPos").gameObject);
            Assert.True(GameSession.Frames(() => Grid() == "296,397" && UIManager.Instance.IsShowView("MainUIView")), Grid());
            Assert.False(UIManager.Instance.IsShowView("ChatView"));
            Assert.False(DatabaseManager.WorldMapDatabase.isCrossServer);
            Assert.Equal(3, GameMain.instance.fsm.State);
            // The chat left on its world channel, where the other tests find it.
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            GameSession.Click(Chat + "Top/Channel/World");
            GameSession.Click(Chat + "Top/Btn_Back");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button1");
            WorldMapTests.LeaveMap();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            AllianceSteps.Leave();
        }
    }

    /// <summary>The map's middle, "x,y".</summary>
    internal static string Grid()
    {
        HexUtils.WorldToGrid(GameMain.instance.SceneCtl.Point.x, GameMain.instance.SceneCtl.Point.z, out int x, out int y);
        return x + "," + y;
    }

    /// <summary>In Silver Hawks, a 5-minute rally of 100 warriors on Iron Wolf's castle from the map, then back in the city.</summary>
    private static void DeclareRally()
    {
        AllianceSteps.JoinSilverHawks();
        MarchQueueTests.FreeQueue();
        LordSteps.LogInAs(GameSession.Account); // sets the client's clock again (see MapLookupTests)
        WorldMapTests.EnterMap();
        GameSession.TapTile(296, 397);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_DeclareWar");
        GameSession.Click("UIRoot/Pupop/MassTimeView/Center/Btn_5");
        GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
        GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
        GameSession.Click("UIRoot/Default/BattleView/Bottom/BattleBtn");
        Assert.True(GameSession.Frames(() => Rally() != null));
        WorldMapTests.LeaveMap();
    }

    /// <summary>The server's waiting rally, or null.</summary>
    internal static System.Text.Json.Nodes.JsonNode Rally()
    {
        foreach (System.Text.Json.Nodes.JsonNode march in GameSession.Server.State["marches"].AsArray())
        {
            if ((int)march["eventType"] == (int)BattleEvent.ArmyMass) return march;
        }
        return null;
    }
}

using System.Text.Json.Nodes;
using Xunit;

/// <summary>The reinforcement ask in the alliance's chat and a roll call's end told in world chat (J100).</summary>
public class ChatAskTests
{
    private const string Chat = "UIRoot/Default/ChatView/";
    private const string Rows = Chat + "Top/ChatScroll";

    /// <summary>
    /// J100: a lord with an embassy asks his alliance for reinforcements from the chat's "+" bar; the
    /// line carries his castle and shows his embassy's soldiers against its room (none of Iron Wolves:
    /// Talon's 200 in his city are of Silver Hawks).
    /// </summary>
    [Fact]
    public void ReinforcementsAreAskedInAllianceChat()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        GameSession.Click(Chat + "Top/Channel/Alliance");
        GameSession.Click(Chat + "Bottom/ChatInput/PlusBtn");
        AllianceSteps.Tap(AllianceSteps.Row(Chat + "Bottom/ChatExt/Scroll/Grid", "Name", "Ask for Reinforcements", ""));

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Rows, "Container/Msg", "Please send reinforcements to my city!", "") != null));
        Assert.True(GameSession.Frames(() => GameSession.Label(Rows + "/ChatArmyHelpItem/Container/Progress/Label") == "0/3,000"));
        JsonArray lines = GameSession.Server.State["chat"]["alliance"].AsArray();
        Assert.Equal("300|400", (string)lines[lines.Count - 1]["message"]);
        // His own ask opens nothing for him.
        AllianceSteps.Tap(Scene.Find(Rows + "/ChatArmyHelpItem/ChatBg"));
        Assert.False(UIManager.Instance.IsShowView("SendReinforcementView"));
        WayHome.Close("ChatView", Chat + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J100: Lord Caller's roll call ran out while he was away; the world channel tells its end with how
    /// many signed in, under the call itself. In Silver Hawks' channel, Hawk Lord's ask shows his
    /// embassy's soldiers against its room; tapped, it opens the reinforcement to his city.
    /// </summary>
    [Fact]
    public void RollCallOverAndAnAllysAskAreSeenInChat()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("caller0001");
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            GameSession.Click(Chat + "Top/Channel/World");
            int members = GameSession.Server.StateOf("caller0001")["alliance"]["member_info"].AsArray().Count;
            Assert.True(GameSession.Frames(() => GameSession.Label(Rows + "/ChatRollCallOverItem/Msg") == "Roll call over: 1 of " + members + " members signed in."));
            Assert.Equal("The roll call is over.", GameSession.Label(Rows + "/ChatExtMsgItem/Container/Msg2"));

            // The alliance channel's lines are asked for as the chat opens on it.
            GameSession.Click(Chat + "Top/Channel/Alliance");
            GameSession.Click(Chat + "Top/Btn_Back");
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
            Assert.True(GameSession.Frames(() => GameSession.Label(Rows + "/ChatArmyHelpItem/Container/Progress/Label") == "300/5,000"));
            Assert.Equal("Hawk Lord", GameSession.Label(Rows + "/ChatArmyHelpItem/Name"));
            GameSession.Click(Rows + "/ChatArmyHelpItem/ChatBg");
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Pupop/SendReinforcementView/Center/BackGround/ReinforcementProgress/Lbl_Progress") == "300/5000"));
            Assert.Equal(303, DatabaseManager.EmbassyDatabase.posX);
            WayHome.Close("SendReinforcementView", "UIRoot/Pupop/SendReinforcementView/Center/Btn_Back");
            WayHome.Close("ChatView", Chat + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            WayHome.Go();
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

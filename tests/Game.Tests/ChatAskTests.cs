using System.Text.Json.Nodes;
using Xunit;

/// <summary>The reinforcement ask in the alliance's chat (J100).</summary>
public class ChatAskTests
{
    private const string Chat = "UIRoot/Default/ChatView/";
    private const string Rows = Chat + "Top/ChatScroll";

    /// <summary>
    /// J100: a lord with an embassy asks his alliance for reinforcements from the chat's "+" bar; the
    /// line carries his castle and shows his embassy's soldiers against its room (Talon's 200 of 3,000).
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
        Assert.True(GameSession.Frames(() => GameSession.Label(Rows + "/ChatArmyHelpItem/Container/Progress/Label") == "200/3,000"));
        JsonArray lines = GameSession.Server.State["chat"]["alliance"].AsArray();
        Assert.Equal("300|400", (string)lines[lines.Count - 1]["message"]);
        // His own ask opens nothing for him.
        AllianceSteps.Tap(Scene.Find(Rows + "/ChatArmyHelpItem/ChatBg"));
        Assert.False(UIManager.Instance.IsShowView("SendReinforcementView"));
        GameSession.BackHome("ChatView");
    }
}

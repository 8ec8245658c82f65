using System.Linq;
using Dragon;
using Xunit;

/// <summary>
/// The chat's "+" tools (J100): a roll call the alliance signs, a paid recruiting line; the alliance's
/// flag and language (J081).
/// </summary>
public class ChatExtrasTests
{
    private const string Chat = "UIRoot/Default/ChatView/";
    private const string Rows = Chat + "Top/ChatScroll";

    /// <summary>
    /// J100: a roll call started from world chat shows as a row there; the alliance channel's bar counts
    /// the members who signed, the player's sign-in included, and greys the button.
    /// </summary>
    [Fact]
    public void RollCallIsSignedFromTheAllianceChannel()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        OpenTool("Roll Call");

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Rows, "Container/Msg2", "Tap to sign in", "") != null));
        Assert.Equal("Roll call! Alliance members, sign in.", GameSession.Label(Rows + "/ChatExtMsgItem/Container/Msg1"));
        GameSession.Click(Chat + "Top/Channel/Alliance");
        // The members of the alliance (earlier tests may have taken Brook in).
        int members = GameSession.Server.State["alliance"]["member_info"].AsArray().Count;
        Assert.True(GameSession.Frames(() => GameSession.Label(Chat + "Top/RollCall/Progress/Label") == "0/" + members), Scene.Screen());
        GameSession.Click(Chat + "Top/RollCall/Progress/MyBtn");

        Assert.True(GameSession.Frames(() => GameSession.Label(Chat + "Top/RollCall/Progress/Label") == "1/" + members));
        Assert.Equal("Btn_Shortgray", Scene.Find(Chat + "Top/RollCall/Progress/MyBtn").GetComponent<UISprite>().spriteName);
        Assert.Equal("[10001]", GameSession.Server.State["rollcall"]["signed"].ToJsonString());
        GameSession.Click(Chat + "Top/RollCall/Progress/MyBtn");
        Assert.Equal("You have already signed in.", GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label"));
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label") == null, 10));
        WayHome.Close("ChatView", Chat + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J100: the leader's recruiting line costs its diamonds and shows in world chat with the text and a
    /// way to find the alliance; the alliance shared shows as its card.
    /// </summary>
    [Fact]
    public void RecruitingLineIsPaidAndShown()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        OpenTool("Recruit Members");
        Assert.Equal("50", GameSession.Label("UIRoot/Pupop/ChatExtMsgView/Center/SendBtn/Label"));

        GameSession.Type("UIRoot/Pupop/ChatExtMsgView/Center/Msg", "Strong lords wanted");
        GameSession.Click("UIRoot/Pupop/ChatExtMsgView/Center/SendBtn");

        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Rows, "Container/Msg1", "Strong lords wanted", "") != null));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 50));
        Assert.Equal(diamonds - 50, (long)GameSession.Server.State["resources"]["5"]);
        GameSession.Click("UIRoot/Pupop/ChatExtMsgView/Center/Mask");
        Assert.False(UIManager.Instance.IsShowView("ChatExtMsgView"));

        // The alliance shared: its card reads its power (its members' summed) and its name.
        GameSession.Click(Chat + "Bottom/ChatInput/PlusBtn");
        AllianceSteps.Tap(AllianceSteps.Row(Chat + "Bottom/ChatExt/Scroll/Grid", "Name", "Share Alliance", ""));
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Rows, "Container/Msg1", "Iron Wolves", "") != null), Scene.Screen());
        int power = GameSession.Server.State["alliance"]["member_info"].AsArray().Sum(m => (int)m["power"]);
        Assert.True(power > 0);
        Assert.Equal(MathUtil.ResourceCountConversion(power),
            AllianceSteps.Row(Rows, "Container/Msg1", "Iron Wolves", "").transform.Find("Container/Msg0").GetComponent<UILabel>().text);
        WayHome.Close("ChatView", Chat + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J081: the leader picks a new flag, which costs its diamonds, and a main language, from the
    /// alliance's home screen; both show there.
    /// </summary>
    [Fact]
    public void LeaderChangesFlagAndLanguage()
    {
        const string home = "UIRoot/Default/AllianceView/Top/Info/";
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(home + "FlagIcon/ModifyFlag") != null));
        int flag = DatabaseManager.AllianceDatabase.MyAllianceData.info.flag % 3 + 1;
        GameSession.Click(home + "FlagIcon/ModifyFlag");
        GameSession.Click("UIRoot/Secondary/AllianceModifyFlagView/Center/ScrowView/Grid/FlagItem(Clone)#" + flag + "/Btn_Select");

        Assert.True(GameSession.Frames(() => Scene.Find(home + "FlagIcon").GetComponent<UISprite>().spriteName == flag.ToString()));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 100));
        Assert.Equal(flag, (int)GameSession.Server.State["alliance"]["flag"]);
        GameSession.Click(home + "Lab_Language/ModifyLanguage");
        GameSession.Click("UIRoot/Pupop/AllianceLanguageView/Center/Scroll/Grid/1");
        Assert.True(GameSession.Frames(() => GameSession.Label(home + "Lab_Language") == "Language : English"));
        Assert.False(UIManager.Instance.IsShowView("AllianceLanguageView"));
        WayHome.Close("AllianceView", "UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>World chat open, its "+" bar shown and the named tool tapped.</summary>
    private static void OpenTool(string tool)
    {
        WayHome.Go();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        GameSession.Click(Chat + "Top/Channel/World");
        GameSession.Click(Chat + "Bottom/ChatInput/PlusBtn");
        AllianceSteps.Tap(AllianceSteps.Row(Chat + "Bottom/ChatExt/Scroll/Grid", "Name", tool, ""));
    }
}

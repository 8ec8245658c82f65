using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// A face in alliance chat (J098), a private chat's inbox row and its deletion (J099), and resources sent to
/// an ally from the market (J093), as the leader of "Iron Wolves" with Brook among its members.
/// </summary>
public class ChatFaceAndTransportTests
{
    private const string Chat = "UIRoot/Default/ChatView/";
    private const string Rows = Chat + "Top/ChatScroll";
    private const string Inbox = "UIRoot/Default/InformationView/";
    private const string Allies = "UIRoot/Default/AllianceListView";
    private const string Transport = "UIRoot/Default/ResourceTransportView";

    /// <summary>
    /// J098: the chat's face button shows the faces; a tap on the fourth sends it to the alliance channel,
    /// where it comes back as a face row (its animation "Face3_"), not as text.
    /// </summary>
    [Fact]
    public void AFaceIsSentAndShownAsAFace()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Chat");
        GameSession.Click(Chat + "Top/Channel/Alliance");
        GameSession.Click(Chat + "Bottom/ChatInput/FaceBtn");
        GameSession.Click(Chat + "Bottom/PageDrag/Page2/FacePage0/Face3");

        Assert.True(GameSession.Frames(() => Scene.Find(Rows + "/ChatFaceItem/Face") != null), Scene.Screen());
        Assert.Equal("Face3_", Scene.Find(Rows + "/ChatFaceItem/Face").GetComponent<UISpriteAnimation>().namePrefix);
        Assert.DoesNotContain("Msg \"[521900]Face3", Scene.Screen());
        JsonArray lines = GameSession.Server.State["chat"]["alliance"].AsArray();
        Assert.Equal("Face3", (string)lines[lines.Count - 1]["message"]);
        WayHome.Close("ChatView", Chat + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J099: a line sent to Brook in private chat is the preview of his row in the inbox; the row's delete
    /// button deletes the conversation on the server (2309) and from the inbox, and it does not come back
    /// when the inbox opens again. Lord Caller's line to Talon, of his Silver Hawks, is listed under Talon's name;
    /// in Silver Hawks, the player's line to Lord Caller (an account the map's lords do not hold) under his.
    /// </summary>
    [Fact]
    public void APrivateChatShowsItsLastLineInTheInboxAndIsDeletedForGood()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        SendPrivateLine("Brook", "See you at the gate");
        WayHome.Go();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"Welcome, my lord\"")));
        // The chats come after the mail: the list is dragged up until Brook's row shows.
        for (int i = 0; i < 6 && !GameSession.Frames(() => InboxRow("Brook") != null, 0.2); i++)
        {
            GameSession.Drag(360, 300, 360, 700, Inbox + "Top/InfoScroll");
        }
        Assert.True(GameSession.Frames(() => InboxRow("Brook") != null), Scene.Screen());
        Assert.Equal("See you at the gate", InboxRow("Brook").Find("Item/Msg").GetComponent<UILabel>().text);
        GameSession.ClickObject(InboxRow("Brook").Find("Button").gameObject);
        Assert.True(GameSession.Frames(() => InboxRow("Brook") == null), Scene.Screen());
        Assert.True(GameSession.Frames(() => GameSession.Server.State["private"]?["30012"] == null));
        WayHome.Close("InformationView", Inbox + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"Welcome, my lord\"")));
        for (int i = 0; i < 6; i++)
        {
            GameSession.Drag(360, 300, 360, 700, Inbox + "Top/InfoScroll");
        }
        Assert.Null(InboxRow("Brook"));
        WayHome.Close("InformationView", Inbox + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        LordSteps.LogInAs("caller0001");
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
            Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Default/AllianceView/Top/Info/Name") == "(SHK)Silver Hawks"));
            SendPrivateLine("Talon", "Hold the pass");
            WayHome.Go();
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
            for (int i = 0; i < 6 && !GameSession.Frames(() => InboxRow("Talon") != null, 0.2); i++)
            {
                GameSession.Drag(360, 300, 360, 700, Inbox + "Top/InfoScroll");
            }
            Assert.True(GameSession.Frames(() => InboxRow("Talon") != null), Scene.Screen());
            Assert.Equal("Hold the pass", InboxRow("Talon").Find("Item/Msg").GetComponent<UILabel>().text);
            WayHome.Close("InformationView", Inbox + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }

        AllianceSteps.JoinSilverHawks();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Default/AllianceView/Top/Info/Name") == "(SHK)Silver Hawks"));
        SendPrivateLine("Lord Caller", "Meet me at the ford");
        WayHome.Go();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
        for (int i = 0; i < 6 && !GameSession.Frames(() => InboxRow("Lord Caller") != null, 0.2); i++)
        {
            GameSession.Drag(360, 300, 360, 700, Inbox + "Top/InfoScroll");
        }
        Assert.True(GameSession.Frames(() => InboxRow("Lord Caller") != null), Scene.Screen());
        Assert.Equal("Meet me at the ford", InboxRow("Lord Caller").Find("Item/Msg").GetComponent<UILabel>().text);
        WayHome.Close("InformationView", Inbox + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J093: the market's transport to Brook (picked by name among the allies) shows the wood the city
    /// holds; 3 wood set with the row's plus and sent leave the city (7422) and reach Brook less the 10% tax
    /// (2); the screen closes to the city.
    /// </summary>
    [Fact]
    public void WoodSentReachesTheAllyChosenLessTheTax()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        AllianceSteps.EnsureMember("Brook");
        long wood = (long)GameSession.Server.State["resources"]["2"];
        long received = Received("Brook");
        GameSession.SelectBuilding(9214);
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_ResourcesTransport"));
        Assert.True(GameSession.Frames(() => Scene.Find(Allies + "/Top/UIScrollView") != null
            && AllianceSteps.Row(Allies + "/Top/UIScrollView", "Lab_Name", "Brook", "") != null), Scene.Screen());
        AllianceSteps.Tap(AllianceSteps.Row(Allies + "/Top/UIScrollView", "Lab_Name", "Brook", ""));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ResourceTransportView")));
        Assert.Equal("0/" + MathUtil.ResourceCountConversion(wood), GameSession.Label(Transport + "/Top/Spr_BgBottom/Sprite/Lab_Wood"));

        Transform row = Scene.Find(Transport + "/Top/Scroll View/Grid").transform.GetChild(1);
        for (int i = 0; i < 3; i++)
        {
            GameSession.ClickObject(row.Find("Progress/Plus").gameObject);
        }
        Assert.Equal("3", row.Find("NumRight/Label").GetComponent<UILabel>().text);
        GameSession.Click(Transport + "/Bottom/Btn_Transport");

        Assert.True(GameSession.Frames(() => (long)GameSession.Server.State["resources"]["2"] == wood - 3));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood) == wood - 3));
        Assert.Equal(received + 2, Received("Brook"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>From the alliance's member list, the member's message button opens a private line, and the line is sent.</summary>
    private static void SendPrivateLine(string member, string line)
    {
        GameSession.Click("UIRoot/Default/AllianceView/Bottom/Btns/Btn_Mail");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", member, "") != null), Scene.Screen());
        AllianceSteps.Tap(AllianceSteps.Row(AllianceSteps.Members, "Lab_Name", member, ""));
        GameSession.Click("UIRoot/Secondary/AllianceMemberView/Center/OperateBtns/Btn_Msg");
        GameSession.Type(Chat + "Bottom/ChatInput/Input", line);
        GameSession.Run("submit " + Chat + "Bottom/ChatInput/Input");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("ChatMsgItem/Msg \"[521900]" + line + "[-]\"")));
    }

    /// <summary>The active inbox row titled with the name, or null.</summary>
    private static Transform InboxRow(string title)
    {
        GameObject scroll = Scene.Find(Inbox + "Top/InfoScroll");
        if (scroll == null) return null;
        for (int i = 0; i < scroll.transform.childCount; i++)
        {
            Transform row = scroll.transform.GetChild(i);
            if (row.gameObject.activeInHierarchy && row.Find("Item/Title").GetComponent<UILabel>().text == title) return row;
        }
        return null;
    }

    /// <summary>The wood the server has had reach the named member of the player's alliance.</summary>
    private static long Received(string member)
    {
        foreach (JsonNode m in GameSession.Server.State["alliance"]["member_info"].AsArray())
        {
            if ((string)m["name"] == member) return (long?)m["received"]?["2"] ?? 0;
        }
        return 0;
    }
}

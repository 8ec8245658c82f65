using UnityEngine;
using Xunit;

/// <summary>
/// The inbox and its mail (InformationView), as the player reaches it from MainUIView's mail button.
/// The server holds "Welcome, my lord" with 500 gold attached, "Server notice" without, and "Harvest
/// gift" with 300 wood; it keeps what is deleted and claimed.
/// </summary>
public class MailTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";
    private const string Inbox = "UIRoot/Default/InformationView/";
    private const string Details = "UIRoot/Default/SystemInfoDetailsView/";

    /// <summary>
    /// J102: the row's delete button asks first; OK deletes the mail on the server (7204), and it does
    /// not come back when the inbox is opened again. A mail with its reward unclaimed can't be deleted.
    /// </summary>
    [Fact]
    public void TheMailButtonListsTheServersMailAndDeletesOneForGood()
    {
        OpenInbox();
        try
        {
            Assert.Contains(Inbox + "Top/InfoScroll/InformationItem/Item/Msg \"Maintenance is over\"", Scene.Screen());

            ClickRowButton("Harvest gift", "Button");
            Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg") + "\"", Scene.Screen());
            Assert.False(UIManager.Instance.IsShowView("DialogView"));

            ClickRowButton("Server notice", "Button");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("\"Server notice\"")));
            Assert.DoesNotContain("M2", GameSession.Server.State["mails"].ToJsonString());
        }
        finally
        {
            CloseInbox();
        }
        OpenInbox();
        try
        {
            Assert.Contains("\"Harvest gift\"", Scene.Screen());
            Assert.DoesNotContain("\"Server notice\"", Scene.Screen());
        }
        finally
        {
            CloseInbox();
        }
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>
    /// J103: tapping the row marks the mail read (7202) and opens it; its claim button asks the server
    /// (7203), which credits the gold once and keeps the mail claimed for the next time the inbox opens.
    /// </summary>
    [Fact]
    public void OpeningAMailReadsItAndItsButtonClaimsTheGoldOnce()
    {
        long gold = (long)GameSession.Server.State["resources"]["1"];
        OpenInbox();
        try
        {
            ClickRow("Welcome, my lord");
            Assert.True(UIManager.Instance.IsShowView("SystemInfoDetailsView"));
            Assert.True(GameSession.Frames(() => Mail("M1")["nRead"] != null));
            string screen = Scene.Screen();
            Assert.Contains(Details + "Top/Title/Label \"Welcome, my lord\"", screen);
            Assert.Contains(Details + "Top/SystemInfo/Scroll/Msg \"[3E1A05FF]Welcome to the kingdom. Take this gold for your city.[-]\"", screen);
            Assert.Contains(Details + "Bottom/Item/RecvBtn/Label \"" + LanguageManager.Instance.GetLanguage("Claimed") + "\"", screen);

            GameSession.Click(Details + "Bottom/Item/RecvBtn");
            Assert.True(GameSession.Frames(() => DatabaseManager.InformationDatabase.DictSystemInfos["M1"].isRecv));
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(
                Details + "Bottom/Item/RecvBtn/Label \"" + LanguageManager.Instance.GetLanguage("RESISTREWARD_GOTIT") + "\"")));
            Assert.Equal(gold + 500, (long)GameSession.Server.State["resources"]["1"]);
            // The server tells the city its gold (2516).
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 500));

            GameSession.Click(Details + "Top/Btn_Back");
            Assert.False(UIManager.Instance.IsShowView("SystemInfoDetailsView"));
            Assert.True(UIManager.Instance.IsShowView("InformationView"));
        }
        finally
        {
            CloseInbox();
        }
        OpenInbox();
        try
        {
            Assert.True(DatabaseManager.InformationDatabase.DictSystemInfos["M1"].isRecv);
            Assert.Equal(1, (int)Mail("M1")["nRead"]);
            Assert.Equal(gold + 500, (long)GameSession.Server.State["resources"]["1"]);
        }
        finally
        {
            CloseInbox();
        }
    }

    /// <summary>The mail with the given id as the server keeps it.</summary>
    private static System.Text.Json.Nodes.JsonNode Mail(string id)
    {
        foreach (System.Text.Json.Nodes.JsonNode mail in GameSession.Server.State["mails"].AsArray())
        {
            if ((string)mail["sMailID"] == id) return mail;
        }
        return null;
    }

    /// <summary>The mail button, then the server's list in the inbox.</summary>
    private static void OpenInbox()
    {
        GameSession.LoggedIn();
        GameSession.Click(MainUI + "Bottom/Btn_Mail");
        Assert.True(UIManager.Instance.IsShowView("InformationView"));
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"Welcome, my lord\"")));
    }

    /// <summary>
    /// Clicks a child (null: the row itself) of the inbox row showing the given title (the rows
    /// share one name).
    /// </summary>
    private static void ClickRowButton(string title, string child)
    {
        Transform scroll = Scene.Find(Inbox + "Top/InfoScroll").transform;
        for (int i = 0; i < scroll.childCount; i++)
        {
            Transform row = scroll.GetChild(i);
            if (row.gameObject.activeInHierarchy && row.Find("Item/Title").GetComponent<UILabel>().text == title)
            {
                GameSession.ClickObject(child == null ? row.gameObject : row.Find(child).gameObject);
                EngineLoop.Tick(0.02f);
                return;
            }
        }
        Assert.Fail("no inbox row " + title);
    }

    /// <summary>Taps the inbox row showing the given title.</summary>
    private static void ClickRow(string title)
    {
        ClickRowButton(title, null);
    }

    /// <summary>The inbox's back button, as the player leaves it; tips and dialogs closed.</summary>
    private static void CloseInbox()
    {
        GameSession.BackHome("DialogView", "TipView", "AlertView", "SystemInfoDetailsView");
        if (Scene.Find(Inbox + "Top/Btn_Back") != null)
        {
            GameSession.Click(Inbox + "Top/Btn_Back");
        }
        GameSession.BackHome("InformationView");
        GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

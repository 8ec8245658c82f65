using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The inbox and its mail (InformationView), as the player reaches it from MainUIView's mail button.
/// The server holds "Welcome, my lord" with 500 gold attached, "Server notice" and "Tax notice" without,
/// and "Harvest gift" with 300 wood; it keeps what is deleted and claimed.
/// </summary>
public class MailTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";
    private const string Inbox = "UIRoot/Default/InformationView/";
    private const string Details = "UIRoot/Default/SystemInfoDetailsView/";

    /// <summary>
    /// J102: the edit button's panel names its buttons; the row's delete button asks first; OK deletes the mail on the server (7204), and it does
    /// not come back when the inbox is opened again. A mail with its reward unclaimed can't be deleted, neither
    /// by the row's button nor by the panel's Delete (the server keeps it), and the panel's Claim pays it.
    /// </summary>
    [Fact]
    public void TheMailButtonListsTheServersMailAndDeletesOneForGood()
    {
        OpenInbox();
        Assert.Contains(Inbox + "Top/InfoScroll/InformationItem/Item/Msg \"Maintenance is over\"", Scene.Screen());
        // A drag on the first row that carries it out of the window ends with the list back within its bounds: that mail on top again.
        Transform first = Scene.Find(Inbox + "Top/InfoScroll/InformationItem").transform;
        string title = first.Find("Item/Title").GetComponent<UILabel>().text;
        float top = first.localPosition.y;
        GameSession.Drag(360, 300, 360, 500, Inbox + "Top/InfoScroll/InformationItem");
        Assert.True(GameSession.Frames(() => first.parent.Cast<Transform>().Any(r => r.gameObject.activeInHierarchy && Mathf.Abs(r.localPosition.y - top) < 1 && r.Find("Item/Title").GetComponent<UILabel>().text == title)), Scene.Screen());
        // A swipe then slides a row open; the list's request for more mail at its end brings nothing new and leaves
        // it open, and a tap on it closes it rather than opening the mail.
        Transform item = Scene.Find(Inbox + "Top/InfoScroll/InformationItem/Item").transform;
        GameSession.Drag(400, 500, 200, 500, Inbox + "Top/InfoScroll/InformationItem");
        GameSession.Frames(() => false, 0.5);
        Assert.True(item.localPosition.x < 0, Scene.Screen());
        GameSession.Click(Inbox + "Top/InfoScroll/InformationItem");
        Assert.True(GameSession.Frames(() => item.localPosition.x == 0) && !UIManager.Instance.IsShowView("SystemInfoDetailsView"), Scene.Screen());
        GameSession.Click(Inbox + "Top/Btn_More");
        Assert.Contains(Inbox + "Bottom/Panel/Btn_All/Label \"Select all\"", Scene.Screen());
        Assert.Equal("Claim Delete", GameSession.Label(Inbox + "Bottom/Panel/Btn_Get/Label") + " " + GameSession.Label(Inbox + "Bottom/Panel/Btn_Delete/Label"));
        GameSession.Click(Inbox + "Top/Btn_More");

        ClickRowButton("Harvest gift", "Button");
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg") + "\"", Scene.Screen());
        Assert.False(UIManager.Instance.IsShowView("DialogView"));

        ClickRowButton("Server notice", "Button");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("\"Server notice\"")));
        Assert.DoesNotContain("M2", GameSession.Server.State["mails"].ToJsonString());
        CloseInbox();

        OpenInbox();
        Assert.Contains("\"Harvest gift\"", Scene.Screen());
        Assert.DoesNotContain("\"Server notice\"", Scene.Screen());

        // The panel's Delete keeps it too (the panel opens with every row ticked: Select all clears them), for the
        // next time the inbox opens, and its Claim still pays.
        long wood = (long)GameSession.Server.State["resources"]["2"];
        SelectInPanel("Harvest gift");
        GameSession.Click(Inbox + "Bottom/Panel/Btn_Delete");
        GameSession.Frames(() => false, 0.5);
        CloseInbox();
        OpenInbox();
        Assert.Contains("\"Harvest gift\"", Scene.Screen());
        SelectInPanel("Harvest gift");
        GameSession.Click(Inbox + "Bottom/Panel/Btn_Get");
        Assert.True(GameSession.Frames(() => (long)GameSession.Server.State["resources"]["2"] == wood + 300));
        CloseInbox();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J103: tapping the row marks the mail read (7202) and opens it; its claim button asks the server
    /// (7203), which credits the gold once and keeps the mail claimed for the next time the inbox opens.
    /// Delete → OK in an opened mail deletes it (7204) and goes back to the list, which no longer shows it.
    /// </summary>
    [Fact]
    public void OpeningAMailReadsItAndItsButtonClaimsTheGoldOnce()
    {
        long gold = (long)GameSession.Server.State["resources"]["1"];
        OpenInbox();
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
        // Claimed once: the button again only tells so (SystemInfoRecvMsg).
        GameSession.Click(Details + "Bottom/Item/RecvBtn");
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SystemInfoRecvMsg") + "\"", Scene.Screen());
        Assert.NotEqual("SystemInfoRecvMsg", LanguageManager.Instance.GetLanguage("SystemInfoRecvMsg"));

        GameSession.Click(Details + "Top/Btn_Back");
        Assert.False(UIManager.Instance.IsShowView("SystemInfoDetailsView"));
        Assert.True(UIManager.Instance.IsShowView("InformationView"));
        CloseInbox();

        OpenInbox();
        Assert.True(DatabaseManager.InformationDatabase.DictSystemInfos["M1"].isRecv);
        Assert.Equal(1, (int)Mail("M1")["nRead"]);
        Assert.Equal(gold + 500, (long)GameSession.Server.State["resources"]["1"]);

        ClickRow("Tax notice");
        GameSession.Click(Details + "Top/Btn_Delete");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => Mail("M4") == null));
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("SystemInfoDetailsView")), Scene.Screen());
        Assert.True(UIManager.Instance.IsShowView("InformationView"));
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Inbox + "Top/InfoScroll/InformationItem/Item/Title \"Welcome, my lord\"")));
        Assert.DoesNotContain("\"Tax notice\"", Scene.Screen());
        CloseInbox();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J099/J104 with more than a screen holds (courier0001: ten mails, nine gathering reports): the inbox
    /// shows its first rows and a drag up over the list brings the last mail, its Reports tab the unread reports
    /// the login told; Reports → Gathering likewise
    /// the oldest report (its tile X:319).
    /// </summary>
    [Fact]
    public void LongListsOfMailAndReportsAreDragged()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("courier0001");
        try
        {
            GameSession.Click(MainUI + "Bottom/Btn_Mail");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"Dispatch 1\"")));
            Assert.DoesNotContain("\"Dispatch 10\"", Scene.Screen());
            // The login told the unread reports and scout reports the server holds: the Reports tab's red point.
            int unread = new[] { "reports", "spy_reports" }.Sum(k => GameSession.Server.StateOf("courier0001")[k].AsArray().Count(r => (bool?)r["read"] != true));
            Assert.Equal(unread.ToString(), GameSession.Label(Inbox + "Bottom/Grid/Btn_WarInfo/Spr_TrackPoint/Label"));
            GameSession.Drag(360, 300, 360, 1000, Inbox + "Top/InfoScroll");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"Dispatch 10\"")), Scene.Screen());
            Assert.DoesNotContain("\"Dispatch 1\"", Scene.Screen());

            GameSession.Click(Inbox + "Bottom/Grid/Btn_WarInfo");
            GameObject gatherings = null;
            Assert.True(GameSession.Frames(() => (gatherings = ReportsTests.Rows("WarInfoCommon").FirstOrDefault(r => r.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == "Gathering")) != null), Scene.Screen());
            GameSession.ClickObject(gatherings);
            const string list = "UIRoot/Default/WarInfoListView/Top/Scroll View";
            Assert.True(GameSession.Frames(() => Scene.Find(list + "/WarInfo_Item") != null));
            Assert.True(Scene.Find(list).GetComponentsInChildren<WarInfoItemView>().Length < 9);
            GameSession.Drag(360, 300, 360, 1000, list);
            Assert.True(GameSession.Frames(() => Row(list, "X:319") != null), Scene.Screen());
            Assert.Null(Row(list, "X:311"));
            WayHome.CloseScreens();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>The report row of the list whose text holds the given words.</summary>
    private static GameObject Row(string list, string words)
    {
        foreach (WarInfoItemView row in Scene.Find(list).GetComponentsInChildren<WarInfoItemView>())
        {
            foreach (UILabel label in row.GetComponentsInChildren<UILabel>())
            {
                if (label.text != null && label.text.Contains(words)) return row.gameObject;
            }
        }
        return null;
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

    /// <summary>The edit button's panel, Select all to clear its ticks, then the row's tick.</summary>
    private static void SelectInPanel(string title)
    {
        // The list the server sends as the inbox opens rebuilds the rows and leaves edit mode: the player waits for it.
        GameSession.Frames(() => false, 0.5);
        GameSession.Click(Inbox + "Top/Btn_More");
        GameSession.Click(Inbox + "Bottom/Panel/Btn_All");
        ClickRowButton(title, "Select");
    }

    /// <summary>Taps the inbox row showing the given title.</summary>
    private static void ClickRow(string title)
    {
        ClickRowButton(title, null);
    }

    /// <summary>The inbox's back button, as the player leaves it, once a tip has faded.</summary>
    private static void CloseInbox()
    {
        GameSession.Frames(() => !UIManager.Instance.IsShowView("AlertView"), 5);
        GameSession.Click(Inbox + "Top/Btn_Back");
        GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

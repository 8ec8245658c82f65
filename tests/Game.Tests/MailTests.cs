using UnityEngine;
using Xunit;

/// <summary>
/// The inbox and its mail (InformationView), as the player reaches it from MainUIView's mail button.
/// The server holds two mails: "Welcome, my lord" with 500 gold attached and "Server notice" without.
/// </summary>
public class MailTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";
    private const string Inbox = "UIRoot/Default/InformationView/";
    private const string Details = "UIRoot/Default/SystemInfoDetailsView/";

    [Fact]
    public void TheMailButtonListsTheServersMailAndDeletesOne()
    {
        OpenInbox();
        try
        {
            // The list (7201) comes from the server into InformationDatabase and onto the rows.
            Assert.Equal("Welcome, my lord", DatabaseManager.InformationDatabase.SystemInfos[0].title);
            Assert.Contains(Inbox + "Top/InfoScroll/InformationItem/Item/Title \"Welcome, my lord\"", Scene.Screen());
            Assert.Contains(Inbox + "Top/InfoScroll/InformationItem/Item/Msg \"Maintenance is over\"", Scene.Screen());

            // The row's delete button asks first; OK deletes it on the server (7204) and the row goes.
            ClickRowButton("Server notice", "Button");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => DatabaseManager.InformationDatabase.SystemInfos.Count == 1));
            Assert.Equal("Welcome, my lord", DatabaseManager.InformationDatabase.SystemInfos[0].title);
            Assert.True(GameSession.Frames(() => !Scene.Screen().Contains("\"Server notice\"")));
        }
        finally
        {
            CloseInbox();
        }
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    [Fact]
    public void AMailWithUnclaimedGoldCannotBeDeleted()
    {
        OpenInbox();
        try
        {
            ClickRowButton("Welcome, my lord", "Button");
            Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg") + "\"", Scene.Screen());
            Assert.False(UIManager.Instance.IsShowView("DialogView"));
            Assert.Equal(2, DatabaseManager.InformationDatabase.SystemInfos.Count);
        }
        finally
        {
            CloseInbox();
        }
    }

    [Fact]
    public void OpeningAMailReadsItAndItsButtonClaimsTheGold()
    {
        OpenInbox();
        try
        {
            // Tapping the row marks the mail read (7202) and opens it.
            SystemInfoData welcome = DatabaseManager.InformationDatabase.SystemInfos[0];
            ClickRow("Welcome, my lord");
            Assert.True(UIManager.Instance.IsShowView("SystemInfoDetailsView"));
            Assert.True(welcome.isRead);
            string screen = Scene.Screen();
            Assert.Contains(Details + "Top/Title/Label \"Welcome, my lord\"", screen);
            Assert.Contains(Details + "Top/SystemInfo/Scroll/Msg \"[3E1A05FF]Welcome to the kingdom. Take this gold for your city.[-]\"", screen);
            Assert.Contains(Details + "Bottom/Item/RecvBtn/Label \"" + LanguageManager.Instance.GetLanguage("Claimed") + "\"", screen);

            // The claim button asks the server (7203); the answer marks the gold taken.
            GameSession.Click(Details + "Bottom/Item/RecvBtn");
            Assert.True(GameSession.Frames(() => welcome.isRecv));
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(
                Details + "Bottom/Item/RecvBtn/Label \"" + LanguageManager.Instance.GetLanguage("RESISTREWARD_GOTIT") + "\"")));

            // Back returns to the inbox.
            GameSession.Click(Details + "Top/Btn_Back");
            Assert.False(UIManager.Instance.IsShowView("SystemInfoDetailsView"));
            Assert.True(UIManager.Instance.IsShowView("InformationView"));
        }
        finally
        {
            CloseInbox();
        }
    }

    [Fact]
    public void SelectingAllAndGetCollectsTheAttachedGold()
    {
        OpenInbox();
        try
        {
            // More enters edit mode with every row selected; Get asks the server (7203) for the
            // attachments of the selected mails that have them.
            GameSession.Click(Inbox + "Top/Btn_More");
            GameSession.Click(Inbox + "Bottom/Panel/Btn_Get");
            SystemInfoData welcome = DatabaseManager.InformationDatabase.SystemInfos[0];
            Assert.True(GameSession.Frames(() => welcome.isRecv));
            Assert.False(DatabaseManager.InformationDatabase.SystemInfos[1].isRecv);
            Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("ClaimedDailyTask") + "\"", Scene.Screen());
        }
        finally
        {
            CloseInbox();
        }
    }

    /// <summary>The mail button, then the server's list in the inbox.</summary>
    private static void OpenInbox()
    {
        GameSession.LoggedIn();
        GameSession.Click(MainUI + "Bottom/Btn_Mail");
        Assert.True(UIManager.Instance.IsShowView("InformationView"));
        Assert.True(GameSession.Frames(() => DatabaseManager.InformationDatabase.SystemInfos.Count == 2
            && Scene.Screen().Contains("\"Server notice\"")));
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
                UICamera.Notify(child == null ? row.gameObject : row.Find(child).gameObject, "OnClick", null);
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
        foreach (string view in new[] { "DialogView", "TipView", "AlertView", "SystemInfoDetailsView" })
        {
            if (UIManager.Instance.IsShowView(view))
            {
                UIManager.Instance.HideView(view);
            }
        }
        if (Scene.Find(Inbox + "Top/Btn_Back") != null)
        {
            GameSession.Click(Inbox + "Top/Btn_Back");
        }
        if (UIManager.Instance.IsShowView("InformationView"))
        {
            UIManager.Instance.HideView("InformationView");
        }
        GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

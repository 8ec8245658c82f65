/*
 * Drives the lord's views through GameSession clicks on scene paths, then checks both the client
 * databases and the fake server's State JSON. Each test starts from the logged-in home city and
 * must end back there, asserted by AtHome, so that the next test starts from the same place.
 * OpenChangeIcon and CloseChangeIcon bracket the head tests and must be used as a pair. Snapshots
 * of the screen are taken before leaving a view and are only checked after navigation. Changes to
 * the shared account are undone in finally blocks.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The lord: the head (avatar), talents, skills, the level-up popup and other lords' profiles.
/// </summary>
public class LordTests
{
    /// <summary>
    /// Root paths of the views the tests walk; every clicked path is one of these plus a child
    /// path, so a renamed view only needs its constant changed.
    /// </summary>
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Detail = "UIRoot/Default/ThaneDetailView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/";
    private const string Icon = "UIRoot/Default/ThaneChangeIconView/";

    /// <summary>The lord's head, the settings, then the change-head button there.</summary>
    private static void OpenChangeIcon()
    {
        // LoggedIn puts the session in the home city first; each later button exists only once the
        // view opened by the previous click is shown, so the order is fixed.
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Setting");
        GameSession.Click(Settings + "Top/PlayerInfo/BtnChangeIcon");
        // Fails here, rather than in a later click, if the chain of views did not open.
        Assert.True(UIManager.Instance.IsShowView("ThaneChangeIconView"));
    }

    /// <summary>Back through the head view, the settings and the lord's details to the city.</summary>
    private static void CloseChangeIcon()
    {
        // The back buttons are clicked in the reverse order of opening; the AtHome check
        // guarantees that the next test starts from the city.
        GameSession.Click(Icon + "Top/Title/Btn_Back");
        GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>A finger on the n-th preset head of the grid (from 0; the cells share one name).</summary>
    private static void PickPresetHead(int n)
    {
        // The cell name is taken from the grid's first child; the path then uses n + 1 after '#',
        // so PickPresetHead(3) clicks "<cell>#4/icon".
        string cell = Scene.Find(Icon + "Center/Bg2/Grid").transform.GetChild(0).name;
        GameSession.Click(Icon + "Center/Bg2/Grid/" + cell + "#" + (n + 1) + "/icon");
    }

    [Fact]
    public void ChangingTheHeadStoresThePickedPresetHead()
    {
        OpenChangeIcon();
        // The old icon is kept so the finally block can restore it, and the diamonds are read from
        // the server before the change so the cost can be checked.
        int old = DatabaseManager.PlayerDatabase.Player.icon;
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        try
        {
            PickPresetHead(3);
            // Picking a head must light the change button green; the gray sprite checked after the
            // change shows that it dims again.
            Assert.Contains(Icon + "Bottom/Btn_Change [sprite] Btn_green", Scene.Screen());
            // Console output is captured while the change is applied, so a head download (a logged
            // path with "/head/") can be detected.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            GameSession.Click(Icon + "Bottom/Btn_Change");
            // "playerHead" [1,2,3,4,5,6]: the fourth cell is head 4.
            bool changed = GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.icon == 4);
            // The snapshot is taken right after the change, while the view still shows the result
            // the asserts below inspect.
            string screen = Scene.Screen();
            // Head 4 is ArtsConfig's Head_4, not an uploaded photo to download.
            bool downloaded = GameSession.Frames(() => log.ToString().Contains("/head/"), 1);
            // Console.Out is restored before any assert, so a failing check does not leave output
            // going to the StringWriter.
            Console.SetOut(console);
            Assert.False(downloaded, log.ToString());

            Assert.True(changed, screen);
            Assert.Equal(4, (int)GameSession.Server.State["icon"]);
            // The texTag is expected to read the icon number followed by the uid: with icon 4 and
            // uid 123 the label reads "4123".
            Assert.Contains(Icon + "Center/iconPlayer/CommonHeadItem/texTag \"4" + DatabaseManager.PlayerDatabase.Player.uid + "\"", screen);
            Assert.Contains(Icon + "Bottom/Btn_Change [sprite] Btn_gray", screen);
            // A head costs changeHeadPrice diamonds.
            Assert.Equal(diamonds - 100, (long)GameSession.Server.State["resources"]["5"]);
            // The client's Currency must catch up with the server's count, for example 500 before
            // the change and 400 after it.
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == diamonds - 100));
        }
        finally
        {
            // A restore is made only if the change went through; heads 1 to 6 fill cells 0 to 5,
            // so the old head sits in cell old - 1.
            if (DatabaseManager.PlayerDatabase.Player.icon != old)
            {
                PickPresetHead(old - 1);
                GameSession.Click(Icon + "Bottom/Btn_Change");
                GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.icon == old);
            }
            // Runs even after a failed assert, so later tests still start at home.
            CloseChangeIcon();
        }
    }

    /// <summary>
    /// J015: a lord reaching a tenth level (a new lord, sharer0001, pushed to level 10 by the server's 8920)
    /// gets the level-up popup with its Share button: the screenshot is taken and sent to the upload; the
    /// popup's mask closes it.
    /// </summary>
    [Fact]
    public void ATenthLevelsPopupSharesAScreenshot()
    {
        // The popup sits under TipAndWraning, not Default, so it needs its own root path.
        const string Popup = "UIRoot/TipAndWraning/ThaneLevelUpRewardView/Center/";
        // The file is deleted before the push, so File.Exists afterwards proves that a new
        // screenshot was written.
        string shot = Application.persistentDataPath + "\\screenShot.jpg";
        GameSession.LoggedIn();
        // Baseline for the engine's exception count; the test passes only if the popup and the
        // share raise none.
        int exceptions = EngineLoop.Exceptions.Count;
        // The results are captured inside the try and checked only after the finally has logged
        // the session account back in.
        bool shown, shared;
        string screen;
        try
        {
            LordSteps.LogInAs("sharer0001");
            System.IO.File.Delete(shot);
            // The pushed message with id 8920 carries level 10 and exp 0; the popup and its Share
            // button appear only after it is handled.
            LordSteps.Push("sharer0001", "{\"id\":8920,\"message\":{\"level\":10,\"exp\":0}}");
            shown = GameSession.Frames(() => Scene.Find(Popup + "Tween/Button") != null);
            screen = Scene.Screen();
            GameSession.Click(Popup + "Tween/Button");
            shared = GameSession.Frames(() => System.IO.File.Exists(shot), 5);
            // Clicking the mask closes the popup, which must return the screen to the city.
            GameSession.Click(Popup + "Mask");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            // Always logs back into the shared account, so later tests see the usual lord and not
            // the one pushed to level 10.
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(shown, screen);
        // The popup's level label must show the reached level, 10.
        Assert.Contains(Popup + "Tween/title/LevelBg/Label_out \"10\"", screen);
        Assert.True(shared);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void ChangingTheHeadWithoutAPickAsksForOneAndSendsNothing()
    {
        OpenChangeIcon();
        // The server may hold no icon yet; null is counted as 0, so the before and after values
        // still compare.
        int before = (int?)GameSession.Server.State["icon"] ?? 0;
        GameSession.Click(Icon + "Bottom/Btn_Change");
        // The tip text comes from LanguageManager, so the expected label follows the current
        // language.
        string tip = "UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label \"" + LanguageManager.Instance.GetLanguage("SELECT_ICON") + "\"";
        bool asked = GameSession.Frames(() => Scene.Screen().Contains(tip));
        string screen = Scene.Screen();
        CloseChangeIcon();

        Assert.True(asked, screen);
        // An unchanged server icon shows that no change request was stored.
        Assert.Equal(before, (int?)GameSession.Server.State["icon"] ?? 0);
    }

    [Fact]
    public void ActivatingATalentStoresItAndTheLoginBringsItBack()
    {
        const string Talents = "UIRoot/Default/ThaneTalentView/";
        // Item paths of the talent page under test; Talent1, Talent2 and Talent3 are its children.
        const string Page = Talents + "Top/DragPage/Page2/TalentPageItem(Clone)/";
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Talent");
        // The lord stands at level 5: the first tab (Lv.5) is open; picking a talent lights the button.
        GameSession.Click(Page + "Talent2");
        Assert.Contains(Talents + "Bottom/Panel/Btn_Active [sprite] Btn_green", Scene.Screen());
        GameSession.Click(Talents + "Bottom/Panel/Btn_Active");
        // GetNowTalent(5) reads the talent active at level 5; picking Talent2 must make it
        // 1080002.
        bool active = GameSession.Frames(() => DatabaseManager.TalentDatabase.GetNowTalent(5) == 1080002);
        string screen = Scene.Screen();
        // The page marks the active talent (an enabled select sprite), not the others.
        bool marked = Scene.Find(Page + "Talent2/selectSp").GetComponent<UISprite>().enabled;
        bool othersMarked = Scene.Find(Page + "Talent1/selectSp").GetComponent<UISprite>().enabled;
        GameSession.Click(Talents + "Top/Title/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.True(active, screen);
        // This test expects its activation to be the server's first talents entry, with the fields
        // level and talent.
        JsonNode stored = GameSession.Server.State["talents"][0];
        Assert.Equal(5, (int)stored["level"]);
        Assert.Equal(1080002, (int)stored["talent"]);
        Assert.True(marked);
        Assert.False(othersMarked);
        Assert.Contains(Talents + "Bottom/Panel/Btn_Active/Label \"" + LanguageManager.Instance.GetLanguage("TALENT_HAS_ACTIVED") + "\"", screen);
        Assert.Contains(Talents + "Bottom/Panel/LabelBtnDes \"" + LanguageManager.Instance.GetLanguage("TALENT_TIP2") + "\"", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());

    }

    [Fact]
    public void SwitchingTheActiveTalentCostsDiamondsAndStoresTheNewOne()
    {
        const string Talents = "UIRoot/Default/ThaneTalentView/";
        const string Page = Talents + "Top/DragPage/Page2/TalentPageItem(Clone)/";
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Talent");
        // The first tab is selected explicitly; GetNowTalent(5) == 0 means that no talent is
        // active yet.
        GameSession.Click(Talents + "Top/SpTabbar/LabelLv1");
        if (DatabaseManager.TalentDatabase.GetNowTalent(5) == 0)
        {
            // Nothing active at level 5 yet: the first pick is free.
            GameSession.Click(Page + "Talent2");
            GameSession.Click(Talents + "Bottom/Panel/Btn_Active");
            GameSession.Frames(() => DatabaseManager.TalentDatabase.GetNowTalent(5) != 0);
        }
        int before = DatabaseManager.TalentDatabase.GetNowTalent(5);
        // The target is always the talent that is not active: with 1080003 active it clicks
        // Talent2 for 1080002, otherwise Talent3 for 1080003, so a real switch is always charged.
        string other = before == 1080003 ? "Talent2" : "Talent3";
        int wanted = before == 1080003 ? 1080002 : 1080003;
        // The diamonds are read after any free first pick, so the check below sees only the
        // switch's cost of 100.
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        GameSession.Click(Page + other);
        GameSession.Click(Talents + "Bottom/Panel/Btn_Active");
        bool switched = GameSession.Frames(() => DatabaseManager.TalentDatabase.GetNowTalent(5) == wanted);
        string screen = Scene.Screen();
        GameSession.Click(Talents + "Top/Title/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.True(switched, screen);
        Assert.Equal(diamonds - 100, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Contains(GameSession.Server.State["talents"].AsArray(), t => (int)t["level"] == 5 && (int)t["talent"] == wanted);
        // The old level-5 entry must be replaced, not kept alongside the new one.
        Assert.DoesNotContain(GameSession.Server.State["talents"].AsArray(), t => (int)t["level"] == 5 && (int)t["talent"] == before);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void ATalentTabAboveTheLordsLevelHidesTheButtonAndNamesTheLevel()
    {
        const string Talents = "UIRoot/Default/ThaneTalentView/";
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Talent");
        // LabelLv2 opens the Lv.10 tab, above the lord's level 5.
        GameSession.Click(Talents + "Top/SpTabbar/LabelLv2");
        string screen = Scene.Screen();
        GameSession.Click(Talents + "Top/Title/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        // Level 5 against the Lv.10 tab: no button, the level needed instead.
        Assert.Contains(Talents + "Top/SpTabbar/SpSelect2 [sprite] tabup4bright", screen);
        Assert.DoesNotContain(Talents + "Bottom/Panel/Btn_Active", screen);
        // The NOW_UNLOCKED format is filled with the tab's level, 10.
        Assert.Contains(Talents + "Bottom/Panel/LabelBtnDes \"" + string.Format(LanguageManager.Instance.GetLanguage("NOW_UNLOCKED"), 10) + "\"", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

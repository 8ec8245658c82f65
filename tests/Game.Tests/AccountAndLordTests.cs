/*
 * Each test drives the game's screens through GameSession clicks and typing against the test
 * server, then checks two things: text snapshots of the scene from Scene.Screen() and the server's
 * stored account state from Server.State or StateOf. Every test begins with GameSession.LoggedIn()
 * and must end back in the city (AtHome). Snapshots are saved into strings while a view is open,
 * and most assertions run only after the test has navigated back. Tests that switch to another
 * lord with LordSteps.LogInAs log back in as GameSession.Account in a finally block. OpenSettings
 * and CloseSettings form a pair, and NewGame and AnotherDeviceLogsIn are shared steps for the
 * start-up branches.
 */
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up branches (visitor login, agreement, reconnect), the account settings and the lord's profile.
/// </summary>
public class AccountAndLordTests
{
    /// <summary>
    /// These are scene path prefixes as Scene.Screen() lists them, so a test can write a prefix
    /// plus a child path plus an expected label or sprite.
    /// </summary>
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Detail = "UIRoot/Default/ThaneDetailView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/";
    private const string Rename = "UIRoot/Pupop/ThaneChangeNameView/Center/Spr_Bg/";

    /// <summary>
    /// Expected texts come from the language tables, so the assertions keep holding if the wording
    /// of a key changes.
    /// </summary>
    private static string Lang(string key)
    {
        return LanguageManager.Instance.GetLanguage(key);
    }

    /// <summary>The lord's head in MainUIView, then the settings button of the lord's details.</summary>
    private static void OpenSettings()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Setting");
        // Failing here names the missing view, instead of a later click failing on a path that
        // does not exist.
        Assert.True(UIManager.Instance.IsShowView("AccountSettingsView"));
    }

    /// <summary>Back from the settings to the lord's details, back from there to the city.</summary>
    private static void CloseSettings()
    {
        GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");
        // The screen dump is the assertion message, so a failure shows where the navigation
        // stopped.
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void AccountSettingsShowTheServerClockAndTheBindStatus()
    {
        OpenSettings();
        // Frames returns whether the condition came true within its frames. The clock label only
        // starts with "UTC " once it has been filled in.
        bool answered = GameSession.Frames(() => Scene.Screen().Contains(Settings + "Top/Lab_ServerTime \"UTC "));
        // The snapshot is saved before CloseSettings, and the assertions below run after it, so a
        // failed assertion still leaves the game in the city.
        string screen = Scene.Screen();
        CloseSettings();

        Assert.True(answered, screen);
        Assert.Contains(Settings + "Top/ScrollView/Grid/Spr_bar5/LabelBindStatus \"" + Lang("ACCOUNT_IS_NOT_BIND") + "\"", screen);
        Assert.Contains(Settings + "Top/PlayerInfo/LabelName \"" + DatabaseManager.PlayerDatabase.Player.nickName + "\"", screen);
    }

    /// <summary>
    /// J010: the events ship sends a new lord to rename first (the guide tells him so); that rename is free (no price, no diamonds)
    /// and the main screen shows the new name; the ship then opens the events, and a second rename in the
    /// same session, from the settings, costs changeNamePrice diamonds.
    /// </summary>
    [Fact]
    public void RenameTheLordChecksTheNameThenStoresIt()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("rookie000001");
        // Resource key "5" holds the diamonds. This starting amount is compared after the free
        // rename (unchanged) and after the paid one (minus 100).
        long gems = (long)GameSession.Server.StateOf("rookie000001")["resources"]["5"];
        try
        {
            // The events ship (eBuildingType.Ship, the first plot of OtherBuildingConfig).
            GameSession.SelectBuilding(1);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneChangeNameView")), Scene.Screen());
            // The guide's tip over it says why; a tap on its mask takes it away.
            Assert.Equal("Choose a name for your lord first.", GameSession.Label("UIRoot/TipAndWraning/GuideView/Center/MsgBg/MsgLab"));
            GameSession.Click("UIRoot/TipAndWraning/GuideView/Center/Mask");
            Assert.False(UIManager.Instance.IsShowView("GuideView"));
            // This snapshot of the offer is checked later, at the Lab_Free and Wid_Diamond
            // assertions. At that point the view still shows the first, free price.
            string offer = Scene.Screen();
            GameSession.Type(Rename + "Inp_Name", "Lord Rookie");
            // The green tick sprite (ico_right) is what the test waits for before tapping the
            // button, as a sign the typed name was accepted.
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Rename + "Spr_Bool [sprite] ico_right")), Scene.Screen());
            GameSession.Click(Rename + "Btn_ChangeName");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("ThaneChangeNameView")));
            JsonObject rookie = GameSession.Server.StateOf("rookie000001");
            Assert.Contains(Rename + "Btn_ChangeName/Lab_Free", offer);
            Assert.DoesNotContain(Rename + "Btn_ChangeName/Wid_Diamond", offer);
            Assert.Equal("Lord Rookie", (string)rookie["name"]);
            // After this first rename the server's mflag is expected to be 1, and the next rename
            // is the one that costs 100.
            Assert.Equal(1, (int)rookie["mflag"]);
            Assert.Equal(gems, (long)rookie["resources"]["5"]);
            Assert.Equal("Lord Rookie", GameSession.Label(Main + "TopLeft/Lbl_Name"));
            CitySteps.TipsFade();

            // With the name set, the same ship plot now opens the events list instead of the
            // rename.
            GameSession.SelectBuilding(1);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ActivityListView")), Scene.Screen());
            GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");

            OpenSettings();
            GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
            offer = Scene.Screen();
            // The price label reads 100, which is the amount taken from the diamonds at the check
            // of gems - 100 further down.
            Assert.Equal("100", GameSession.Label(Rename + "Btn_ChangeName/Wid_Diamond/Lab"));
            Assert.DoesNotContain(Rename + "Btn_ChangeName/Lab_Free", offer);
            GameSession.Type(Rename + "Inp_Name", "Lord Renamed");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Rename + "Spr_Bool [sprite] ico_right")), Scene.Screen());
            GameSession.Click(Rename + "Btn_ChangeName");
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("ThaneChangeNameView")));

            rookie = GameSession.Server.StateOf("rookie000001");
            Assert.Equal("Lord Renamed", (string)rookie["name"]);
            Assert.Contains(Settings + "Top/PlayerInfo/LabelName \"Lord Renamed\"", Scene.Screen());
            Assert.Equal(gems - 100, (long)rookie["resources"]["5"]);
            // The client's own currency is polled separately, because it follows the server only
            // after the reply reaches it.
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) == gems - 100));
            CitySteps.TipsFade();
            CloseSettings();
            Assert.Equal("Lord Renamed", GameSession.Label(Main + "TopLeft/Lbl_Name"));
        }
        finally
        {
            // If an assertion failed while the rename popup was open, its mask closes it first;
            // then the default account logs back in for the tests that follow.
            if (UIManager.Instance.IsShowView("ThaneChangeNameView")) GameSession.Click("UIRoot/Pupop/ThaneChangeNameView/Center/Mask");
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    [Fact]
    public void ARenameShorterThanThreeLettersIsRefusedWithoutAsking()
    {
        OpenSettings();
        GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
        // Two letters: the tip and the grey button must show without any request. The last
        // assertion checks that the server's name still equals the client's nickname.
        GameSession.Type(Rename + "Inp_Name", "ab");
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/ThaneChangeNameView/Center/Mask");
        CloseSettings();

        Assert.Contains(Rename + "Lab_TipBottom \"" + Lang("ThaneMsg2") + "\"", screen);
        Assert.Contains(Rename + "Btn_ChangeName [sprite] Btn_gray", screen);
        Assert.Equal(DatabaseManager.PlayerDatabase.Player.nickName, (string)GameSession.Server.State["name"]);
    }

    /// <summary>
    /// J010, J011: pauper0001 (renamed once, 40 diamonds) can pay neither a rename nor a head: each asks for
    /// diamonds (LackDiamondTipView, left by its mask) and the server keeps the name, the head and the diamonds.
    /// </summary>
    [Fact]
    public void WithoutItsDiamondsARenameOrAHeadChangeIsRefused()
    {
        const string Icon = "UIRoot/Default/ThaneChangeIconView/";
        const string Lack = "UIRoot/TipAndWraning/LackDiamondTipView/Center/Mask";
        GameSession.LoggedIn();
        LordSteps.LogInAs("pauper0001");
        JsonNode pauper = GameSession.Server.StateOf("pauper0001");
        // A lord without a stored icon is counted as head 1, both here and in the final
        // comparison.
        int icon = (int?)pauper["icon"] ?? 1;
        bool renameAsked, headAsked;
        try
        {
            GameSession.Click(Main + "TopLeft/Btn_Attributes");
            GameSession.Click(Detail + "Bottom/Btn_Setting");
            GameSession.Click(Settings + "Top/PlayerInfo/Btn_ChangeNickname");
            GameSession.Type(Rename + "Inp_Name", "Lord Rich");
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(Rename + "Spr_Bool [sprite] ico_right")), Scene.Screen());
            GameSession.Click(Rename + "Btn_ChangeName");
            // This uses a short wait of 3 frames. The result is stored rather than asserted at
            // once, so the popups and settings are still closed and the test returns home before
            // the assertions run.
            renameAsked = GameSession.Frames(() => Scene.Find(Lack) != null, 3);
            if (renameAsked) GameSession.Click(Lack);
            GameSession.Click("UIRoot/Pupop/ThaneChangeNameView/Center/Mask");

            GameSession.Click(Settings + "Top/PlayerInfo/BtnChangeIcon");
            // The first grid child's name is read at run time, because the cell path is built from
            // it.
            string cell = Scene.Find(Icon + "Center/Bg2/Grid").transform.GetChild(0).name;
            GameSession.Click(Icon + "Center/Bg2/Grid/" + cell + "#4/icon");
            GameSession.Click(Icon + "Bottom/Btn_Change");
            headAsked = GameSession.Frames(() => Scene.Find(Lack) != null, 3);
            if (headAsked) GameSession.Click(Lack);
            GameSession.Click(Icon + "Top/Title/Btn_Back");
            CloseSettings();
        }
        finally
        {
            // This runs even when a click above throws, so the next test does not start logged in
            // as pauper0001.
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(renameAsked);
        Assert.True(headAsked);
        Assert.Equal("Lord Pauper", (string)pauper["name"]);
        Assert.Equal(icon, (int?)pauper["icon"] ?? 1);
        Assert.Equal(40, (long)pauper["resources"]["5"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void TheLordsHeadOpensTheLordsDetails()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        string screen = Scene.Screen();
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Detail + "Center/Lbl_Name \"" + (string)GameSession.Server.State["name"] + "\"", screen);
        Assert.Contains(Detail + "Center/Lbl_Level \"Lv." + (int)GameSession.Server.State["level"] + "\"", screen);
        // The test account's castle sits at 300,400; the new-game test checks the same tile on the
        // map.
        Assert.Contains(Detail + "Center/Lbl_Pos \"X:300 Y:400\"", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// From the city to the login view the way a player starts over: the lord's head, the settings,
    /// the account, New Game and its OK (2702): the device's visitor gets a new lord.
    /// </summary>
    private static void NewGame()
    {
        // NewGame is shared by the new-game test, both to leave the test account and to get back
        // to it.
        LordSteps.AskNewGame();
        Assert.Contains("DialogView/Center/MsgLab \"" + Lang("StartNewGame") + "\"", Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => Scene.Find(Login + "Btn_Visitors") != null), Scene.Screen());
    }

    /// <summary>
    /// A const can be declared below the members that use it; NewGame already refers to it.
    /// </summary>
    private const string Login = "UIRoot/Default/LoginView/Center/Frame/";

    [Fact]
    public void ANewGameGivesTheDeviceANewLordWhoMustAcceptTheAgreementFirst()
    {
        GameSession.LoggedIn();
        NewGame();
        // The visitor's lord is keyed in the server state by the device id, so the same key reads
        // the agreement, the name and later changes.
        string device = LoginAccount.Instance.deviceId;
        // A fresh lord starts with agreement 0, which is why the agreement view must appear after
        // login.
        Assert.Equal(0, (int)GameSession.Server.StateOf(device)["agreement"]);

        GameSession.Click(Login + "Btn_Visitors");
        // fsm State 2 is the state these tests pair with MainUIView being shown, and State 3 is
        // paired with the map data. This wait allows up to 30 frames for the visitor login.
        bool entered = GameSession.Frames(() => GameMain.instance.fsm.State == 2 && Scene.Find("UIRoot/TipAndWraning/AgreementView/Center/Button0") != null, 30);
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/TipAndWraning/AgreementView/Center/Button0");
        bool agreed = GameSession.Frames(() => (int)GameSession.Server.StateOf(device)["agreement"] == 1);
        // The new lord's name is saved so the tests can check both that the main view showed it
        // and that it differs from the test account's name.
        string name = (string)GameSession.Server.StateOf(device)["name"];
        // The new lord's map (2501) shows his castle; the map button again, back to the city.
        GameSession.Click(Main + "BottomLeft/Btn_Map");
        bool map = GameSession.Frames(() => GameMain.instance.fsm.State == 3 && DatabaseManager.MapDatabase.GetMapData(300, 400) != null);
        GameSession.Click(Main + "BottomLeft/Btn_Map");
        bool city = GameSession.AtHome();

        // Back to the test account: a new game again, then its login.
        NewGame();
        // The second NewGame drops the visitor lord, and LoggedIn then logs the test account back
        // in.
        GameSession.LoggedIn();

        Assert.True(entered, screen);
        Assert.Contains(Main + "TopLeft/Lbl_Name \"" + name + "\"", screen);
        Assert.NotEqual((string)GameSession.Server.State["name"], name);
        Assert.True(agreed);
        Assert.True(map);
        Assert.True(city);
        Assert.Contains(Main + "TopLeft/Lbl_Name \"" + (string)GameSession.Server.State["name"] + "\"", Scene.Screen());
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J002: a port field holding no number falls back to the port last logged in on, so the login
    /// goes ahead instead of doing nothing.
    /// </summary>
    [Fact]
    public void ALoginWithLettersInThePortFieldUsesTheLastPort()
    {
        GameSession.LoggedIn();
        LordSteps.ToLogin();
        // Letters in the port field make the client fall back to its last port, so the account and
        // login button work as usual.
        GameSession.Type(Login + "Inp_port", "port");
        GameSession.Type(Login + "Inp_Account", GameSession.Account);
        GameSession.Click(Login + "Btn_Login");
        bool loggedIn = GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView"), 30);
        string screen = Scene.Screen();
        // A ContinueSignInView can pop up after a login. It is closed so that it does not cover
        // the city for AtHome.
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("ContinueSignInView"), 3))
        {
            GameSession.Click("UIRoot/Secondary/ContinueSignInView/Center/Btn_Close");
        }
        // Back to the test server's port typed again, should the login not have gone ahead.
        if (!loggedIn) GameSession.Type(Login + "Inp_port", GameSession.Server.GamePort.ToString());
        GameSession.LoggedIn();

        Assert.True(loggedIn, screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void ALoginOfTheAccountOnAnotherDeviceOffersThisOneALoginAgain()
    {
        GameSession.LoggedIn();
        AnotherDeviceLogsIn(GameSession.Account);
        // The kick arrives as the RemoteLogin dialog. Its button label, BtnOtherLogin, is checked
        // from the same snapshot.
        bool kicked = GameSession.Frames(() => Scene.Screen().Contains("DialogView/Center/MsgLab \"" + Lang("RemoteLogin") + "\""));
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        bool atLogin = GameSession.Frames(() => Scene.Find(Login + "Btn_Login") != null);
        GameSession.LoggedIn();

        Assert.True(kicked, screen);
        Assert.Contains("DialogView/Center/Button0/Label \"" + Lang("BtnOtherLogin") + "\"", screen);
        Assert.True(atLogin);
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.Contains(Main + "TopLeft/Lbl_Name \"" + (string)GameSession.Server.State["name"] + "\"", Scene.Screen());
    }

    [Fact]
    public void AClientOlderThanTheServerWantsIsToldToUpdate()
    {
        GameSession.LoggedIn();
        AnotherDeviceLogsIn(GameSession.Account);
        GameSession.Frames(() => Scene.Find("UIRoot/TipAndWraning/DialogView/Center/Button0") != null);
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        GameSession.Frames(() => Scene.Find(Login + "Btn_Login") != null);
        // A minimum version above the client's makes the login get refused. The finally block
        // clears it, so later logins are not refused too.
        GameSession.Server.MinVersion = "9.0.0";
        string screen;
        try
        {
            GameSession.Type(Login + "Inp_Account", GameSession.Account);
            GameSession.Click(Login + "Btn_Login");
            // Either the title or the message of the version dialog ends the wait, which allows up
            // to 30 frames.
            GameSession.Frames(() => Scene.Screen().Contains("DialogView/TitleBg/Label \"" + Lang("TitleVersionLow") + "\"")
                || Scene.Screen().Contains("\"" + Lang("MsgVersionLow") + "\""), 30);
            screen = Scene.Screen();
        }
        finally
        {
            GameSession.Server.MinVersion = null;
        }
        // The update dialog's button goes to the store and quits the game; the player starts it again.
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        // The quit request is read right after the button, before LoggedIn starts the game again.
        bool quit = Application.QuitRequested;
        GameSession.LoggedIn();

        Assert.Contains("\"" + Lang("MsgVersionLow") + "\"", screen);
        Assert.True(quit);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The account logs in (1002) from another device: a second connection to the game port.</summary>
    private static void AnotherDeviceLogsIn(string account)
    {
        // Login 1002 is sent with the account's bytes as openid and client version 1.0.0, framed
        // by Packet with zero header values.
        var login = new Dragon.LoginRequest { openid = GameUtils.StringToBytes(account), client_version = GameUtils.StringToBytes("1.0.0") };
        byte[] frame = new Packet(0, 0, 1002, login).GetBuffer();
        var other = new System.Net.Sockets.TcpClient("127.0.0.1", GameSession.Server.GamePort);
        other.GetStream().Write(frame, 0, frame.Length);
        // The read waits for up to 16 bytes of the server's reply, giving up after 5,000 ms, so
        // the socket is not closed before the server has answered.
        other.GetStream().ReadTimeout = 5000;
        other.GetStream().Read(new byte[16], 0, 16);
        other.Close();
    }
}

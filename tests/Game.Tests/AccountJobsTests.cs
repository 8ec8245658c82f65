using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The account details (bindings, new game) and the lord's active skills, as a player reaches them
/// from the lord's head in the city.
/// </summary>
public class AccountJobsTests
{
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Detail = "UIRoot/Default/ThaneDetailView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/";
    private const string Account = "UIRoot/Default/AccountDetailsSetting/";
    private const string Use = "UIRoot/TipAndWraning/ThaneSkillUseView/Center/";

    [Fact]
    public void TheAccountDetailsShowTheLordAndWhatCanBeBound()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Setting");
        GameSession.Click(Settings + "Top/ScrollView/Grid/Spr_bar5/Btn_Account");
        string screen = Scene.Screen();
        GameSession.Click(Account + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Account + "Top/Spr_Player/LabelName \"" + (string)GameSession.Server.State["name"] + "\"", screen);
        // The test account is bound to nothing: every platform offers a bind.
        Assert.Contains(Account + "Top/Spr_Binding/Btn_FBAccount/BindBtn/Label \"Bind\"", screen);
        // An Android phone (GameUtils.GetOS): the Google row, not the Apple one.
        Assert.Contains(Account + "Top/Spr_Binding/Btn_GoogleAccount/BindBtn/Label \"Bind\"", screen);
        Assert.DoesNotContain(Account + "Top/Spr_Binding/Btn_AppleAccount", screen);
        Assert.Contains(Account + "Top/Spr_bar2/Btn_NewGame/Label \"New Game\"", screen);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J006, J007: bound000001 (bound to Google, a customer-service red point): the settings' Service row
    /// opens the service page (FeedBackAddress of Resources/SlgInfo) and clears the red point (8304); the
    /// account's Google row offers the unbind.
    /// </summary>
    [Fact]
    public void TheServiceRowClearsItsRedPointAndTheGoogleRowOffersTheUnbind()
    {
        const string Service = Settings + "Top/ScrollView/Grid/Spr_bar4";
        GameSession.LoggedIn();
        var calls = new System.Collections.Generic.List<string>();
        Action<string, object[]> platform = AndroidJavaObject.Called;
        AndroidJavaObject.Called = (method, args) => { calls.Add(method + " " + string.Join(" ", args)); platform?.Invoke(method, args); };
        string account;
        bool before, after, cleared;
        try
        {
            LordSteps.LogInAs("bound000001");
            GameSession.Click(Main + "TopLeft/Btn_Attributes");
            GameSession.Click(Detail + "Bottom/Btn_Setting");
            before = Scene.Find(Service + "/Spr_redPoint") != null;
            GameSession.Click(Service);
            cleared = GameSession.Frames(() => (bool)GameSession.Server.StateOf("bound000001")["redpoints"][0]["hasread"]);
            after = Scene.Find(Service + "/Spr_redPoint") != null;
            GameSession.Click(Settings + "Top/ScrollView/Grid/Spr_bar5/Btn_Account");
            account = Scene.Screen();
            GameSession.Click(Account + "Top/TitleInfo/Btn_Back");
            GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
            GameSession.Click(Detail + "Top/Btn_Back");
        }
        finally
        {
            AndroidJavaObject.Called = platform;
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.True(before);
        Assert.Contains(calls, c => c.StartsWith(ExtendManager.ANDROID_FUNC_LIKE + " http://127.0.0.1:8080/feedback?uid=10003&"));
        Assert.True(cleared);
        Assert.False(after);
        Assert.Contains(Account + "Top/Spr_Binding/Btn_GoogleAccount/BindBtn/Label \"Unbind\"", account);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>J013: the lord's screen shows the used skill's active time at once; Gaea's Power ends the cooldown.</summary>
    [Fact]
    public void UsingALordSkillStartsItsCooldownAndASecondUseIsRefused()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        Assert.Equal("Lord Skills", GameSession.Label(Detail + "Bottom/Btn_Skill/Label"));
        Assert.Equal("Lord Talents", GameSession.Label(Detail + "Bottom/Btn_Talent/Label"));
        GameSession.Click(Detail + "Center/Skills/Skill2");
        string asked = Scene.Screen();
        GameSession.Click(Use + "ButtonUse");
        bool used = GameSession.Frames(() => Scene.Find(Use + "ButtonUse") == null);
        string active = GameSession.Label(Detail + "Center/Skills/Skill2/cooldownLabel");
        long coldEnd = 0;
        foreach (var skill in GameSession.Server.State["skills"].AsArray())
        {
            if ((int)skill["type"] == 2) coldEnd = (long)skill["cold_end"];
        }
        // Once more: the skill is cooling down, so the game says so and opens nothing.
        GameSession.Click(Detail + "Center/Skills/Skill2");
        string again = Scene.Screen();
        GameSession.Click(Detail + "Top/Btn_Back");
        // Gaea's Power (level 20: a lord of its own, raised by 8920) ends Plenty's cooldown on the server too.
        string reopened;
        bool usedAgain;
        try
        {
            LordSteps.LogInAs("gaea000001");
            LordSteps.Push("gaea000001", "{\"id\":8920,\"message\":{\"level\":20,\"exp\":0}}");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneLevelUpRewardView")));
            GameSession.Click("UIRoot/TipAndWraning/ThaneLevelUpRewardView/Center/Mask");
            GameSession.Click(Main + "TopLeft/Btn_Attributes");
            GameSession.Click(Detail + "Center/Skills/Skill2");
            GameSession.Click(Use + "ButtonUse");
            GameSession.Frames(() => Scene.Find(Use + "ButtonUse") == null);
            long conEnd = (long)GameSession.Server.StateOf("gaea000001")["skills"][1]["con_end"];
            GameSession.Click(Detail + "Center/Skills/Skill5");
            GameSession.Click(Use + "ButtonUse");
            GameSession.Frames(() => Scene.Find(Use + "ButtonUse") == null);
            GameSession.Click(Detail + "Center/Skills/Skill2");
            reopened = Scene.Screen();
            GameSession.Click(Use + "ButtonUse");
            usedAgain = GameSession.Frames(() => (long)GameSession.Server.StateOf("gaea000001")["skills"][1]["con_end"] == conEnd + 600);
            GameSession.Click(Detail + "Top/Btn_Back");
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }

        Assert.Contains(Use + "TitleBg/Label \"Plenty\"", asked);
        Assert.True(used);
        Assert.StartsWith(LanguageManager.Instance.GetLanguage("SKILL_ACTIVING") + "\n", active);
        Assert.True(coldEnd > DateTimeOffset.Now.ToUnixTimeSeconds());
        Assert.DoesNotContain(Use + "ButtonUse", again);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SKILL_NOT_COOLDOWN") + "\"", again);
        Assert.Contains(Use + "TitleBg/Label \"Plenty\"", reopened);
        Assert.True(usedAgain, reopened);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J013: Harvest gives at once its minutes (PlayerSkillConfig parameter1 seconds: 1,800 at level 1,
    /// 3,600 at level 2) of every mine's production: each level-1 wood or stone mine's 600 an hour.
    /// </summary>
    [Fact]
    public void TheHarvestSkillGivesItsMinutesOfTheMinesProduction()
    {
        GameSession.LoggedIn();
        long gain = (long)(600 * DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)1).parameter1 / 3600);
        long wood = (long)GameSession.Server.State["resources"]["2"], stone = (long)GameSession.Server.State["resources"]["3"];
        long shownWood = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Center/Skills/Skill1");
        string asked = Scene.Screen();
        GameSession.Click(Use + "ButtonUse");
        bool used = GameSession.Frames(() => Scene.Find(Use + "ButtonUse") == null);
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Use + "TitleBg/Label \"Harvest\"", asked);
        Assert.True(used);
        // At least the first wood and stone mines' share (other tests may have built more mines); the
        // top bar gains what the server gave.
        long woodGain = (long)GameSession.Server.State["resources"]["2"] - wood;
        Assert.True(gain >= 300);
        Assert.True(woodGain >= gain, woodGain + " wood");
        Assert.True((long)GameSession.Server.State["resources"]["3"] - stone >= gain);
        Assert.Equal(shownWood + woodGain, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void ASkillUpgradeRunsInTheLaboratoryAndATapOnItFinishesItFreeInItsLastMinutes()
    {
        const string Skills = "UIRoot/Default/ThaneSkillView/Center/Skill1/";
        GameSession.LoggedIn();
        long gold = (long)GameSession.Server.State["resources"]["1"];
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Skill");
        Assert.Contains(Skills + "Lbl_Cost \"2,000  00:02:00\"", Scene.Screen());
        GameSession.Click(Skills + "Btn_Upgrade");
        bool started = GameSession.Frames(() => GameSession.Label(Skills + "Btn_Upgrade/Label") == "Researching");
        int running = (int)GameSession.Server.State["skill_up"]["id"];
        // A second skill waits: the laboratory researches one thing at a time.
        GameSession.Click("UIRoot/Default/ThaneSkillView/Center/Skill2/Btn_Upgrade");
        string busy = Scene.Screen();
        GameSession.Click("UIRoot/Default/ThaneSkillView/Top/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.True(started, Scene.Screen());
        Assert.Equal(1001, running);
        Assert.Equal(gold - 2000, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SKILL_UPGRADE_BUSY") + "\"", busy);

        // Two minutes left, within the free time: a tap on the academy finishes it (3203, then 3208).
        GameSession.SelectBuilding(9103);
        bool done = GameSession.Frames(() => DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)1).level == 2);
        CitySteps.TapGround();

        Assert.True(done, Scene.Screen());
        Assert.Null(GameSession.Server.State["skill_up"]);
        Assert.Equal(1002, (int)GameSession.Server.State["skills"][0]["id"]);
        Assert.Equal(0, DatabaseManager.TechnologyDatabase.curUpgradeId);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

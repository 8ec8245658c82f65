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
        Assert.Contains(Account + "Top/Spr_bar2/Btn_NewGame/Label \"New Game\"", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    [Fact]
    public void UsingALordSkillStartsItsCooldownAndASecondUseIsRefused()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Center/Skills/Skill2");
        string asked = Scene.Screen();
        GameSession.Click(Use + "ButtonUse");
        bool used = GameSession.Frames(() => Scene.Find(Use + "ButtonUse") == null);
        long coldEnd = 0;
        foreach (var skill in GameSession.Server.State["skills"].AsArray())
        {
            if ((int)skill["type"] == 2) coldEnd = (long)skill["cold_end"];
        }
        // Once more: the skill is cooling down, so the game says so and opens nothing.
        GameSession.Click(Detail + "Center/Skills/Skill2");
        string again = Scene.Screen();
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Use + "TitleBg/Label \"Plenty\"", asked);
        Assert.True(used);
        Assert.True(coldEnd > DateTimeOffset.Now.ToUnixTimeSeconds());
        Assert.DoesNotContain(Use + "ButtonUse", again);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("SKILL_NOT_COOLDOWN") + "\"", again);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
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
        GameSession.BackHome("BuildingView", "DialogView");

        Assert.True(done, Scene.Screen());
        Assert.Null(GameSession.Server.State["skill_up"]);
        Assert.Equal(1002, (int)GameSession.Server.State["skills"][0]["id"]);
        Assert.Equal(0, DatabaseManager.TechnologyDatabase.curUpgradeId);
    }
}

using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The lord's level-up popup, the new-player guide and the common popups (J015, J129-J136).</summary>
public class GuideAndPopupTests
{
    private const string Main = "UIRoot/Default/MainUIView/";

    /// <summary>
    /// J015: a lord 50 experience short of level 5 finishes a skill upgrade (100 experience): the
    /// server raises him (8920) and the level-up popup shows level 5 and the talents it unlocks;
    /// its check button opens the talents.
    /// </summary>
    [Fact]
    public void ALevelUpShowsThePopupWhoseCheckOpensTheTalents()
    {
        const string Popup = "UIRoot/TipAndWraning/ThaneLevelUpRewardView/Center/Tween/";
        GameSession.LoggedIn();
        LordSteps.LogInAs("climber0001");
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Skill");
        GameSession.Click("UIRoot/Default/ThaneSkillView/Center/Skill1/Btn_Upgrade");
        Assert.True(GameSession.Frames(() => GameSession.Server.StateOf("climber0001")["skill_up"] != null));
        GameSession.Click("UIRoot/Default/ThaneSkillView/Top/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");
        GameSession.SelectBuilding(9103);
        // Where the first tap does not reach the academy, the player taps again.
        if (!GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.level == 5, 2)) GameSession.SelectBuilding(9103);
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.level == 5), Scene.Screen());
        // Raised while the ring menu is open, the popup waits for it to close (a tap on the ground; one
        // taken by the popup's mask would close the popup).
        if (UIManager.Instance.IsShowView("BuildingView")) CitySteps.TapGround();
        bool shown = GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneLevelUpRewardView"));
        string screen = Scene.Screen();
        GameSession.Click(Popup + "TalentTipGroup/Btn_Check");
        bool talents = GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneTalentView"));
        int level = (int)GameSession.Server.StateOf("climber0001")["level"];
        GameSession.Click("UIRoot/Default/ThaneTalentView/Top/Title/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        LordSteps.LogInAs(GameSession.Account);

        Assert.True(shown, screen);
        Assert.Contains(Popup + "title/LevelBg/Label_out \"5\"", screen);
        Assert.Contains(Popup + "TalentTipGroup/Lbl_Value \"", screen);
        Assert.True(talents);
        Assert.Equal(5, level);
        Assert.Equal(50, (int)GameSession.Server.StateOf("climber0001")["exp"]);
    }

    private const string Dialog = "UIRoot/Guide/GuideDialogView/";

    /// <summary>
    /// J129: a new player's guide opens with two words of the guide, each tapped away (the step
    /// reached kept by the server, 3007; the second by a tap on a plot, which the guide's mask over
    /// the screen takes), then points at an empty plot; a tap beside it is the mask's (the skip
    /// question, whose own mask takes a tap on the plot and closes it), tapping the plot ends the
    /// guide (3009) and opens the plot's building screen, whose back returns to the city.
    /// </summary>
    [Fact]
    public void TheGuideTalksThenPointsAtAPlotWhoseTapEndsIt()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("pupil000001");
        // Each step's words are tapped once they are shown (the view opens before its step fills it).
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("GuideDialogView") && !string.IsNullOrEmpty(GameSession.Label(Dialog + "Center/MsgBg/Lab_Msg"))));
        string first = GameSession.Label(Dialog + "Center/MsgBg/Lab_Msg");
        bool skip = UIManager.Instance.IsShowView("GuideSkipView");
        GameSession.Click(Dialog + "Mask");
        GameSession.Frames(() => UIManager.Instance.IsShowView("GuideDialogView") && GameSession.Label(Dialog + "Center/MsgBg/Lab_Msg") is string shown && shown != "" && shown != first);
        string second = GameSession.Label(Dialog + "Center/MsgBg/Lab_Msg");
        GameSession.Tap(GameSession.OnScreen(GameSession.Plot(9301).transform.position));
        bool plotUntouched = !UIManager.Instance.IsShowView("ConstructionView");
        Assert.True(GameSession.Frames(() => GuideManager.instance.Id == 4), Scene.Screen());
        Assert.True(GameSession.Frames(() => (int)GameSession.Server.StateOf("pupil000001")["newbie"] == 3));
        // A tap beside the hole (on plot 9305) is the mask's: it asks whether to skip the guide.
        GameSession.Tap(GameSession.OnScreen(GameSession.Plot(9305).transform.position));
        bool masked = !UIManager.Instance.IsShowView("ConstructionView")
            && GameSession.Frames(() => GameSession.Label("UIRoot/TipAndWraning/DialogView/Center/MsgLab") == LanguageManager.Instance.GetLanguage("GuideSkipMsg"));
        // A tap on the pointed plot while the question is open is the question's mask's, which closes it
        // as Cancel would: the plot stays shut, the guide goes on.
        GameSession.Tap(GameSession.OnScreen(GameSession.Plot(9301).transform.position));
        bool maskClosed = !GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView"), 1)
            && !UIManager.Instance.IsShowView("DialogView") && GuideManager.instance.IsGuide;
        GameSession.SelectBuilding(9301);
        bool built = GameSession.Frames(() => UIManager.Instance.IsShowView("ConstructionView"));
        bool over = GameSession.Frames(() => (int)GameSession.Server.StateOf("pupil000001")["newbie"] == 0);
        bool skipGone = !UIManager.Instance.IsShowView("GuideSkipView");
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal(LanguageManager.Instance.GetLanguage("GuideMsg1"), first);
        Assert.True(skip);
        Assert.Equal(LanguageManager.Instance.GetLanguage("GuideMsg2"), second);
        Assert.True(plotUntouched);
        Assert.True(masked);
        Assert.True(maskClosed);
        Assert.True(built);
        Assert.True(over);
        Assert.True(skipGone);
        Assert.False(GuideManager.instance.IsGuide);
    }

    /// <summary>J129: the guide's skip button ends the guide at once (3009): its words go, the server keeps it done.</summary>
    [Fact]
    public void SkippingTheGuideEndsIt()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("pupil000002");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("GuideDialogView")));
        GameSession.Click("UIRoot/Guide/GuideSkipView/TopRight/Btn_Skip");
        bool done = GameSession.Frames(() => (int)GameSession.Server.StateOf("pupil000002")["newbie"] == 0);
        bool gone = !UIManager.Instance.IsShowView("GuideDialogView") && !UIManager.Instance.IsShowView("GuideSkipView");
        bool guide = GuideManager.instance.IsGuide;
        LordSteps.LogInAs(GameSession.Account);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(done);
        Assert.True(gone);
        Assert.False(guide);
    }

    /// <summary>
    /// J131: a claimed reward's icon flies off, the alert names the reward, and the flight's view
    /// closes by itself; the next main task takes the task bar.
    /// </summary>
    [Fact]
    public void AClaimedRewardFliesAndTheAlertNamesIt()
    {
        const string Fly = "UIRoot/Pupop/FlyItemView/";
        GameSession.LoggedIn();
        LordSteps.LogInAs("climber0001");
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.Click(Main + "TaskTip/Btn_TaskTip");
        Assert.True(GameSession.Frames(() => Scene.Find(Fly + "FlyContainer/BezierItem(Clone)") != null));
        string flight = Scene.Screen();
        bool closed = GameSession.Frames(() => !UIManager.Instance.IsShowView("FlyItemView"));
        long after = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        string next = GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip");
        LordSteps.LogInAs(GameSession.Account);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Contains(Fly + "FlyContainer/BezierItem(Clone)/Icon [sprite] Icon_Gold", flight);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"" + string.Format(LanguageManager.Instance.GetLanguage("ClaimedMainTask"), "Gold", "500") + "\"", flight);
        Assert.Equal(gold + 500, after);
        // The next main task takes the bar (2103).
        Assert.Equal("Build a gold mine (1)", next);
        Assert.True(closed);
    }

    /// <summary>
    /// J133: the home city plays its music; the settings' music switch stops it and starts it again,
    /// and its sprite follows.
    /// </summary>
    [Fact]
    public void TheCityMusicStopsAndStartsWithTheSettingsSwitch()
    {
        const string Bar = "UIRoot/Default/AccountSettingsView/Top/ScrollView/Grid/Spr_bar1/";
        GameSession.LoggedIn();
        bool playing = SoundManager.instance.IsPlaying("M_Home");
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
        GameSession.Click(Bar + "Btn_Music");
        EngineLoop.Tick(0.02f);
        bool stopped = !SoundManager.instance.IsPlaying("M_Home");
        string off = Scene.Find(Bar + "Btn_Music/Spr_Music").GetComponent<UISprite>().spriteName;
        GameSession.Click(Bar + "Btn_Music");
        bool again = SoundManager.instance.IsPlaying("M_Home");
        GameSession.Click("UIRoot/Default/AccountSettingsView/Top/TitleInfo/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(playing);
        Assert.True(stopped);
        Assert.Equal("btn_Off", off);
        Assert.True(again);
    }

    /// <summary>
    /// J130: a few seconds in the city without a touch (castle up to level 10, no guide running), and
    /// the finger points at the main task bar.
    /// </summary>
    [Fact]
    public void TheFingerPointsAtTheTaskBarWhenThePlayerIdles()
    {
        GameSession.LoggedIn();
        GameObject finger = null;
        bool shown = GameSession.Frames(() => (finger = GameObject.Find("UIRoot/Guide/GuideFinger(Clone)")) != null && finger.activeSelf, 8);
        Vector3 at = finger.transform.position;
        Vector3 bar = Scene.Find(Main + "TaskTip/taskGuide").transform.position;
        string screen = Scene.Screen();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.True(shown);
        Assert.Equal(bar, at);
        // The finger shows: its sprite has a name.
        Assert.Contains("UIRoot/Guide/GuideFinger(Clone)/Finger [sprite] guide_finger", screen);
    }

    /// <summary>The city plot the guide's finger points at, if any.</summary>
    private static GridData PointedPlot()
    {
        GameObject finger = GameObject.Find("UIRoot/Guide/GuideFinger(Clone)");
        if (finger == null || !finger.activeSelf) return null;
        foreach (GridData plot in Object.FindObjectsOfType<GridData>())
        {
            Vector3 at = GameUtils.World2UIPosition(plot.transform.position);
            at.z = 0;
            if (plot.gameObject.activeInHierarchy && (at - finger.transform.position).magnitude < 0.001f) return plot;
        }
        return null;
    }

    /// <summary>
    /// J130: a main task not yet done (build a gold mine) takes the player from the task bar to an
    /// empty resource plot, and the finger points at it; the gold mine built there at once ("Build
    /// now"), the server counts the task done (2103) and the task bar offers its reward; claimed,
    /// it pays and the bar moves on to the next task, upgrading that mine, whose Go opens the mine built.
    /// </summary>
    [Fact]
    public void AnUnfinishedTaskTakesThePlayerToAPlotAndTheFingerPointsAtIt()
    {
        GameSession.LoggedIn();
        LordSteps.LogInAs("seeker000001");
        GameSession.Click(Main + "TaskTip/Btn_TaskTip");
        GridData pointed = null;
        bool shown = GameSession.Frames(() => (pointed = PointedPlot()) != null);
        string screen = Scene.Screen();
        bool empty = pointed != null && !DatabaseManager.BuildingDatabase.HasBuilding(pointed.Num);
        string before = GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip");
        Assert.True(shown, screen);
        GameSession.Tap(GameSession.OnScreen(pointed.transform.position));
        Assert.True(GameSession.Frames(() => GameSession.Label("UIRoot/Default/ConstructionView/Top/Title_Name/Label_BuildName") == "Gold Mine"), Scene.Screen());
        GameSession.Click("UIRoot/Default/ConstructionView/Bottom/Tween/Btn_Construction");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingConstructionSecView")));
        string buildNow = GameSession.Label("UIRoot/Pupop/BuildingConstructionSecView/Center/Btn_Immediate/Label");
        GameSession.Click("UIRoot/Pupop/BuildingConstructionSecView/Center/Btn_Immediate");
        // Built at once, the mine's upgrade screen opens; its title's back leaves it.
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")), Scene.Screen());
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());
        bool moved = GameSession.Frames(() => DatabaseManager.TaskDataBase.mainTask.Status == eTaskStatus.Complete);
        string after = GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip");
        int status = (int)GameSession.Server.StateOf("seeker000001")["login"]["main_task"][0]["status"];
        // Claimed from the bar: TaskConfig's 500 gold, and its next task (the mine to level 2) shows.
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.Click(Main + "TaskTip/Btn_TaskTip");
        bool paid = GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 500);
        bool next = GameSession.Frames(() => GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip") == "Upgrade the gold mine (2)");
        string bar = GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip");
        // That task's Go opens the gold mine built (its ring menu), not a plot to build another; upgraded
        // there at once, the mine at level 2 completes the task.
        GameSession.Click(Main + "TaskTip/Btn_TaskTip");
        bool menu = GameSession.Frames(() => GameSession.Label("UIRoot/Secondary/BuildingView/Menu/Lbl_Name") == "Gold Mine");
        string go = Scene.Screen();
        if (menu) GameSession.ClickMenuOption("Upgrade");
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")))
        {
            GameSession.Click("UIRoot/Default/BuildingLevelUpView/Bottom/Tween/Btn_LevelUpQuick");
            GameSession.Frames(() => DatabaseManager.BuildingDatabase.GetBuilding(pointed.Num).Level == 2);
            CitySteps.TitleBack();
        }
        bool done = GameSession.Frames(() => GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip") == "Upgrade the gold mine (2)   [00FF00]Claim[-]");
        string upgraded = GameSession.Label(Main + "TaskTip/Btn_TaskTip/Label_TaskTip");
        int doneStatus = (int)GameSession.Server.StateOf("seeker000001")["login"]["main_task"][0]["status"];
        LordSteps.LogInAs(GameSession.Account);

        Assert.Equal(eBuildingGrid.Res, pointed.Type);
        Assert.True(empty);
        Assert.Equal("Build a gold mine (1)", before);
        Assert.Equal("Build now", buildNow);
        Assert.True(moved);
        Assert.Equal("Build a gold mine (1)   [00FF00]Claim[-]", after);
        Assert.Equal(1, status);
        Assert.True(paid);
        Assert.True(next, bar);
        Assert.True(menu, go);
        Assert.DoesNotContain("ConstructionView", go);
        Assert.True(done, upgraded);
        Assert.Equal(1, doneStatus);
    }

    /// <summary>The server pushes a message on its own (its HTTP push route, as the README shows).</summary>
    private static void ServerPushes(string json)
    {
        using HttpClient http = new HttpClient();
        http.PostAsync("http://127.0.0.1:" + GameSession.Server.HttpPort + "/push", new StringContent(json)).Result.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// J136: what the server changes on its own reaches the player: the gold it says he owns (8750)
    /// shows on the main screen, an item it takes (1400) leaves the bag.
    /// </summary>
    [Fact]
    public void ServerPushesSetTheGoldOwnedAndTakeAnItem()
    {
        GameSession.LoggedIn();
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) + 1000;
        int held = DatabaseManager.ItemDatabase.GetItem(1020002).Number;
        ServerPushes("{\"id\":8750,\"account\":\"" + GameSession.Account + "\",\"message\":{\"owned\":{\"finance\":[{\"type\":1,\"value\":" + gold + "}]}}}");
        ServerPushes("{\"id\":1400,\"account\":\"" + GameSession.Account + "\",\"message\":{\"data\":{\"items\":[{\"item_id\":1020002,\"item_num\":1}]}}}");
        bool taken = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(1020002).Number == held - 1);
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal(MathUtil.ResourceCountConversion(gold), GameSession.Label(Main + "Top/Resources/Gold/Label"));
        Assert.True(taken);
        Assert.Equal(gold, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Contains(GameSession.Server.State["items"].AsArray(), i => (int)i["item_id"] == 1020002 && (int)i["item_num"] == held - 1);
    }

    /// <summary>
    /// J134: the city shows a square of idle soldiers per kind, one figure a hundred soldiers up to
    /// seven (1,200 warriors, 300 mages), a citizen walks his path, and the buildings show their effects.
    /// </summary>
    [Fact]
    public void TheCityShowsItsSoldiersAndAWalkingCitizen()
    {
        GameSession.LoggedIn();
        int warriors = GameObject.Find("ScenePos/ArmyPos/201").transform.childCount;
        int mages = GameObject.Find("ScenePos/ArmyPos/203").transform.childCount;
        Transform citizens = GameObject.Find("HomeScene/RoleContainer").transform;
        Vector3 from = citizens.GetChild(0).localPosition;
        GameSession.Frames(() => false, 1);
        Vector3 to = citizens.GetChild(0).localPosition;
        string effects = string.Join(",", System.Linq.Enumerable.Select(Object.FindObjectsOfType<ParticleSystem>(), p => p.gameObject.name));
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal(7, warriors);
        Assert.Equal(3, mages);
        Assert.Equal(1, citizens.childCount);
        Assert.NotEqual(from, to);
        // The buildings' effects: the smithy's fire, the hospital's cure for its wounded.
        Assert.Contains("Eft_Smith(Clone)", effects);
        Assert.Contains("Eft_Hospital_Cure(Clone)", effects);
    }
}

using UnityEngine;
using Xunit;

/// <summary>Jobs J042-J043: research in the academy (army technology) and wall technology.</summary>
public class TechnologyTests
{
    private const int AcademyArea = 9103;

    [Fact]
    public void AcademyResearchStartsArmyTechnology()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        OpenTechnologyView();
        string item = "UIRoot/Secondary/TechnologyView/Top/Scroll View/TechItemGroup/Item1";
        Assert.Contains(item + "/LockTip \"[ffffffff]Tap to research[-]\"", Scene.Screen());

        GameSession.Click(item);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyResearchView")), Scene.Screen());
        Assert.Contains("TechnologyResearchView/Center/Lbl_Name \"Faerie Dragon\"", Scene.Screen());
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");

        // The answer (1501) starts the laboratory timer for army type 202, and TechnologyView,
        // shown again, reports the running research in its bottom bar.
        TechnologyDatabase tech = DatabaseManager.TechnologyDatabase;
        Assert.True(GameSession.Frames(() => tech.endTimer == 2000000000), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        Assert.Equal(202, tech.curUpgradeType);
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TechnologyView/Bottom/Panel/Slider_Bar/Lab_tip \"Researching\"")), Scene.Screen());

        // Cancelled from the bottom bar (1503): the laboratory is idle again.
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_Cancel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => tech.endTimer == 0), Scene.Screen());
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        BackHome();
    }

    /// <summary>Selects the academy (message 2006, as the game's jumps do) and taps its research option.</summary>
    private static void OpenTechnologyView()
    {
        Message.instance.Send(2006, AcademyArea, true);
        EngineLoop.Tick(0.02f);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Technology"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyView")), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
    }

    /// <summary>Clicks the ring-menu button that shows the given text.</summary>
    private static void ClickMenuOption(string text)
    {
        for (int i = 0; i < 8; i++)
        {
            string button = "UIRoot/Secondary/BuildingView/Menu/Btn" + i;
            GameObject label = Scene.Find(button + "/Label");
            if (label != null && label.GetComponent<UILabel>().text == text)
            {
                GameSession.Click(button);
                return;
            }
        }
        Assert.Fail("no menu option " + text + " in\n" + Scene.Screen());
    }

    /// <summary>Back in the home city with MainUIView and none of these jobs' views open.</summary>
    private static void BackHome()
    {
        foreach (string view in new[] { "BuildingView", "TechnologyView", "TechnologyResearchView", "TechnologyInfoView", "DialogView", "ItemAccView" })
        {
            if (UIManager.Instance.IsShowView(view)) UIManager.Instance.HideView(view);
        }
        UIManager.Instance.ShowView("MainUIView");
        EngineLoop.Tick(0.02f);
    }
}

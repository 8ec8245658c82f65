using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs J008 (the game's language), J044 (the wall's garrison), J046 (the siege square).</summary>
public class LanguageAndWallTests
{
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/Top/ScrollView/Grid/Spr_bar3/Btn_ChangeLanguage";

    /// <summary>Lord details, settings, language: the row, OK; the game logs in again in that language.</summary>
    private static void ChooseLanguage(int row)
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
        GameSession.Click(Settings);
        GameSession.Click("UIRoot/Secondary/ChangeLanguageView/Top/Scroll View/Grid/" + row);
        GameSession.Click("UIRoot/Secondary/ChangeLanguageView/Bottom/Btn_Enter");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/LoginView/Center/Frame/Btn_Login") != null), Scene.Screen());
        GameSession.LoggedIn();
    }

    [Fact]
    public void TheLordSwitchesTheGameToChineseAndBack()
    {
        int exceptions = EngineLoop.Exceptions.Count;
        string chinese, settings;
        try
        {
            ChooseLanguage(2);
            chinese = Scene.Screen();
            GameSession.Click(Main + "TopLeft/Btn_Attributes");
            GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
            settings = Scene.Screen();
        }
        finally
        {
            ChooseLanguage(1);
        }
        Assert.Contains(Main + "Bottom/Btn_Task/Label_Task \"任务\"", chinese);
        Assert.Contains(Settings + "/Label \"简体中文\"", settings);
        Assert.Contains("Spr_bar3/Label \"语言\"", settings);
        Assert.Equal("EN", PlayerPrefs.GetString("language"));
        Assert.Equal("Quests", GameSession.Label(Main + "Bottom/Btn_Task/Label_Task"));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
    }
}

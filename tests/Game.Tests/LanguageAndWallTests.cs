/*
 * Exercises three features through the UI: switching the game's language, stationing soldiers on
 * the wall, and strengthening a siege machine. The language test logs in again in Chinese and
 * captures the main view, the market's transport info, the settings and the rename check. A
 * finally block always switches back to English, and the assertions run only after that switch.
 * The wall and siege tests compare client counts, labels and server state. Every test compares the
 * engine's exception count at its end with the count taken at its start.
 */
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
        // Rows are picked by their place in the language list; the tests below use 2 for Chinese
        // and 1 for English.
        GameSession.Click("UIRoot/Secondary/ChangeLanguageView/Top/Scroll View/Grid/" + row);
        GameSession.Click("UIRoot/Secondary/ChangeLanguageView/Bottom/Btn_Enter");
        // Choosing a language drops the game back to the login screen, so the login button is
        // awaited before logging in again.
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/LoginView/Center/Frame/Btn_Login") != null), Scene.Screen());
        GameSession.LoggedIn();
    }

    [Fact]
    public void TheLordSwitchesTheGameToChineseAndBack()
    {
        int exceptions = EngineLoop.Exceptions.Count;
        // Declared outside the try so the captured screens outlive the finally and are asserted
        // after English is restored.
        string chinese, transport, settings, rename;
        try
        {
            ChooseLanguage(2);
            chinese = Scene.Screen();
            // J093: the market's Details, Transport info.
            GameSession.SelectBuilding(9214);
            GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Info"));
            GameSession.Click("UIRoot/Default/BuildingDetailsView/Bottom/Tween/Btn_OtherInfo");
            transport = GameSession.Label("UIRoot/Pupop/OtherInfoView/Center/Lab_Info");
            GameSession.Click("UIRoot/Pupop/OtherInfoView/Center/Btn_Close");
            GameSession.Click(CitySteps.TitleBackButton);
            GameSession.Click(Main + "TopLeft/Btn_Attributes");
            GameSession.Click("UIRoot/Default/ThaneDetailView/Bottom/Btn_Setting");
            settings = Scene.Screen();
            // A name too short: the rename screen says so in Chinese.
            GameSession.Click("UIRoot/Default/AccountSettingsView/Top/PlayerInfo/Btn_ChangeNickname");
            GameSession.Type("UIRoot/Pupop/ThaneChangeNameView/Center/Spr_Bg/Inp_Name", "a");
            rename = Scene.Screen();
            GameSession.Click("UIRoot/Pupop/ThaneChangeNameView/Center/Mask");
        }
        finally
        {
            // Runs even when a step above fails, so the game is never left in Chinese for the
            // tests that follow.
            ChooseLanguage(1);
        }
        Assert.Contains(Main + "Bottom/Btn_Task/Label_Task \"任务\"", chinese);
        Assert.Contains(Settings + "/Label \"简体中文\"", settings);
        Assert.Contains("Spr_bar3/Label \"语言\"", settings);
        Assert.Contains("Spr_bar4/Label \"联系客服\"", settings);
        Assert.Contains("Lab_TipBottom \"名字太短。\"", rename);
        Assert.Equal("每次运输税率：10%\n每次运输最多10,000资源", transport);
        // No label shows a table id in place of its Chinese row.
        var ids = System.IO.File.ReadLines(System.IO.Path.Combine(Resources.RootPath, "Config/LanguageConfigEN.txt")).Skip(2)
            .Select(row => row.Split('|')[0]).Where(id => !id.All(char.IsDigit)).ToHashSet();
        // The regex takes the quoted text ending each screen line, the label's shown value; none
        // may equal a key, which would mean a lookup returned the key itself.
        foreach (System.Text.RegularExpressions.Match label in System.Text.RegularExpressions.Regex.Matches(chinese + settings + rename, "\"(.*)\"\r?$", System.Text.RegularExpressions.RegexOptions.Multiline))
            Assert.DoesNotContain(label.Groups[1].Value, ids);
        // The choice is kept in PlayerPrefs under language, so the switch back must leave it at
        // EN.
        Assert.Equal("EN", PlayerPrefs.GetString("language"));
        Assert.Equal("Quests", GameSession.Label(Main + "Bottom/Btn_Task/Label_Task"));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void MagiciansAreStationedOnTheWallAndTakenBack()
    {
        const string wall = "UIRoot/Default/CastleDefenceView/Bottom/";
        const string row = "UIRoot/Secondary/CityDefenceView/Center/ArmyScroll/Grid/205/";
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        // idle is read before any soldiers go up; the loop's second pass must restore it.
        int idle = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)205);
        GameSession.SelectBuilding(9104);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Defence"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CastleDefenceView")), Scene.Screen());
        // Each pass saves an absolute wall count: 150 puts soldiers up, and 0 takes them all back.
        foreach (int station in new[] { 150, 0 })
        {
            GameSession.Click(wall + "Btn_Right");
            GameSession.Click(wall + "RightContainer/Btn_Bushu");
            Assert.True(GameSession.Frames(() => GameSession.Label(row + "Lab_Name") != null), Scene.Screen());
            // The row shows the state before this pass's save: with 400 idle, the first pass reads
            // 0 on the wall and 400 idle, and the second reads 150 and 250.
            Assert.Equal(station == 150 ? "Magician: 0 on the wall, " + idle + " idle" : "Magician: 150 on the wall, " + (idle - 150) + " idle", GameSession.Label(row + "Lab_Name"));
            GameSession.Type(row + "Num", station.ToString());
            GameSession.Click("UIRoot/Secondary/CityDefenceView/Center/Btn_Save");
            // The answer closes the list; the wall comes back on its first tab.
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("CityDefenceView") && Scene.Find(wall + "RightContainer") == null
                && DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)205) == idle - station), Scene.Screen());
            GameSession.Click(wall + "Btn_Right");
            // Lab_Num shows the wall count in N0 form against 2,000, such as 150/2,000.
            Assert.True(GameSession.Frames(() => GameSession.Label(wall + "RightContainer/Spr_BG/Lab_Num") == station.ToString("N0") + "/2,000"), Scene.Screen());
        }
        // The server's wall list must sum to zero after the second pass.
        Assert.Equal(0, GameSession.Server.State["wall_soldiers"].AsArray().Sum(s => (int)s["soldier_num"]));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Default/CastleDefenceView/Top/BackBtn");
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void TheRamHeadIsStrengthenedForGold()
    {
        const string view = "UIRoot/Default/SiegeSquareView/Center/SiegeScroll/Grid/";
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.SelectBuilding(9210);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_StrengThen"));
        // The ram head at Lv.1 is the start state that the level-2 cost and attack checks below
        // assume.
        Assert.True(GameSession.Frames(() => GameSession.Label(view + "101/Lab_Name") == "Ram head Lv.1"), Scene.Screen());

        // Level 2 takes 50 gold and 3 s (SiegeMachineConfig 101); at its end 8506 tells so.
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameSession.Click(view + "101/Btn_Do");
        // UpId holding 101 marks the strengthening as started and paid.
        Assert.True(GameSession.Frames(() => DatabaseManager.SiegeDataBase.UpId == 101), Scene.Screen());
        Assert.Equal(gold - 50, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        // One job at a time: a second is refused and costs nothing.
        GameSession.Click(view + "101/Btn_Do");
        // Steps the game 0.3 s with a condition that never holds, giving the refused request time
        // to be answered before gold is checked.
        GameSession.Frames(() => false, 0.3);
        Assert.Equal(gold - 50, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("\"" + LanguageManager.Instance.GetLanguage("StrengthenSuccess") + "\"")), Scene.Screen());

        // Still open: the ram's attack is level 2's, the last, so its row has gone, nothing left to strengthen.
        Assert.True(GameSession.Frames(() => DatabaseManager.SiegeDataBase.C_attackNum == 20), Scene.Screen());
        Assert.Null(Scene.Find(view + "101"));
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Default/SiegeSquareView/Top/Btn_Back");
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

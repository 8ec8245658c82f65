using System.Collections.Generic;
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
        // The one army tier with a next level (Faerie Dragon 1 -> 2) leads the list, open to research.
        GameObject item = null;
        Assert.True(GameSession.Frames(() => (item = FindEntry("Icon_Army", "[ffffffff]Tap to research[-]")) != null, 3), Scene.Screen());

        // J042: its info button shows the tier's description and its soldiers' stats (ArmyConfig
        // 202001); Back returns to the list.
        GameSession.ClickObject(item.transform.Find("BtnInfo").gameObject);
        const string Info = "UIRoot/Default/TechnologyInfoView/Center/";
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyInfoView")), Scene.Screen());
        Assert.Equal("Faerie Dragon", GameSession.Label(Info + "Lbl_Name"));
        Assert.Equal("Faerie Dragon troops.", GameSession.Label(Info + "Lbl_Des"));
        Assert.StartsWith("Attack 10\nDefence 10\nHP 100\nSpeed 10\nLoad 5", GameSession.Label(Info + "Lbl_Info").Replace("\r", ""));
        GameSession.Click("UIRoot/Default/TechnologyInfoView/Top/Btn_Back");
        Assert.True(GameSession.Frames(() => (item = FindEntry("Icon_Army", "[ffffffff]Tap to research[-]")) != null, 3), Scene.Screen());

        GameSession.ClickObject(item);
        EngineLoop.Tick(0.02f);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyResearchView")), Scene.Screen());
        Assert.Contains("TechnologyResearchView/Center/Lbl_Name \"Faerie Dragon\"", Scene.Screen());
        // Level 2's research time (ArmyConfig 202002: an hour).
        Assert.Contains("TechnologyResearchView/Center/Lbl_Time \"" + TimerUtil.SecondsToFormatTime(3600) + "\"", Scene.Screen());
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");

        // The answer (1501) starts the laboratory timer for army type 202 for that hour, and
        // TechnologyView, shown again, reports the running research in its bottom bar.
        TechnologyDatabase tech = DatabaseManager.TechnologyDatabase;
        Assert.True(GameSession.Frames(() => tech.endTimer > DatabaseManager.SysTime), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        Assert.InRange(tech.endTimer - DatabaseManager.SysTime, 3000, 3600);
        Assert.Equal(202, tech.curUpgradeType);
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TechnologyView/Bottom/Panel/Slider_Bar/Lab_tip \"Researching\"")), Scene.Screen());

        // A second research while it runs is refused (1501), in words: the running one keeps its end.
        int end = (int)GameSession.Server.State["army_tech_up"]["endtime"];
        GameSession.ClickObject(FindEntry("Icon_Army", "[ffffffff]Tap to research[-]"));
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyView")), Scene.Screen());
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"The laboratory is already researching.\"")), Scene.Screen());
        Assert.Equal(end, (int)GameSession.Server.State["army_tech_up"]["endtime"]);
        Assert.Equal(end, tech.endTimer);

        // Cancelled from the bottom bar (1503): the laboratory is idle again.
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_Cancel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), Scene.Screen());
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => tech.endTimer == 0), Scene.Screen());
        Assert.Null(GameSession.Server.State["army_tech_up"]);

        // Researched again, then sped up (1502) in the bottom bar: an item (one) takes its minutes off, and
        // diamonds, in Speed Up again, end it (1504): the list shows level 2 and the server keeps it.
        Assert.True(GameSession.Frames(() => (item = FindEntry("Icon_Army", "[ffffffff]Tap to research[-]")) != null, 3), Scene.Screen());
        GameSession.ClickObject(item);
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");
        Assert.True(GameSession.Frames(() => tech.endTimer > DatabaseManager.SysTime), Scene.Screen());
        end = (int)GameSession.Server.State["army_tech_up"]["endtime"];
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_AddSpeed");
        CaravanAndCastleMoveTests.UseSpeedUpItem();
        Assert.True(GameSession.Frames(() => tech.endTimer < end && tech.endTimer == (int)GameSession.Server.State["army_tech_up"]["endtime"]), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_AddSpeed");
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_UseDiamond");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Research complete: Faerie Dragon level 2\"")), Scene.Screen());
        Assert.True(GameSession.Frames(() => FindEntry("Icon_Army", "[f0d700]Max Level[-]", "Lv.2") != null, 3), Scene.Screen());
        Assert.InRange(diamonds - (long)GameSession.Server.State["resources"]["5"], 1, 60);
        Assert.Equal(2, (int)GameSession.Server.State["army_levels"]["202"]);

        // War Cry unlocks at lord level 10: the level-5 lord's research of it is refused (3202), in words.
        long gold = (long)GameSession.Server.State["resources"]["1"];
        GameSession.ClickObject(DragTo("ico_skill_3_res", "[ad2c26]This skill unlocks at lord level 10.[-]"));
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyView")), Scene.Screen());
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Your lord's level is too low.\"")), Scene.Screen());
        Assert.Null(GameSession.Server.State["skill_up"]);
        Assert.Equal(gold, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Equal(0, tech.endTimer);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Secondary/TechnologyView/Top/BtnBack");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void AcademyUpgradesWallTechnology()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        OpenTechnologyView();
        // The wall technology the server holds (8711 at login: Wall Defence level 1), at the end
        // of the list, past the first rows shown: the player drags the list up to it.
        Assert.Null(FindEntry("Icon_WallDefence", "[ffffffff]Tap to research[-]"));
        GameObject item = DragTo("Icon_WallDefence", "[ffffffff]Tap to research[-]");
        Assert.Equal("Lv.1", item.transform.Find("Lbl_Level").GetComponent<UILabel>().text);

        GameSession.ClickObject(item);
        EngineLoop.Tick(0.02f);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyResearchView")), Scene.Screen());
        string research = "UIRoot/Default/TechnologyResearchView/Center/";
        Assert.Contains(research + "Lbl_Name \"Wall Defence\"", Scene.Screen());
        Assert.Contains(research + "Lbl_Time \"" + TimerUtil.SecondsToFormatTime(600) + "\"", Scene.Screen());
        long wood = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood);
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");

        // The answer (8712) starts the laboratory timer for the next wall level (WallTechConfig
        // 1001002: 600 s, 500 wood among its costs).
        TechnologyDatabase tech = DatabaseManager.TechnologyDatabase;
        Assert.True(GameSession.Frames(() => tech.endTimer > DatabaseManager.SysTime), Scene.Screen());
        Assert.InRange(tech.endTimer - DatabaseManager.SysTime, 300, 600);
        Assert.Equal(wood - 500, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood));
        Assert.Equal(TechnologyType.WallTech, tech.techType);
        Assert.Equal(1001002, tech.curUpgradeType);

        // A second research while this one runs is refused: nothing more is paid.
        GameSession.ClickObject(DragTo("Icon_WallDefence", "[ffffffff]Tap to research[-]"));
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Research");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyView")), Scene.Screen());
        Assert.Equal(wood - 500, (long)GameSession.Server.State["resources"]["2"]);

        // Speed Up in the bottom bar (8713): a "Speed-up 5 min" item takes its five minutes off.
        int end = (int)GameSession.Server.State["wall_tech_up"]["endtime"];
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_AddSpeed");
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_Use");
        Assert.True(GameSession.Frames(() => tech.endTimer == end - 300), Scene.Screen());
        Assert.Equal(end - 300, (int)GameSession.Server.State["wall_tech_up"]["endtime"]);
        // The popup stays for the time left, and its close button leaves it.
        Assert.True(UIManager.Instance.IsShowView("ItemAccView"), Scene.Screen());
        GameSession.Click("UIRoot/Pupop/ItemAccView/Center/Btn_Back");

        // Cancelled from TechnologyView's bottom bar (8714): the laboratory is idle again and half
        // the resources come back.
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TechnologyView/Bottom/Panel/Slider_Bar/Lab_tip \"Researching\"")), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/TechnologyView/Bottom/Panel/Slider_Bar/Btn_Cancel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")), string.Join("\n", EngineLoop.Exceptions));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => tech.endTimer == 0), Scene.Screen());
        Assert.Equal(wood - 250, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Wood));
        Assert.Null(GameSession.Server.State["wall_tech_up"]);

        // Research Now (8712, then 8715) pays diamonds for the time and the resources, and the list
        // shows the new level at once: level 2 is the last.
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        GameSession.ClickObject(DragTo("Icon_WallDefence", "[ffffffff]Tap to research[-]"));
        GameSession.Click("UIRoot/Default/TechnologyResearchView/Bottom/Btn_Immediate");
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains("TipView/Center/Move/Sprite/Label \"Research complete: Wall Defence level 2\"")), Scene.Screen());
        item = DragTo("Icon_WallDefence", "[ad2c26]Wall Defence is at its highest level.[-]");
        Assert.Equal("Lv.2", item.transform.Find("Lbl_Level").GetComponent<UILabel>().text);
        Assert.Equal(diamonds - MathUtil.ImmediatelyComplete(600, new Dictionary<eProperty, int> { [eProperty.Gold] = 1000, [eProperty.Wood] = 500, [eProperty.Stone] = 500, [eProperty.IronOre] = 200 }),
            (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal(1001002, (int)GameSession.Server.State["wall_techs"][0]["techID"]);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        GameSession.Click("UIRoot/Secondary/TechnologyView/Top/BtnBack");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The shown research entry of TechnologyView's list with the given icon, tip (the lock or max tip
    /// shown: a row taken again from the list's pool keeps the text of a tip it has switched off) and level.</summary>
    private static GameObject FindEntry(string icon, string tip, string level = null)
    {
        Transform list = Scene.Find("UIRoot/Secondary/TechnologyView/Top/Scroll View").transform;
        for (int row = 0; row < list.childCount; row++)
        {
            for (int i = 1; i <= 3; i++)
            {
                Transform entry = list.GetChild(row).Find("Item" + i);
                UILabel shown = entry == null ? null : entry.Find(entry.Find("MaxTip").GetComponent<UILabel>().enabled ? "MaxTip" : "LockTip").GetComponent<UILabel>();
                if (entry != null && entry.gameObject.activeInHierarchy && entry.Find("ImgIcon").GetComponent<UISprite>().spriteName == icon
                    && shown.enabled && shown.text == tip && (level == null || entry.Find("Lbl_Level").GetComponent<UILabel>().text == level))
                {
                    return entry.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>Drags TechnologyView's list up until the entry with the icon and tip shows.</summary>
    private static GameObject DragTo(string icon, string tip)
    {
        GameObject item = FindEntry(icon, tip);
        ScrollController list = Scene.Find("UIRoot/Secondary/TechnologyView/Top/Scroll View").GetComponent<ScrollController>();
        for (int i = 0; i < 6 && item == null; i++)
        {
            GameSession.Drag(360, 300, 360, 600, "UIRoot/Secondary/TechnologyView/Top/Scroll View/TechItemGroup/Item2");
            float last = float.NaN;
            GameSession.Frames(() => { bool still = list.rect.y == last; last = list.rect.y; return still; }, 2);
            item = FindEntry(icon, tip);
        }
        Assert.True(item != null, Scene.Screen());
        return item;
    }

    /// <summary>Taps the academy and its research option.</summary>
    internal static void OpenTechnologyView()
    {
        GameSession.SelectBuilding(AcademyArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Technology"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("TechnologyView")), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job J044: a burning, broken wall (the account ember000001) put out, repaired and rebuilt.</summary>
public class WallRepairTests
{
    private const string View = "UIRoot/Default/CastleDefenceView/Bottom/";
    private const string Buy = "UIRoot/Guide/SpeedUpTipView/Center/Btn_Buy";

    /// <summary>Clicks what a popup shows once it is there.</summary>
    private static void ClickShown(string path)
    {
        Assert.True(GameSession.Frames(() => Scene.Find(path) != null), Scene.Screen());
        GameSession.Click(path);
    }

    private static long Diamonds => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);

    [Fact]
    public void TheBurningBrokenWallIsPutOutRepairedAndRebuilt()
    {
        EventSteps.InCity();
        int exceptions = EngineLoop.Exceptions.Count;
        string fire, durability, broken, recovering, full;
        System.TimeSpan burnLeft, breakLeft;
        long[] paid = new long[5];
        try
        {
            LordSteps.LogInAs("ember000001");
            long start = Diamonds;
            GameSession.SelectBuilding(9104);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
            GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Defence"));
            Assert.True(GameSession.Frames(() => GameSession.Label(View + "Container/Defence/Num") != null), Scene.Screen());
            fire = GameSession.Label(View + "Container/FireMsg");
            burnLeft = System.TimeSpan.Parse(GameSession.Label(View + "Container/Burning/Desc").Split("\r\n")[1]);

            // The fire is put out for 100 diamonds.
            GameSession.Click(View + "Container/Burning/OutFireBtn");
            GameSession.Frames(() => GameSession.Label(View + "Container/FireMsg") == "Repair the wall");
            paid[0] = start - Diamonds;
            // The first repair is free once a second has passed since the state came (the view counts the
            // second the cooldown ends in as still in it); within its 30 s cooldown the next costs 100 diamonds.
            GameSession.Frames(() => DatabaseManager.SysTime > DatabaseManager.BuildingDatabase.castleDefenceData.modifyWall);
            GameSession.Click(View + "Container/AddDefence/RepairBtn");
            ClickShown("UIRoot/TipAndWraning/DialogView/Center/Button0");
            GameSession.Frames(() => GameSession.Label(View + "Container/Defence/Num") == "Durability 700/1000");
            paid[1] = start - Diamonds;
            GameSession.Click(View + "Container/AddDefence/RepairBtn");
            ClickShown(Buy);
            GameSession.Frames(() => GameSession.Label(View + "Container/Defence/Num") == "Durability 800/1000");
            durability = GameSession.Label(View + "Container/Defence/Num");
            paid[2] = start - Diamonds;

            // The troop tab: the broken wall is rebuilt for 100 diamonds; its HP recovers, finished for diamonds.
            GameSession.Click(View + "Btn_Right");
            broken = GameSession.Label(View + "RightContainer/Spr_BG/Lab_AutoAddLab");
            breakLeft = System.TimeSpan.Parse(GameSession.Label(View + "RightContainer/Spr_BG/Lab_AutoAddNum"));
            GameSession.Click(View + "RightContainer/Spr_xiufu");
            ClickShown(Buy);
            GameSession.Frames(() => GameSession.Label(View + "RightContainer/Spr_BG/Lab_AutoAddLab") == "Recovers");
            recovering = GameSession.Label(View + "RightContainer/Spr_BG/Lab_AutoAddLab");
            paid[3] = start - Diamonds;
            GameSession.Click(View + "RightContainer/Spr_jiasu");
            ClickShown("UIRoot/Pupop/ItemAccView/Center/Btn_UseDiamond");
            GameSession.Frames(() => GameSession.Label(View + "RightContainer/Spr_BG/Lab_DefenceIsGood") == "The defence is ready");
            full = GameSession.Label(View + "RightContainer/Lab_HPNum");
            paid[4] = start - Diamonds;
            GameSession.Click("UIRoot/Default/CastleDefenceView/Top/BackBtn");
        }
        finally
        {
            CitySteps.TapGround();
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.Equal("The wall is burning!", fire);
        // The fire and the break end within the half hour and the hour the state gives from the login.
        Assert.InRange(burnLeft.TotalMinutes, 25, 30);
        Assert.InRange(breakLeft.TotalMinutes, 55, 60);
        Assert.Equal("Durability 800/1000", durability);
        Assert.Equal("The defence is down", broken);
        Assert.Equal("Recovers", recovering);
        Assert.Equal("[828282ff]10000/10000[-]", full);
        // 17 diamonds: a diamond a started minute of the 1,000 s (10,000 HP at 10 a second) left.
        Assert.Equal(new long[] { 100, 100, 200, 300, 317 }, paid);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

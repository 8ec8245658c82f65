using UnityEngine;
using Xunit;

/// <summary>
/// The lord's power and experience through city work (J018-J022): the answers whose handlers set them
/// again carry the lord's own values, so the top bar keeps them; a finished upgrade adds its power.
/// </summary>
public class LordValuesTests
{
    private const int Farm = 9105;

    [Fact]
    public void PowerAndExperienceKeepTheirValuesThroughAnUpgrade()
    {
        GameSession.LoggedIn();
        long power, exp, upgraded, upgradedExp, built;
        bool started, finished;
        try
        {
            // Lord Pauper: 3,000 power, 80 experience.
            LordSteps.LogInAs("pauper0001");
            BuildingData farm = DatabaseManager.BuildingDatabase.GetBuilding(Farm);
            power = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle);
            exp = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Exp);
            GameSession.SelectBuilding(Farm);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
            GameSession.Click("UIRoot/Secondary/BuildingView/Menu/Btn1");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingLevelUpView")), Scene.Screen());
            GameSession.Click("UIRoot/Default/BuildingLevelUpView/Bottom/Tween/Btn_LevelUp");
            started = GameSession.Frames(() => farm.State == eBuildingState.Levelup);
            upgraded = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle);
            upgradedExp = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Exp);
            CitySteps.TapGround();
            Assert.True(GameSession.AtHome(), Scene.Screen());
            // Its two minutes are within the free time: the bubble over the farm finishes it, which
            // adds the power the upgrade screen promised (BuildingConfig fightValue 100 less 50).
            Assert.True(GameSession.Frames(() => BuildingTests.Bubble(farm) != null), Scene.Screen());
            GameSession.Click(BuildingTests.Bubble(farm));
            finished = GameSession.Frames(() => farm.State == eBuildingState.Normal && farm.Level == 2);
            built = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle);
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.Equal(3000, power);
        Assert.Equal(80, exp);
        Assert.True(started);
        Assert.Equal(power, upgraded);
        Assert.Equal(exp, upgradedExp);
        Assert.True(finished);
        Assert.Equal(power + 50, built);
        Assert.Equal(power + 50, (int)GameSession.Server.StateOf("pauper0001")["power"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using UnityEngine;
using Xunit;

public class HomeCityTests
{
    [Theory]
    [InlineData(9101, "Castle")]
    [InlineData(9102, "Farm")]
    public void TappingABuildingOpensItsRingMenu(int areaId, string name)
    {
        GameSession.LoggedIn();

        GameSession.SelectBuilding(areaId);

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        string screen = Scene.Screen();
        Assert.Contains("BuildingView/Menu/Lbl_Name \"" + name + "\"", screen);
        Assert.Contains("BuildingView/Menu/Btn0/Label \"Details\"", screen);
        CitySteps.TapGround();
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void TappingEmptyGroundClosesTheRingMenu()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(9101);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        // Past the 0.8 s in which a second selection of the same building keeps the menu.
        GameSession.Frames(() => false, 1);

        GameSession.Tap(new Vector3(1, Screen.height - 1, 0));

        Assert.False(UIManager.Instance.IsShowView("BuildingView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

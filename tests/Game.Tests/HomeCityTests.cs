/*
 * Checks the home city's ring menu: tapping a building opens it with the building's name and a
 * translated Details option, and tapping empty ground closes it. The theory first proves that
 * while the search view's request is waiting, a tap on the building opens no ring. It then closes
 * the search view and selects the building normally.
 */
using UnityEngine;
using Xunit;

public class HomeCityTests
{
    [Theory]
    [InlineData(9101, "Castle")]
    [InlineData(9102, "Farm")]
    [InlineData(9310, "Embassy")]
    public void TappingABuildingOpensItsRingMenu(int areaId, string name)
    {
        GameSession.LoggedIn();
        // While a request waits (the menu's search asks for its searches left), the spinner's mask takes a tap on the building.
        Vector3 point = GameSession.OnScreen(GameSession.Plot(areaId).transform.position);
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_SearchView");
        bool waiting = UIManager.Instance.IsShowView("WaitView");
        GameSession.Tap(point, true);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SearchView")));
        bool ringUnderWait = UIManager.Instance.IsShowView("BuildingView");
        GameSession.Click("UIRoot/Secondary/SearchView/Center/Mask");
        Assert.True(waiting);
        Assert.False(ringUnderWait);

        GameSession.SelectBuilding(areaId);

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        string screen = Scene.Screen();
        Assert.Contains("BuildingView/Menu/Lbl_Name \"" + name + "\"", screen);
        Assert.Contains("BuildingView/Menu/Btn0/Label \"Details\"", screen);
        // Any label still showing a BuildSelect_ key means a menu text was not translated.
        Assert.DoesNotContain("Label \"BuildSelect_", screen);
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

        // A point one pixel in from the screen's top-left corner serves as empty ground.
        GameSession.Tap(new Vector3(1, Screen.height - 1, 0));

        Assert.False(UIManager.Instance.IsShowView("BuildingView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

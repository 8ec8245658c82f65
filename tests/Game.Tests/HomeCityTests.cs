using UnityEngine;
using Xunit;

public class HomeCityTests
{
    [Fact]
    public void SelectingABuildingOpensItsRingMenu()
    {
        GameSession.LoggedIn();

        GameSession.SelectBuilding(9101);

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        string screen = Scene.Screen();
        Assert.Contains("BuildingView/Menu/Lbl_Name \"Castle\"", screen);
        Assert.Contains("BuildingView/Menu/Btn0/Label \"Details\"", screen);
        Assert.Contains("BuildingView/Menu/Btn1/Label \"Upgrade\"", screen);
        BackHome();
    }

    [Fact]
    public void TappingEmptyGroundClosesTheRingMenu()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(9101);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")));
        // Past the 0.8 s in which a second selection of the same building keeps the menu.
        GameSession.Frames(() => false, 1);

        Tap(new Vector3(1, Screen.height - 1, 0));

        Assert.False(UIManager.Instance.IsShowView("BuildingView"));
        BackHome();
    }

    /// <summary>A finger tap on the city: pressed and released at one screen point (HomeSceneLogic's mouse events).</summary>
    private static void Tap(Vector3 screenPoint)
    {
        Input.mousePosition = screenPoint;
        Input.SetMouseButton(0, true);
        EngineLoop.Tick(0.02f);
        Input.SetMouseButton(0, false);
        EngineLoop.Tick(0.02f);
    }


    private static void BackHome()
    {
        GameSession.BackHome("BuildingView", "ConstructionView", "BuildingConstructionSecView",
            "BuildingLevelUpView", "BuildingDetailsView", "BuildingInfoView", "ItemAccView",
            "ItemIncreaseView", "DialogView", "ResourceTitleView");
    }
}

using UnityEngine;
using Xunit;

/// <summary>
/// The typed steps by which the home city's job tests leave a screen, as a player does: a tap on
/// empty ground for the ring menu, the resource title's back button, the wait for a tip to fade.
/// </summary>
internal static class CitySteps
{
    internal const string TitleBackButton = "UIRoot/Secondary/ResourceTitleView/Top/Back_Button";

    /// <summary>
    /// A tap on empty ground (the screen's top left corner), past the 0.8 s in which a second tap keeps
    /// the ring menu (a second of frames, not of the wall clock, so that the client's clock keeps near the server's):
    /// an open ring menu closes.
    /// </summary>
    internal static void TapGround()
    {
        for (int i = 0; i < 50; i++) EngineLoop.Tick(0.02f);
        GameSession.Tap(new Vector3(1, Screen.height - 1, 0));
        GameSession.Frames(() => !UIManager.Instance.IsShowView("BuildingView"), 2);
    }

    /// <summary>The back button of the resource title over a building's screen (details, upgrade, construction).</summary>
    internal static void TitleBack()
    {
        GameSession.Click(TitleBackButton);
    }

    /// <summary>Frames until the tips and alerts shown have faded by themselves (by the game's clock), as a player waits for them to go.</summary>
    internal static void TipsFade()
    {
        Assert.True(EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("TipView") && !UIManager.Instance.IsShowView("AlertView"), 10), Scene.Screen());
    }
}

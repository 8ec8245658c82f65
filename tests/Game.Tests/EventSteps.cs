using Xunit;

/// <summary>The start of the event tests: logged in and in the home city, back from the world map by its button if there.</summary>
internal static class EventSteps
{
    internal static void InCity()
    {
        GameSession.LoggedIn();
        if (GameMain.instance.fsm.State == 3)
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_Map");
        }
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
    }
}

using System;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The start of the event tests: logged in and in the home city, back from the world map by its button if
/// there; an event opened from the events ship; a wait by the game's clock.
/// </summary>
internal static class EventSteps
{
    internal static void InCity()
    {
        GameSession.LoggedIn();
        WorldMapTests.LeaveMap();
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
    }

    /// <summary>
    /// From the city to an event: the events ship (the first plot) lists the running events; the row,
    /// which shows the event's name, opens it.
    /// </summary>
    internal static void OpenEvent(int row, string name)
    {
        const string List = "UIRoot/Default/ActivityListView/Top/Scroll View/Grid/ActivityListItem(Clone)";
        InCity();
        GameSession.SelectBuilding(1);
        Assert.True(GameSession.Frames(() => Scene.Find(List + "#" + row) != null));
        Assert.Equal(name, GameSession.Label(List + "#" + row + "/Spr_Top/Spr_title/Lab_Name"));
        GameSession.Click(List + "#" + row);
    }

    /// <summary>
    /// Frames until the condition holds or the game's own clock has run the given seconds: a wait for
    /// what may not come that leaves the client's frame-time clock no further ahead of the server's.
    /// </summary>
    internal static bool GameSeconds(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
        {
            if (done()) return true;
            EngineLoop.Tick(0.02f);
            Thread.Sleep(2);
        }
        return done();
    }
}

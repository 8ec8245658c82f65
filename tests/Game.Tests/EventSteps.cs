using System;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The start of the event tests: logged in and in the home city, back from the world map by its button if there.</summary>
internal static class EventSteps
{
    internal static void InCity()
    {
        GameSession.LoggedIn();
        WorldMapTests.LeaveMap();
        Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 2 && UIManager.Instance.IsShowView("MainUIView")));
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

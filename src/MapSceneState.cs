using System;

/// <summary>
/// The world-map state of the game's state machine. ChangeSenceFinish is to be called once the
/// map scene has finished loading; callers add to it before switching the state and clear it
/// afterwards.
/// </summary>
public class MapSceneState
{
    public static Action ChangeSenceFinish;
}

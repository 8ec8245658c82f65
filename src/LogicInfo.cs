using UnityEngine;

/// <summary>
/// Facts about the platform the game runs on.
/// </summary>
public static class LogicInfo
{
    /// <summary>
    /// True anywhere but on a phone (mouse instead of touch).
    /// </summary>
    public static bool IsPC
    {
        get
        {
            return Application.platform != RuntimePlatform.Android
                && Application.platform != RuntimePlatform.IPhonePlayer;
        }
    }
}

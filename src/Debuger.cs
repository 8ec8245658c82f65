using UnityEngine;

/// <summary>
/// The game's log. Log and LogFormat write only while the build is not a release build; errors
/// are always written.
/// </summary>
public class Debuger
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
        {
            Debug.Log(message);
        }
    }

    public static void LogFormat(string format, params object[] args)
    {
        if (EnableLog)
        {
            Debug.Log(string.Format(format, args));
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}

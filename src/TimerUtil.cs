using System;

/// <summary>
/// Turns second counts into the time texts the views show.
/// </summary>
public class TimerUtil
{
    /// <summary>
    /// "HH:MM:SS"; hours go past 24 (90000 gives "25:00:00"). Negative counts show as zero.
    /// </summary>
    public static string SecondsToFormatTime(double seconds)
    {
        long total = seconds > 0 ? (long)seconds : 0;
        long hours = total / 3600;
        long minutes = total % 3600 / 60;
        long secs = total % 60;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, secs);
    }

    /// <summary>
    /// "Nd HH:MM:SS" when a day or more is left, else "HH:MM:SS".
    /// </summary>
    public static string SecondsToFormatDayTime(double seconds)
    {
        long total = seconds > 0 ? (long)seconds : 0;
        long days = total / 86400;
        if (days > 0)
        {
            return days + "d " + SecondsToFormatTime(total % 86400);
        }
        return SecondsToFormatTime(total);
    }

    public static string SecondsToDayAndTimerFormat(double seconds)
    {
        return SecondsToFormatDayTime(seconds);
    }

    /// <summary>
    /// A duration in its two largest units of days, hours and minutes: "2d 3h", "3h 5m", "5m".
    /// </summary>
    public static string GetDurationTimeOnDHM(double seconds)
    {
        long total = seconds > 0 ? (long)seconds : 0;
        long days = total / 86400;
        long hours = total % 86400 / 3600;
        long minutes = total % 3600 / 60;
        if (days > 0)
        {
            return days + "d " + hours + "h";
        }
        if (hours > 0)
        {
            return hours + "h " + minutes + "m";
        }
        return minutes + "m";
    }

    /// <summary>
    /// A unix time in seconds as local "yyyy-MM-dd HH:mm".
    /// </summary>
    public static string SecondsToNowTime(double unixSeconds)
    {
        DateTime time = DateTimeOffset.FromUnixTimeSeconds((long)unixSeconds).LocalDateTime;
        return time.ToString("yyyy-MM-dd HH:mm");
    }

    public static float SecondToHour(int seconds)
    {
        return seconds / 3600f;
    }
}

using System;
using System.Collections.Generic;

/// <summary>
/// Number texts, diamond prices of speed-ups and map distances.
/// </summary>
public class MathUtil
{
    /// <summary>
    /// Diamonds for one minute of time left; a started minute counts whole.
    /// </summary>
    public const int DiamondPerMinute = 1;

    /// <summary>
    /// Resource units that one diamond buys when a missing resource is paid with diamonds.
    /// </summary>
    public const int ResourcePerDiamond = 100;

    /// <summary>
    /// A count with thousands separators: 1234567 gives "1,234,567".
    /// </summary>
    public static string SetDiamondNum(double num)
    {
        return ((long)num).ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A resource count shortened with K and M: 999 gives "999", 12500 "12.5K", 3400000 "3.4M".
    /// </summary>
    public static string ResourceCountConversion(double num)
    {
        double abs = Math.Abs(num);
        if (abs >= 1000000)
        {
            return Trim(num / 1000000) + "M";
        }
        if (abs >= 1000)
        {
            return Trim(num / 1000) + "K";
        }
        return ((long)num).ToString();
    }

    private static string Trim(double value)
    {
        // One decimal, cut rather than rounded, so 1.99K never shows as 2K.
        double cut = Math.Floor(value * 10) / 10;
        return cut.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True when the player holds at least cost diamonds; otherwise the lack-of-diamonds tip opens.
    /// </summary>
    public static bool CheckUpDiamond(long cost)
    {
        long have = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        if (have >= cost)
        {
            return true;
        }
        UIManager.Instance.ShowView("LackDiamondTipView");
        return false;
    }

    /// <summary>
    /// The diamond price to finish a timer now: one per started minute left.
    /// </summary>
    public static int QuickTimeToDiamond(double allTime, double remainTime)
    {
        if (remainTime <= 0)
        {
            return 0;
        }
        return (int)Math.Ceiling(remainTime / 60) * DiamondPerMinute;
    }

    /// <summary>
    /// The price to finish at once: the time as in QuickTimeToDiamond plus the resources still
    /// needed, ResourcePerDiamond units a diamond.
    /// </summary>
    public static int ImmediatelyComplete(double time, Dictionary<eProperty, int> resources)
    {
        int diamond = QuickTimeToDiamond(time, time);
        if (resources != null)
        {
            foreach (int need in resources.Values)
            {
                if (need > 0)
                {
                    diamond += (int)Math.Ceiling(need / (double)ResourcePerDiamond);
                }
            }
        }
        return diamond;
    }

    /// <summary>
    /// Grid steps between two map tiles (hex distance).
    /// </summary>
    public static int GetMapDistance(int x1, int y1, int x2, int y2)
    {
        return HexUtils.Distance(x1, y1, x2, y2);
    }

    /// <summary>
    /// March seconds between two tiles: speed is tiles an hour.
    /// </summary>
    public static int BattleTime(int x1, int y1, int x2, int y2, float speed)
    {
        if (speed <= 0)
        {
            speed = 1;
        }
        return (int)Math.Ceiling(GetMapDistance(x1, y1, x2, y2) * 3600f / speed);
    }

    public static string DateTimeToTimeString(DateTime time)
    {
        return time.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// A duration in its largest whole unit: 300 gives "5M", 3600 "1H", 86400 "1D".
    /// </summary>
    public static string ResourceTimeConversion(int seconds)
    {
        if (seconds >= 86400 && seconds % 86400 == 0)
        {
            return (seconds / 86400) + "D";
        }
        if (seconds >= 3600 && seconds % 3600 == 0)
        {
            return (seconds / 3600) + "H";
        }
        if (seconds >= 60)
        {
            return (seconds / 60) + "M";
        }
        return seconds + "S";
    }
}

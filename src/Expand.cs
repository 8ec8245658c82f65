using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Small helpers on transforms, grids and texts.
/// </summary>
public static class Expand
{
    public static void SetLocalPositionX(this Transform transform, float x)
    {
        Vector3 pos = transform.localPosition;
        pos.x = x;
        transform.localPosition = pos;
    }

    public static void SetLocalPositionY(this Transform transform, float y)
    {
        Vector3 pos = transform.localPosition;
        pos.y = y;
        transform.localPosition = pos;
    }

    /// <summary>
    /// The number in text, or 0 when it is not one.
    /// </summary>
    public static int ToInt(this string text)
    {
        int value;
        int.TryParse(text, out value);
        return value;
    }

    /// <summary>
    /// The UTF-8 text in data, or empty when data is null.
    /// </summary>
    public static string BytesToString(this byte[] data)
    {
        return GameUtils.BytesToString(data);
    }

    public static bool HasChinese(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "[\u4e00-\u9fa5]");
    }

    /// <summary>
    /// Only English letters, digits and spaces.
    /// </summary>
    public static bool IsLegalEn(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[A-Za-z0-9 ]+$");
    }

    /// <summary>
    /// Only letters of any script, digits and spaces.
    /// </summary>
    public static bool IsLegal(this string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[\p{L}\p{N} ]+$");
    }

    /// <summary>
    /// Destroys every child of the grid at once, so a refill starts from an empty grid.
    /// </summary>
    public static void DestroyAllItemImmediately(Component grid)
    {
        Transform parent = grid.transform;
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Object.DestroyImmediate(parent.GetChild(i).gameObject);
        }
    }
}

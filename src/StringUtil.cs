using System.Text.RegularExpressions;

/// <summary>
/// Text checks and clean-up used by the table reader and the login screen.
/// </summary>
public static class StringUtil
{
    /// <summary>
    /// Drops carriage returns and line feeds; spaces stay.
    /// </summary>
    public static string ReqularTerminator(string text)
    {
        if (text == null)
        {
            return null;
        }
        return text.Replace("\n", "").Replace("\r", "");
    }

    /// <summary>
    /// An account name (or password): 4 to 20 English letters or digits.
    /// </summary>
    public static bool RegularPasswordMate(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[A-Za-z0-9]{4,20}$");
    }
}

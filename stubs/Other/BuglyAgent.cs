// Stand-in for BuglyAgent (Tencent Bugly crash-report plug-in, not in the repository). Crash
// reporting is an outside service: the calls do nothing but keep the values they were given.
public static class BuglyAgent
{
    public static string UserId { get; private set; }

    public static void SetUserId(string userId)
    {
        UserId = userId;
    }
}

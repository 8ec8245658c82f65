/// <summary>
/// Names the main screen's views and atlases are opened by.
/// </summary>
public static class MainUIController
{
    public const string NCommon = "NCommon";
    public const string NCommonGrey = "NCommonGrey";
    public const string BattleView = "BattleView";
    public const string SearchView = "SearchView";
    public const string SendReinforcementView = "SendReinforcementView";
    public const string ServerChangeView = "ServerChangeView";
}

using Xunit;

/// <summary>
/// The alliance steps several tests start from, done through the game's own screens: open the
/// manage screen, found an alliance, leave it, or make sure the player leads "Iron Wolves".
/// </summary>
internal static class AllianceSteps
{
    private const string Main = "UIRoot/Default/MainUIView";
    private const string Join = "UIRoot/Default/JoinAllianceView";
    private const string Create = "UIRoot/Pupop/CreateAllianceView/Top/Frame";
    private const string Home = "UIRoot/Default/AllianceView";
    private const string Manage = "UIRoot/Default/AllianceManageView";

    internal static void OpenManage()
    {
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => Scene.Find(Home + "/Bottom/Btns/Btn_Manage") != null));
        GameSession.Click(Home + "/Bottom/Btns/Btn_Manage");
        Assert.True(UIManager.Instance.IsShowView("AllianceManageView"));
    }

    internal static void EnsureAlliance()
    {
        if (DatabaseManager.PlayerDatabase.Player.allianceName != "Iron Wolves")
        {
            Leave();
            Found("Iron Wolves", "IWF");
            BackToCity();
        }
    }

    /// <summary>Founds an alliance from the alliance button, as the player does.</summary>
    internal static void Found(string name, string shortName)
    {
        GameSession.Click(Main + "/Bottom/Btn_League");
        Assert.True(UIManager.Instance.IsShowView("JoinAllianceView"));
        GameSession.Click(Join + "/Bottom/Btn_Create");
        GameSession.Type(Create + "/Input_Name", name);
        GameSession.Type(Create + "/Input_Short", shortName);
        GameSession.Click(Create + "/Btn_Create");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceView")
            && DatabaseManager.AllianceDatabase.MyAllianceData != null
            && Scene.Screen().Contains(Home + "/Top/Info/Name \"(" + shortName + ")" + name + "\"")));
    }

    /// <summary>Leaves the alliance, if any, through AllianceView → manage → quit → OK.</summary>
    internal static void Leave()
    {
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            return;
        }
        UIManager.Instance.ShowView("MainUIView");
        OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Quit");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)));
        BackToCity();
    }

    private static void BackToCity()
    {
        GameSession.BackHome("AllianceView", "AllianceManageView", "JoinAllianceView", "CreateAllianceView",
            "DialogView", "AlertView");
    }
}

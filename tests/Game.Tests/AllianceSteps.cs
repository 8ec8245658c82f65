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

    /// <summary>The open screens closed by their own buttons (on the map or in the city), then the alliance button and its Manage.</summary>
    internal static void OpenManage()
    {
        WayHome.CloseScreens();
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView")), Scene.Screen());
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
            WayHome.CloseScreens();
        }
    }

    /// <summary>The player leaves his alliance and joins Silver Hawks from the alliance finder (its search), back in the city.</summary>
    internal static void JoinSilverHawks()
    {
        GameSession.LoggedIn();
        Leave();
        GameSession.Click(Main + "/Bottom/Btn_League");
        GameSession.Type(Join + "/Top/Search/Input", "hawk");
        GameSession.Click(Join + "/Top/Search/Btn_Search");
        Assert.True(GameSession.Frames(() => Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Btn_Join") != null));
        Tap(Row(Join + "/Center/ScrollView", "NameLab", "Silver Hawks", "Btn_Join"));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.allianceId == "A20001"));
        WayHome.Go();
        Assert.True(GameSession.AtHome(), Scene.Screen());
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
        OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Quit");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)));
        WayHome.CloseScreens();
    }

    /// <summary>
    /// Agrees to the named lord's application: manage → applications → his row's Agree (past the list's
    /// window: dragged into view first); he is then a member of the alliance.
    /// </summary>
    internal static void AcceptApplicant(string lord, bool pastTheWindow = false)
    {
        OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Apply");
        const string list = "UIRoot/Secondary/AllianceApplyView/Top/ScrollView";
        if (pastTheWindow)
        {
            // His row is not built till a drag on the list brings it into view.
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains(list + "/AllianceNewsScrollItem/Panel/NewsLabel")));
            Assert.Null(Row(list, "Panel/NewsLabel", lord, "Panel/Btn_Agree"));
            GameSession.Drag(360, 300, 360, 900, list);
        }
        Assert.True(GameSession.Frames(() => Row(list, "Panel/NewsLabel", lord, "Panel/Btn_Agree") != null), Scene.Screen());
        Tap(Row(list, "Panel/NewsLabel", lord, "Panel/Btn_Agree"));
        Assert.True(GameSession.Frames(() => IsMember(lord)));
        GameSession.Click("UIRoot/Secondary/AllianceApplyView/Top/Btn_Back");
        WayHome.CloseScreens();
    }

    /// <summary>The named lord is a member: his application is agreed to if he isn't one yet.</summary>
    internal static void EnsureMember(string lord)
    {
        if (!IsMember(lord))
        {
            AcceptApplicant(lord);
        }
    }

    /// <summary>Removes the named member: alliance → members → his row → Remove → OK.</summary>
    internal static void Kick(string member)
    {
        WayHome.CloseScreens();
        GameSession.Click(Main + "/Bottom/Btn_League");
        GameSession.Click(Home + "/Bottom/Btns/Btn_Mail");
        Tap(Row(Members, "Lab_Name", member, ""));
        GameSession.Click("UIRoot/Secondary/AllianceMemberView/Center/OperateBtns/Btn_Kick");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => !IsMember(member)));
        WayHome.CloseScreens();
    }

    internal const string Members = "UIRoot/Secondary/AllianceMemberView/Top/ScrollView/Table";

    internal static bool IsMember(string name)
    {
        Dragon.GetAllianceResponse mine = DatabaseManager.AllianceDatabase.MyAllianceData;
        return mine != null && mine.info.member_info.Exists(m => GameUtils.BytesToString(m.name) == name);
    }

    /// <summary>
    /// The child at button of the active row under list (at any depth) whose label at labelPath shows
    /// text, or null: rows share one name, so the finger picks the row by what it shows.
    /// </summary>
    internal static UnityEngine.GameObject Row(string list, string labelPath, string text, string button)
    {
        foreach (UILabel label in Scene.Find(list).GetComponentsInChildren<UILabel>(false))
        {
            UnityEngine.Transform row = label.transform;
            for (int depth = labelPath.Split('/').Length; depth > 0; depth--) row = row.parent;
            if (label.text == text && row.Find(labelPath) == label.transform)
            {
                UnityEngine.Transform hit = button.Length == 0 ? row : row.Find(button);
                if (hit != null && hit.gameObject.activeInHierarchy)
                {
                    return hit.gameObject;
                }
            }
        }
        return null;
    }

    internal static void Tap(UnityEngine.GameObject button)
    {
        Assert.NotNull(button);
        GameSession.ClickObject(button);
        UnityEngine.EngineLoop.Tick(0.02f);
    }
}

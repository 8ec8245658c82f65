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
        BackToCity();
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
        OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Quit");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)));
        BackToCity();
    }

    /// <summary>
    /// Agrees to the named lord's application: manage → applications → his row's Agree; he is then
    /// a member of the alliance.
    /// </summary>
    internal static void AcceptApplicant(string lord)
    {
        OpenManage();
        GameSession.Click(Manage + "/Grid/Btn_Apply");
        const string list = "UIRoot/Secondary/AllianceApplyView/Top/ScrollView";
        Assert.True(GameSession.Frames(() => Row(list, "Panel/NewsLabel", lord, "Panel/Btn_Agree") != null));
        Tap(Row(list, "Panel/NewsLabel", lord, "Panel/Btn_Agree"));
        Assert.True(GameSession.Frames(() => IsMember(lord)));
        GameSession.Click("UIRoot/Secondary/AllianceApplyView/Top/Btn_Back");
        BackToCity();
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
        BackToCity();
        GameSession.Click(Main + "/Bottom/Btn_League");
        GameSession.Click(Home + "/Bottom/Btns/Btn_Mail");
        Tap(Row(Members, "Lab_Name", member, ""));
        GameSession.Click("UIRoot/Secondary/AllianceMemberView/Center/OperateBtns/Btn_Kick");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => !IsMember(member)));
        BackToCity();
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

    /// <summary>
    /// The close and Back buttons of the screens the alliance jobs open, by the layers' order from the top:
    /// a dialog is cancelled, a popup closed, a screen left to the one it was opened from.
    /// </summary>
    private static readonly string[] Backs =
    {
        "TipAndWraning/DialogView/Center/Button1", "Guide/SpeedUpTipView/Center/Btn_Back",
        "Pupop/UIBuyGoodsView/Top/Btn_Back", "Pupop/CreateAllianceView/Center/Mask", "Pupop/ModifyLanguageView/Center/Btn_Close",
        "Pupop/ModifyDeclarationView/Center/Btn_Close", "Pupop/InfoAlliInviteView/Center/Btn_Close", "Pupop/AllianceWealView/Top/Btn_Back",
        "Secondary/AllianceModifyFlagView/Center/Panel/Mask", "Secondary/AllianceTechnologyView/Center/TechDetail/BackGround/Btn_Back",
        "Secondary/AllianceTechnologyView/Top/BtnBack", "Secondary/AllianceApplyView/Top/Btn_Back", "Secondary/AllianceMemberView/Top/Btn_Back",
        "Secondary/AllianceDynamicsView/Top/Btn_Back", "Secondary/AllianceInviteView/Top/TitleInfo/Btn_Back",
        "Secondary/AllianceDonateView/Top/Btn_Back", "Secondary/AllianceHelpView/Top/TitleInfo/Btn_Back",
        "Secondary/AllianceMailInfoView/Top/Btn_Back", "Default/ResourceTransportView/Top/Btn_Back", "Default/AllianceListView/Top/Btn_Back",
        "Default/AllianceGiftView/Top/TitleInfo/Btn_Back", "Default/AllianceShopView/Top/Btn_Back", "Default/AllianceManageView/Top/Btn_Back",
        "Default/OtherAllianceView/Top/Btn_Back", "Default/JoinAllianceView/Top/Btn_Back", "Default/AllianceMailView/Top/Btn_Back",
        "Default/ChatView/Top/Btn_Back", "Default/InformationView/Top/Btn_Back", "Default/AllianceView/Top/TitleInfo/Btn_Back",
    };

    /// <summary>
    /// Back as a player goes: the topmost open screen's own close or Back button, again, until none of
    /// them is open (in the city, the main screen then shows; a job's test asserts it with AtHome).
    /// </summary>
    internal static void BackToCity()
    {
        for (int step = 0; step < 20; step++)
        {
            string back = System.Array.Find(Backs, b => Scene.Find("UIRoot/" + b) != null);
            if (back == null)
            {
                break;
            }
            GameSession.Click("UIRoot/" + back);
            GameSession.Frames(() => Scene.Find("UIRoot/" + back) == null, 1);
        }
    }
}

using Xunit;

/// <summary>
/// The way back to the city a finger takes from the alliance, map and chat screens: each open screen's own
/// Back, close or mask button (the top one first), then on the world map the map button.
/// </summary>
internal static class WayHome
{
    /// <summary>The screens and the button that closes each, the ones on top first.</summary>
    private static readonly string[][] Closers =
    {
        new[] { "DialogView", "UIRoot/TipAndWraning/DialogView/Center/Button1" },
        new[] { "BattleRecallView", "UIRoot/Pupop/BattleRecallView/Center/Mask" },
        new[] { "AllianceResourceCheckView", "UIRoot/Pupop/AllianceResourceCheckView/Center/Mask" },
        new[] { "AllianceBuildExplainView", "UIRoot/Pupop/AllianceBuildExplainView/Center/Btn_Back" },
        new[] { "ChatExtMsgView", "UIRoot/Pupop/ChatExtMsgView/Center/Mask" },
        new[] { "AllianceBuildLevelUpView", "UIRoot/Secondary/AllianceBuildLevelUpView/Center/Btn_Back" },
        new[] { "BattleView", "UIRoot/Default/BattleView/Top/BackBtn" },
        new[] { "SendReinforcementView", "UIRoot/Pupop/SendReinforcementView/Center/Btn_Back" },
        new[] { "EmbassyView", "UIRoot/Default/EmbassyView/Top/Btn_Back" },
        new[] { "ReinforceInfoView", "UIRoot/Secondary/ReinforceInfoView/Top/Btn_Back" },
        new[] { "WarehouseOperateView", "UIRoot/Secondary/ResourceTitleView/Top/Back_Button" },
        new[] { "AllianceWarehouseView", "UIRoot/Default/AllianceWarehouseView/Top/Btn_Back" },
        new[] { "AllianceBuildDestailView", "UIRoot/Default/AllianceBuildDestailView/Top/Btn_Back" },
        new[] { "AllianceResourceView", "UIRoot/Default/AllianceResourceView/Top/Btn_Back" },
        new[] { "AllianceCofCDetailsView", "UIRoot/Default/AllianceCofCDetailsView/Top/Btn_Back" },
        new[] { "AllianceConstructView", "UIRoot/Secondary/AllianceConstructView/Top/Btn_Back" },
        new[] { "WarehouseInterestView", "UIRoot/Pupop/WarehouseInterestView/Center/Btn_Back" },
        new[] { "ResourceTransportView", "UIRoot/Default/ResourceTransportView/Top/Btn_Back" },
        new[] { "AllianceListView", "UIRoot/Default/AllianceListView/Top/Btn_Back" },
        new[] { "BattleQueueView", "UIRoot/Default/BattleQueueView/Top/Btn_Back" },
        new[] { "MilitaryInfoView", "UIRoot/Default/MilitaryInfoView/Top/Btn_Back" },
        new[] { "InformationView", "UIRoot/Default/InformationView/Top/Btn_Back" },
        new[] { "ChatView", "UIRoot/Default/ChatView/Top/Btn_Back" },
        new[] { "AllianceMemberView", "UIRoot/Secondary/AllianceMemberView/Top/Btn_Back" },
        new[] { "AllianceManageView", "UIRoot/Default/AllianceManageView/Top/Btn_Back" },
        new[] { "AllianceView", "UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back" },
        new[] { "JoinAllianceView", "UIRoot/Default/JoinAllianceView/Top/Btn_Back" },
    };

    /// <summary>
    /// Closes the open screens by their own buttons and leaves the world map by the map button; the main
    /// screen of the city is then shown (the caller asserts it with GameSession.AtHome).
    /// </summary>
    internal static void Go()
    {
        CloseScreens();
        WorldMapTests.LeaveMap();
    }

    /// <summary>Closes the open screens by their own buttons, down to the main screen (of the city or the map).</summary>
    internal static void CloseScreens()
    {
        for (int round = 0; round < 4; round++)
        {
            foreach (string[] closer in Closers)
            {
                if (UIManager.Instance.IsShowView(closer[0]) && Scene.Find(closer[1]) != null)
                {
                    GameSession.Click(closer[1]);
                    GameSession.Frames(() => !UIManager.Instance.IsShowView(closer[0]), 0.3);
                }
            }
        }
    }

    /// <summary>Clicks a screen's own button and checks the screen has gone.</summary>
    internal static void Close(string view, string button)
    {
        GameSession.Click(button);
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView(view), 5), Scene.Screen());
    }
}

using UnityEngine;
using Xunit;

/// <summary>
/// The way back to the city a finger takes: each open screen's own Back, close or mask button (the top
/// one first), then on the world map a tap on open ground for a tile's menu and the map button.
/// </summary>
internal static class WayHome
{
    /// <summary>
    /// The close and Back buttons of the screens the jobs open, by the layers' order from the top:
    /// a dialog is cancelled, a popup closed, a screen left to the one it was opened from.
    /// </summary>
    private static readonly string[] Backs =
    {
        "TipAndWraning/DialogView/Center/Button1", "Guide/SpeedUpTipView/Center/Btn_Back",
        "Pupop/WarinfoProcessView/Center/Frame/BG", "Pupop/BattleAccView/Center/Mask", "Pupop/BattleRecallView/Center/Mask",
        "Pupop/MapMonsterView/Center/Mask", "Pupop/ProtectTowerView/Center/Btn_Close", "Pupop/BuyLackPropertyView/Center/Btn_Close",
        "Pupop/AllianceResourceCheckView/Center/Mask", "Pupop/AllianceBuildExplainView/Center/Btn_Back", "Pupop/ChatExtMsgView/Center/Mask",
        "Pupop/UIBuyGoodsView/Top/Btn_Back", "Pupop/CreateAllianceView/Center/Mask", "Pupop/ModifyLanguageView/Center/Btn_Close",
        "Pupop/ModifyDeclarationView/Center/Btn_Close", "Pupop/InfoAlliInviteView/Center/Btn_Close", "Pupop/AllianceWealView/Top/Btn_Back",
        "Pupop/SendReinforcementView/Center/Btn_Back", "Pupop/WarehouseInterestView/Center/Btn_Back",
        "Secondary/UIBuyWeaponView/Center/Btn_Back", "Secondary/AllianceBuildLevelUpView/Center/Btn_Back",
        "Secondary/AllianceModifyFlagView/Center/Panel/Mask", "Secondary/AllianceTechnologyView/Center/TechDetail/BackGround/Btn_Back",
        "Secondary/AllianceTechnologyView/Top/BtnBack", "Secondary/AllianceApplyView/Top/Btn_Back", "Secondary/AllianceMemberView/Top/Btn_Back",
        "Secondary/AllianceDynamicsView/Top/Btn_Back", "Secondary/AllianceInviteView/Top/TitleInfo/Btn_Back",
        "Secondary/AllianceDonateView/Top/Btn_Back", "Secondary/AllianceHelpView/Top/TitleInfo/Btn_Back",
        "Secondary/AllianceMailInfoView/Top/Btn_Back", "Secondary/ReinforceInfoView/Top/Btn_Back", "Secondary/ResourceTitleView/Top/Back_Button",
        "Secondary/AllianceConstructView/Top/Btn_Back",
        "Default/BattleView/Top/BackBtn", "Default/ReconInfoDetailView/Top/Btn_Back", "Default/InvestigationView/Top/Btn_Back",
        "Default/WarInfoDetailView/Top/Btn_Back", "Default/WarInfoListView/Top/Btn_Back", "Default/HospitalInfoView/Top/Btn_Back",
        "Default/WarInfoView/Top/Btn_Back", "Default/BlacksmithView/Top/Btn_Back", "Default/EmbassyView/Top/Btn_Back",
        "Default/AllianceWarehouseView/Top/Btn_Back", "Default/AllianceBuildDestailView/Top/Btn_Back", "Default/AllianceResourceView/Top/Btn_Back",
        "Default/AllianceCofCDetailsView/Top/Btn_Back", "Default/ResourceTransportView/Top/Btn_Back", "Default/AllianceListView/Top/Btn_Back",
        "Default/AllianceGiftView/Top/TitleInfo/Btn_Back", "Default/AllianceShopView/Top/Btn_Back", "Default/AllianceManageView/Top/Btn_Back",
        "Default/OtherAllianceView/Top/Btn_Back", "Default/JoinAllianceView/Top/Btn_Back", "Default/AllianceMailView/Top/Btn_Back",
        "Default/MilitaryInfoView/Top/Btn_Back", "Default/BattleQueueView/Top/Btn_Back", "Default/ChatView/Top/Btn_Back",
        "Default/InformationView/Top/Btn_Back", "Default/AllianceView/Top/TitleInfo/Btn_Back",
    };

    /// <summary>
    /// Closes the open screens by their own buttons, leaves a tile's menu by a tap on open ground and the
    /// world map by the map button; the main screen of the city is then shown (the caller asserts it with GameSession.AtHome).
    /// </summary>
    internal static void Go()
    {
        CloseScreens();
        if (UIManager.Instance.IsShowView("MapOperateView")) GameSession.Tap(new Vector3(660, 200, 0));
        WorldMapTests.LeaveMap();
    }

    /// <summary>
    /// Back as a player goes, once an alert has faded: the topmost open screen's own close or Back button,
    /// again, until none of them is open (down to the main screen of the city or the map).
    /// </summary>
    internal static void CloseScreens()
    {
        EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("AlertView"), 5);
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

    /// <summary>Clicks a screen's own button and checks the screen has gone.</summary>
    internal static void Close(string view, string button)
    {
        GameSession.Click(button);
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView(view), 5), Scene.Screen());
    }
}

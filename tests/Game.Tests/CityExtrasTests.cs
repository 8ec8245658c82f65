using Dragon;
using UnityEngine;
using Xunit;

/// <summary>
/// The city's extras: the dark door beside the city (J125), the invite chests' contents and the friends invited (J128).
/// </summary>
public class CityExtrasTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Spy = "UIRoot/Pupop/SpyPVEView/Center/";
    private const string Battle = "UIRoot/Default/BattleView/";

    private static void TapDarkDoor()
    {
        GameSession.Tap(GameSession.OnScreen(Object.FindObjectOfType<BlackDoor>().transform.position));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
    }

    /// <summary>
    /// J125: the dark door stands open at the player's gate (8721); Scout shows the gate, its diamonds
    /// and its soldiers; Attack with no soldiers is refused, with 100 warriors the gate is beaten (8722):
    /// the battle report shows the diamonds paid and the door moves on to the next gate.
    /// </summary>
    [Fact]
    public void TheDarkDoorsGateIsScoutedThenBeaten()
    {
        EventSteps.InCity();
        TapDarkDoor();
        GameSession.Click(Menu + "Btn_Investigation");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("SpyPVEView")));
        Assert.Equal("Gate of Shadows", GameSession.Label(Spy + "LabGateName"));
        Assert.Equal("100", GameSession.Label(Spy + "DiamondNum"));
        Assert.Equal("150", Scene.Find(Spy + "WallSoldierScroll/Grid").transform.GetChild(0).Find("Lab_Num").GetComponent<UILabel>().text);
        Assert.Equal(2, Scene.Find(Spy + "DefenceSoldierScroll/Grid").transform.childCount);
        GameSession.Click("UIRoot/Pupop/SpyPVEView/Mask");
        Assert.False(UIManager.Instance.IsShowView("SpyPVEView"));

        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        TapDarkDoor();
        GameSession.Click(Menu + "Btn_Attack");
        Assert.True(UIManager.Instance.IsShowView("BattleView"));
        GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "0");
        GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
        GameSession.Click(Battle + "Bottom/BattleBtn");
        Assert.True(UIManager.Instance.IsShowView("BattleView"));
        GameSession.Type(Battle + "Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
        GameSession.Click(Battle + "Bottom/BattleBtn");

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("PVEBattleReport")));
        Assert.Equal(diamonds + 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Contains("\"Victory! The gate is beaten.\"", Scene.Screen());
        GameSession.Click("UIRoot/Pupop/PVEBattleReport/Center/Btn_OK");
        Assert.Equal(5, DatabaseManager.PVEDataBase.GetCurrGate().id);
        Assert.Equal(1, (int)GameSession.Server.State["darkdoor"]["list"][3]["status"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private const string Invite = "UIRoot/Default/FBInviteView/";
    private const string Chest = "UIRoot/Pupop/FBInviteDestailsView/Center/";

    /// <summary>
    /// J128: on the sign-in ship's invite screen a chest not yet reached (the second of the friends
    /// row, at 5 friends) shows what it holds (InvitationConfig 2); the record button lists the
    /// friends invited (8402) and its back goes to the chests again (8401).
    /// </summary>
    [Fact]
    public void AnInviteChestNotReachedShowsWhatItHoldsAndTheRecordGoesBackToTheChests()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(3);
        GameSession.ClickMenuOption("Invite");
        Assert.True(GameSession.Frames(() => Scene.Find(Invite + "Top/UIScrollView/UIGrid/FBInviteItem(Clone)") != null));
        GameSession.Click(Invite + "Top/UIScrollView/UIGrid/FBInviteItem(Clone)#1/Progress/Foreground/FBRewardsItem(Clone)#2/show");
        Assert.True(UIManager.Instance.IsShowView("FBInviteDestailsView"));
        Assert.Equal("Opens when 5 friends have joined", GameSession.Label(Chest + "Lab_Tip"));
        Assert.Equal(2, Scene.Find(Chest + "Grid").transform.childCount);
        Assert.Equal("100", GameSession.Label(Chest + "Grid/RewardPropItem(Clone)#1/Lab_Num"));
        GameSession.Click(Chest + "Btn_OK");
        Assert.False(UIManager.Instance.IsShowView("FBInviteDestailsView"));

        GameSession.Click(Invite + "Bottom/Btn_InviteRecord");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FBInviteRecordView")));
        Assert.Equal("Castle", GameSession.Label("UIRoot/Default/FBInviteRecordView/Top/bg/bg3/Lab_castleLevel"));
        GameSession.Click("UIRoot/Default/FBInviteRecordView/Top/Title/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FBInviteView")));
        Assert.False(UIManager.Instance.IsShowView("FBInviteRecordView"));
        GameSession.Click(Invite + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J033-J046: army and training, hospital, technology, city defence and siege weapons.</summary>
public class ArmyAndTechTests
{
    private const int MedicalTentArea = 9212;
    private const int MilitaryCampArea = 9213;

    [Fact]
    public void MilitaryCampShowsTheTroopsTheServerHolds()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(MilitaryCampArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());

        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_TroopDetails"));

        string view = "UIRoot/Default/TroopDetailsView/Top/ArmyState/";
        Assert.True(GameSession.Frames(() => Scene.Screen().Contains(view + "Value_ArmyCount \"1,500\"")), Scene.Screen());
        Assert.Contains(view + "Value_IdleArmy \"1,500\"", Scene.Screen());
        Assert.Contains(view + "Value_TroopQueue \"0/1\"", Scene.Screen());
        BackHome();
    }

    [Fact]
    public void MedicalTentSwitchesToProtectResources()
    {
        GameSession.LoggedIn();
        GameSession.SelectBuilding(MedicalTentArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());

        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_DelayDeadTime"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("DialogView")));
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");

        BuildingData tent = DatabaseManager.BuildingDatabase.GetBuilding(MedicalTentArea);
        Assert.True(GameSession.Frames(() => tent.eResMode == eResMode.ProtectCurrency));
        JsonArray stored = (JsonArray)GameSession.Server.State["login"]["madicalTent"];
        Assert.Equal((int)eResMode.ProtectCurrency, (int)stored[0]["attributeType"]);
        BackHome();
    }

    private static void BackHome()
    {
        GameSession.BackHome("BuildingView", "DialogView", "AlertView", "TrainSoldierView", "ItemAccView",
            "TroopDetailsView", "GoOutView", "TechnologyView", "CastleDefenceView", "WarInfoView",
            "SpeedUpTipView");
    }
}

/*
 * Heals wounded soldiers in the hospital view and checks the client's hospital and army data, the
 * labels and the server's state after each step. Heal first moves kind 203 to the front, then
 * healing all of that kind at once for gold must remove its row and return the soldiers to the
 * army. The engine's exception count is taken at the start, so any exception thrown along the way
 * fails the test, showing the first two.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Job J039: heal the wounded in the hospital.</summary>
public class HospitalTests
{
    private const int HospitalArea = 9208;
    private const string View = "UIRoot/Default/HospitalView/";

    [Fact]
    public void HospitalHealsOneKindFirstAndAnotherAtOnceForGold()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.SelectBuilding(HospitalArea);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuildingView")), Scene.Screen());
        GameSession.ClickMenuOption(LanguageManager.Instance.GetLanguage("BuildSelect_Cure"));
        // The wounded the server holds (warriors 201 heal first, 10 s each; 40 magicians 203).
        Assert.True(GameSession.Frames(() => Scene.Find(View + "Center/Scroll View/Grid/203") != null), Scene.Screen() + string.Join("\n", EngineLoop.Exceptions));
        HospitalDatabase hospital = DatabaseManager.HospitalDatabase;
        // Before any action the warriors are being healed, so the switch below shows as a change.
        Assert.Equal(eArmyType.Warrior, hospital.curCuringArmyType);
        Assert.Equal("Wounded: " + MathUtil.SetDiamondNum(hospital.GetHurtSoldierAmount()), GameSession.Label(View + "Center/Lab_Wounded"));
        Assert.StartsWith("Healing Warrior", GameSession.Label(View + "Center/Lab_Curing"));

        // Heal first: the hospital turns to the magicians.
        GameSession.Click(View + "Center/Scroll View/Grid/203/Btn_First");
        Assert.True(GameSession.Frames(() => hospital.curCuringArmyType == (eArmyType)203), Scene.Screen());
        Assert.Equal(203, (int)GameSession.Server.State["healing"]["type"]);

        // Heal now: the 40 magicians cost 10 gold each and join the army.
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        // Army and wounded counts are read before healing; the army must grow by exactly the
        // wounded count, e.g. 60 in the army and 40 wounded gives 100.
        int magicians = DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203);
        int wounded = hospital.GetHurtSoldierByType((eArmyType)203);
        // ResourceCountConversion formats the price as shown: 10 gold per wounded soldier.
        Assert.Equal(MathUtil.ResourceCountConversion(10 * wounded), GameSession.Label(View + "Center/Scroll View/Grid/203/Lab_Cost"));
        GameSession.Click(View + "Center/Scroll View/Grid/203/Btn_Cure");
        // Once no wounded of this kind remain, the answer is applied, so the gold and army checks
        // that follow read settled values.
        Assert.True(GameSession.Frames(() => hospital.GetHurtSoldierByType((eArmyType)203) == 0), Scene.Screen());
        Assert.Equal(magicians + wounded, DatabaseManager.ArmyDatabase.GetArmyNum((eArmyType)203));
        Assert.Equal(gold - 10 * wounded, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Null(Scene.Find(View + "Center/Scroll View/Grid/203"));
        Assert.DoesNotContain((JsonArray)GameSession.Server.State["wounded"], w => (int)w["soldier_id"] == 203);
        // Skip and Take put at most two of the new exceptions into the failure message.
        Assert.True(exceptions == EngineLoop.Exceptions.Count, string.Join("\n", EngineLoop.Exceptions.Skip(exceptions).Take(2)));
        GameSession.Click(View + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

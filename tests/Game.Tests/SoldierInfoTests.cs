using UnityEngine;
using Xunit;

/// <summary>Job J033: the training screen's info button tells about the soldier chosen.</summary>
public class SoldierInfoTests
{
    private const string Info = "UIRoot/Pupop/OtherInfoView/";

    /// <summary>
    /// J033: on the training camp's screen (Warrior Lv.1 chosen) the info button opens the soldier's
    /// name, description and numbers from its ArmyConfig row; its close button returns to the
    /// training screen, whose title back returns to the city.
    /// </summary>
    [Fact]
    public void TheInfoButtonShowsTheChosenSoldiersNumbers()
    {
        GameSession.LoggedIn();
        ArmyTrainingTests.OpenTrainSoldierView();
        GameSession.Click("UIRoot/Default/TrainSoldierView/Center/OtherBtn");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherInfoView")), Scene.Screen());
        string title = GameSession.Label(Info + "Center/Lab_Title");
        string desc = GameSession.Label(Info + "Center/Lab_Desc");
        string numbers = GameSession.Label(Info + "Center/Lab_Info");
        GameSession.Click(Info + "Center/Btn_Close");
        bool back = !UIManager.Instance.IsShowView("OtherInfoView") && UIManager.Instance.IsShowView("TrainSoldierView");
        CitySteps.TitleBack();
        Assert.True(GameSession.AtHome(), Scene.Screen());

        Assert.Equal("Warrior", title);
        Assert.Equal("Warrior troops.", desc);
        Assert.Equal("Attack 10\nDefence 10\nHP 100\nSpeed 10\nLoad 5", numbers);
        Assert.True(back);
    }
}

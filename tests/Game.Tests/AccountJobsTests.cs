using System;
using Xunit;

/// <summary>
/// The account details (bindings, new game) and the lord's active skills, as a player reaches them
/// from the lord's head in the city.
/// </summary>
public class AccountJobsTests
{
    private const string Main = "UIRoot/Default/MainUIView/";
    private const string Detail = "UIRoot/Default/ThaneDetailView/";
    private const string Settings = "UIRoot/Default/AccountSettingsView/";
    private const string Account = "UIRoot/Default/AccountDetailsSetting/";
    private const string Use = "UIRoot/TipAndWraning/ThaneSkillUseView/Center/";

    [Fact]
    public void TheAccountDetailsShowTheLordAndWhatCanBeBound()
    {
        GameSession.LoggedIn();
        GameSession.Click(Main + "TopLeft/Btn_Attributes");
        GameSession.Click(Detail + "Bottom/Btn_Setting");
        GameSession.Click(Settings + "Top/ScrollView/Grid/Spr_bar5/Btn_Account");
        string screen = Scene.Screen();
        GameSession.Click(Account + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Settings + "Top/TitleInfo/Btn_Back");
        GameSession.Click(Detail + "Top/Btn_Back");

        Assert.Contains(Account + "Top/Spr_Player/LabelName \"" + (string)GameSession.Server.State["name"] + "\"", screen);
        // The test account is bound to nothing: every platform offers a bind.
        Assert.Contains(Account + "Top/Spr_Binding/Btn_FBAccount/BindBtn/Label \"Bind\"", screen);
        Assert.Contains(Account + "Top/Spr_bar2/Btn_NewGame/Label \"New Game\"", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }
}

using UnityEngine;
using Xunit;

/// <summary>Job J056: a raid card used on a map monster.</summary>
public class SpeedUpTests
{
    private const string Raid = "UIRoot/Pupop/RaidCardView/Center/";
    private const string Rewards = "UIRoot/Pupop/GetPropsRaidView/Center/";
    private const int RaidCard = 1036801;
    private const string Tip = "UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label";

    /// <summary>
    /// J056: the raid card dialog shows the cards owned and the attacks left (the 3018 answer at
    /// login); one card used on the highest monster open to the player is spent in the item
    /// database and on the server, the dialog closes and GetPropsRaidView shows the raid's reward,
    /// which the player now holds.
    /// </summary>
    [Fact]
    public void RaidCardOnAMonsterSpendsOneCard()
    {
        GameSession.LoggedIn();
        // The attacks left on the server (a monster attacked in another test used one).
        int left = (int)GameSession.Server.State["npc_attacks"]["current"];
        Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.remainAttackNum == left));
        int cards = DatabaseManager.ItemDatabase.GetItem(RaidCard).Number;

        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);

        OpenRaidCards();
        string screen = Scene.Screen();
        GameSession.Click(Raid + "Btn_Use");
        bool spent = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(RaidCard).Number == cards - 1);
        GameSession.Frames(() => Scene.Find(Rewards + "Grid/Row(Clone)/Grid/RewardPropItem(Clone)") != null, 2);
        string rewards = Scene.Screen();
        GameSession.Click(Rewards + "Btn_OK");

        Assert.Contains("RaidCardView/Center/HaveNum \"Raid cards owned: " + cards + "\"", screen);
        Assert.Contains("RaidCardView/Center/Last \"Attacks left today: " + left + "\"", screen);
        Assert.Contains("RaidCardView/Center/Slider_Bar/Inp_Value/Lab_Value \"2\"", screen);
        Assert.True(spent);
        Assert.Equal(cards - 1, BagAndShopTests.ServerCount(RaidCard));
        Assert.Contains("GetPropsRaidView/Center/Grid/Row(Clone)/Lab_Raid \"Raid 1\"", rewards);
        Assert.Contains("Row(Clone)/Grid/RewardPropItem(Clone)/Lab_Name \"Gold\"", rewards);
        Assert.Contains("Row(Clone)/Grid/RewardPropItem(Clone)/Lab_Name \"Speed-up 1 min\"", rewards);
        Assert.Equal(gold + 2000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.False(UIManager.Instance.IsShowView("GetPropsRaidView"));
        Assert.False(UIManager.Instance.IsShowView("RaidCardView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J056: using more cards than attacks are left asks to buy the missing attacks for diamonds
    /// (BuyMonsterDailyNum prices); closing the question spends nothing. "+" on the type-2 monster at
    /// the level open (10203) names the next level; the locked 3rd monster names itself.
    /// </summary>
    [Fact]
    public void RaidCardsBeyondTheAttacksLeftAskForDiamonds()
    {
        GameSession.LoggedIn();
        int left = (int)GameSession.Server.State["npc_attacks"]["current"];
        Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.remainAttackNum == left));
        int cards = DatabaseManager.ItemDatabase.GetItem(RaidCard).Number;
        int[] prices = { 1, 2, 3 };
        int price = 0;
        for (int i = 0; i < cards - left; i++)
        {
            price += prices[Mathf.Min(i, prices.Length - 1)];
        }

        OpenRaidCards();
        GameSession.Click(Raid + "Btn_Use1");
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Mask");
        GameSession.Frames(() => false, 0.3);
        GameSession.Click(Raid + "Scroll View/Grid/PropMonsterItem(Clone)#2/Icon");
        GameSession.Click(Raid + "Slider_Bar/Btn_Add");
        string next = GameSession.Label(Tip);
        GameSession.Click(Raid + "Scroll View/Grid/PropMonsterItem(Clone)#3/Icon");
        string locked = GameSession.Label(Tip);
        GameSession.Click("UIRoot/Pupop/RaidCardView/Top/Btn_Back");

        Assert.Contains("DialogView/Center/TitleBg/Label \"Not enough attacks\"", screen);
        Assert.Contains("DialogView/Center/MsgLab \"Buy " + (cards - left) + " more attacks for " + price + " diamonds?\"", screen);
        Assert.Equal("Defeat Warrior Lv.4 first", next);
        Assert.Equal("Defeat Faerie Dragon Lv.1 first", locked);
        Assert.Equal(cards, DatabaseManager.ItemDatabase.GetItem(RaidCard).Number);
        Assert.Equal(cards, BagAndShopTests.ServerCount(RaidCard));
        Assert.False(UIManager.Instance.IsShowView("DialogView"));
        Assert.False(UIManager.Instance.IsShowView("RaidCardView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>Opens the raid card dialog from the main screen's menu and waits for its monster list.</summary>
    private static void OpenRaidCards()
    {
        Assert.Equal("Select a monster", GameSession.Label("UIRoot/Default/MainUIView/Menu/Grid/Btn_RaidCardView/Label"));
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_RaidCardView");
        Assert.True(GameSession.Frames(() => Scene.Find(Raid + "Scroll View/Grid/PropMonsterItem(Clone)") != null), Scene.Screen());
    }
}

using System;
using UnityEngine;
using Xunit;

public class ItemsAndShopTests
{
    private const string Bag = "UIRoot/Default/BackageView/";

    /// <summary>J053: the bag lists what the login gave the item database; a tile opens its details.</summary>
    [Fact]
    public void BagShowsTheItemsAndATileOpensItsDetails()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Item");
        string tile = Bag + "Top/UIScrollView/PropBarItem/Grid/PropItem(Clone)";
        Assert.True(GameSession.Frames(() => Scene.Find(tile) != null));

        BagAndShopTests.ClickBagTile(1010001);
        string details = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/ItemDetailsView/Top/Btn_Back");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Contains("ItemDetailsView/Center/Spr_Title/Lab_ItemName \"" + DatabaseManager.ItemDatabase.GetItemName(1010001) + "\"", details);
        Assert.Contains("ItemDetailsView/Center/Lab_Des \"Reduces a timer by 1 minute.\"", details);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
        Assert.False(UIManager.Instance.IsShowView("BackageView"));
    }

    /// <summary>J060: the VIP screen draws the level and points the server's VIP answer (7301) stored.</summary>
    [Fact]
    public void VipScreenShowsTheServersVipLevelAndPoints()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_VIPView");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Default/VIPView") != null));
        string screen = Scene.Screen();
        GameSession.Click("UIRoot/Default/VIPView/Top/BtnBack");

        int level = (int)GameSession.Server.State["vip"]["lv"];
        int points = (int)GameSession.Server.State["vip"]["exp"];
        Assert.Contains("VIPView/Top/VipStatus/Lbl_LevelTip \"VIP " + level + "\"", screen);
        Assert.Contains("VIPView/Top/ProgressBar_Level/Lbl_Progress \"" + points + "/"
            + DatabaseManager.VIPDatabase.GetVipConfigById(level + 1).point + "\"", screen);
        Assert.Contains("VIPView/Top/LevelTipGroup/NextLevel/Lbl_NextLevel \"VIP" + (level + 1) + "\"", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>
    /// J055: a fragment (ItemConfig usage 3) opens CompoundView with its CompositeConfig recipe; with
    /// fewer fragments than the recipe needs, combining gives the shortage tip and sends nothing.
    /// </summary>
    [Fact]
    public void CombineWithTooFewMaterialsShowsTheShortageTip()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Item");
        Assert.True(GameSession.Frames(() => Scene.Find(Bag + "Top/UIScrollView/PropBarItem/Grid/PropItem(Clone)") != null));
        BagAndShopTests.ClickBagTile(1020001);
        Assert.True(UIManager.Instance.IsShowView("CompoundView"));
        int held = BagAndShopTests.ServerCount(1020001);
        string need = Scene.Find("UIRoot/Secondary/CompoundView/Center/Bottom_SubItem/Spr_Cell/SubItem(Clone)/Lab_Num").GetComponent<UILabel>().text;

        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Btn_Compound");
        EngineLoop.Tick(0.02f);
        string tip = Scene.Screen();
        UIManager.Instance.HideView("TipView");
        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Mask");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Equal(held + "/5", need);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("CompoundEnoughTip") + "\"", tip);
        Assert.Equal(held, DatabaseManager.ItemDatabase.GetItem(1020001).Number);
        Assert.False(UIManager.Instance.IsShowView("CompoundView"));
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>J061: the month cards the server holds reach the recharge database after the login.</summary>
    [Fact]
    public void MonthCardDaysFromTheServerAreInTheRechargeDatabase()
    {
        GameSession.LoggedIn();
        var card = GameSession.Server.State["monthcards"][0];
        int id = (int)card["id"];

        Assert.True(GameSession.Frames(() => DatabaseManager.RechargeDatabase.GetRechargeDataMax(id) != 0));
        Assert.Equal((int)card["last"], DatabaseManager.RechargeDatabase.GetRechargeDataCur(id));
        Assert.Equal((int)card["max"], DatabaseManager.RechargeDatabase.GetRechargeDataMax(id));
        Assert.Equal((int)card["give"] != 0, DatabaseManager.RechargeDatabase.GetRechargeDataIsGet(id));
    }

    /// <summary>
    /// J059: buying diamonds goes to the platform store, which answers unpaid here: without a store
    /// the player is told so, with one the purchase starts and is never paid; either way no diamond
    /// is granted. (RechargeView is a Lua view with no script; its buy button calls OnclickToBuy.)
    /// </summary>
    [Fact]
    public void UnpaidDiamondPurchaseGrantsNothing()
    {
        GameSession.LoggedIn();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        long stored = (long)GameSession.Server.State["resources"]["5"];

        DatabaseManager.RechargeDatabase.OnclickToBuy(1, 1, 4.99f);
        string tip = Scene.Screen();
        PlatformSDKManager.isGooglePlaySetupSuccess = true;
        try
        {
            DatabaseManager.RechargeDatabase.OnclickToBuy(1, 1, 4.99f);
        }
        finally
        {
            PlatformSDKManager.isGooglePlaySetupSuccess = false;
        }
        GameSession.Frames(() => false, 0.5);
        UIManager.Instance.HideView("TipView");

        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED") + "\"", tip);
        Assert.Equal(diamonds, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(stored, (long)GameSession.Server.State["resources"]["5"]);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }
}

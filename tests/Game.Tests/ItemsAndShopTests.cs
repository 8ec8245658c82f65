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
        // Every tile that holds an item shows its icon (ItemConfig's icon, an ArtsConfig row).
        foreach (UILabel num in Scene.Find(Bag + "Top/UIScrollView").GetComponentsInChildren<UILabel>())
        {
            if (num.name != "Lab_Num" || string.IsNullOrEmpty(num.text)) continue;
            Assert.False(string.IsNullOrEmpty(num.transform.parent.Find("Spr_Icon").GetComponent<UISprite>().spriteName), Scene.Screen());
        }

        BagAndShopTests.ClickBagTile(1010001);
        string details = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/ItemDetailsView/Top/Btn_Back");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Contains("ItemDetailsView/Center/Spr_Title/Lab_ItemName \"" + DatabaseManager.ItemDatabase.GetItemName(1010001) + "\"", details);
        Assert.Contains("ItemDetailsView/Center/Lab_Des \"Reduces a timer by 1 minute.\"", details);
        Assert.False(UIManager.Instance.IsShowView("BackageView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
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
        CitySteps.TipsFade();
        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Mask");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Equal(held + "/5", need);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("CompoundEnoughTip") + "\"", tip);
        Assert.Equal(held, DatabaseManager.ItemDatabase.GetItem(1020001).Number);
        Assert.False(UIManager.Instance.IsShowView("CompoundView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

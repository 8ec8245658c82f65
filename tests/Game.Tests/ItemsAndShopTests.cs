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

        ClickBagTile(1010001);
        string details = Scene.Screen();
        GameSession.Click("UIRoot/Pupop/ItemDetailsView/Top/Btn_Back");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Contains("ItemDetailsView/Center/Spr_Title/Lab_ItemName \"" + DatabaseManager.ItemDatabase.GetItemName(1010001) + "\"", details);
        Assert.Contains("ItemDetailsView/Center/Lab_Des \"Reduces a timer by 1 minute.\"", details);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
        Assert.False(UIManager.Instance.IsShowView("BackageView"));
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
        ClickBagTile(1020001);
        Assert.True(UIManager.Instance.IsShowView("CompoundView"));
        string need = Scene.Find("UIRoot/Secondary/CompoundView/Center/Bottom_SubItem/Spr_Cell/SubItem(Clone)/Lab_Num").GetComponent<UILabel>().text;

        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Btn_Compound");
        EngineLoop.Tick(0.02f);
        string tip = Scene.Screen();
        UIManager.Instance.HideView("TipView");
        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Mask");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Equal("2/5", need);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("CompoundEnoughTip") + "\"", tip);
        Assert.Equal(2, DatabaseManager.ItemDatabase.GetItem(1020001).Number);
        Assert.False(UIManager.Instance.IsShowView("CompoundView"));
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>Clicks the bag tile of an item: the tile whose count is the one the server holds for it.</summary>
    private static void ClickBagTile(int itemId)
    {
        string count = null;
        foreach (var item in GameSession.Server.State["items"].AsArray())
        {
            if ((int)item["item_id"] == itemId) count = item["item_num"].ToString();
        }
        Transform scroll = Scene.Find(Bag + "Top/UIScrollView").transform;
        for (int r = 0; r < scroll.childCount; r++)
        {
            Transform grid = scroll.GetChild(r).Find("Grid");
            for (int i = 0; grid != null && scroll.GetChild(r).gameObject.activeSelf && i < grid.childCount; i++)
            {
                Transform tile = grid.GetChild(i);
                if (tile.gameObject.activeSelf && tile.Find("Lab_Num").GetComponent<UILabel>().text == count)
                {
                    UICamera.Notify(tile.gameObject, "OnClick", null);
                    EngineLoop.Tick(0.02f);
                    return;
                }
            }
        }
        Assert.Fail("no bag tile for item " + itemId);
    }
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs J051, J054, J055 and J057: using and combining bag items and gems, and buying in the shop.</summary>
public class BagAndShopTests
{
    internal const string Bag = "UIRoot/Default/BackageView/";
    private const string Use = "UIRoot/Pupop/UseItemView/";
    private const string Shop = "UIRoot/Default/ShopView/";
    private const string Buy = "UIRoot/Pupop/UIBuyGoodsView/";
    private const int GoldItem = 1030101;

    /// <summary>
    /// J054: a gold item (usage 2) opens UseItemView; more than the count held is refused with a
    /// tip and sends nothing; two used give the gold the server's item table holds for it, on the
    /// screen's database and on the server, and the bag tile shows what is left.
    /// </summary>
    [Fact]
    public void UsingTwoGoldItemsAddsTheirGold()
    {
        GameSession.LoggedIn();
        OpenBag();
        int held = ServerCount(GoldItem);
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        long stored = (long)GameSession.Server.State["resources"]["1"];

        ClickBagTile(GoldItem);
        string dialog = Scene.Screen();
        GameSession.Type(Use + "Center/Inp_Num", (held + 1).ToString());
        GameSession.Click(Use + "Center/Btn_Use");
        string refused = Scene.Screen();
        GameSession.Type(Use + "Center/Inp_Num", "2");
        GameSession.Click(Use + "Center/Btn_Use");
        bool used = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(GoldItem).Number == held - 2);
        string tip = Scene.Screen();
        CitySteps.TipsFade();
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Contains("UseItemView/Center/Spr_Title/Lab_ItemName \"Gold 10K\"", dialog);
        Assert.Contains("UseItemView/Center/Lab_Des \"Gives 10,000 gold.\"", dialog);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"You can use 1 to " + held + ".\"", refused);
        Assert.True(used);
        Assert.Contains("\"Got 20,000 gold.\"", tip);
        Assert.Equal(gold + 20000, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));
        Assert.Equal(stored + 20000, (long)GameSession.Server.State["resources"]["1"]);
        Assert.Equal(held - 2, ServerCount(GoldItem));
        Assert.False(UIManager.Instance.IsShowView("UseItemView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J055: with enough fragments (recipe 2: three 1020002 for one 1010101) Combine spends them and
    /// gives the speed-up, in the item database and on the server, with the game's tip.
    /// </summary>
    [Fact]
    public void CombiningFragmentsGivesTheSpeedUp()
    {
        GameSession.LoggedIn();
        OpenBag();
        int fragments = ServerCount(1020002);
        int speedUps = ServerCount(1010101);

        ClickBagTile(1020002);
        string recipe = GameSession.Label("UIRoot/Secondary/CompoundView/Center/Bottom_SubItem/Spr_Cell/SubItem(Clone)/Lab_Num");
        GameSession.Click("UIRoot/Secondary/CompoundView/Center/Btn_Compound");
        bool combined = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(1010101).Number == speedUps + 1);
        string tip = Scene.Screen();
        CitySteps.TipsFade();
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Equal(fragments + "/3", recipe);
        Assert.True(combined);
        Assert.Contains("\"Combined: Speed-up 5 min\"", tip);
        Assert.Equal(fragments - 3, DatabaseManager.ItemDatabase.HasItem(1020002) ? DatabaseManager.ItemDatabase.GetItem(1020002).Number : 0);
        Assert.Equal(fragments - 3, ServerCount(1020002));
        Assert.Equal(speedUps + 1, ServerCount(1010101));
        Assert.False(UIManager.Instance.IsShowView("CompoundView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J057: the bag's Shop tab lists ShopConfig's first shop; Buy opens UIBuyGoodsView with the
    /// most the diamonds pay for; a count over it is refused; three bought cost three prices in
    /// diamonds and give three items, on the screen's database and on the server. The Resources and
    /// Other tabs list items of their own.
    /// </summary>
    [Fact]
    public void BuyingThreeInTheShopSpendsDiamonds()
    {
        GameSession.LoggedIn();
        OpenBag();
        GameSession.Click(Bag + "Bottom/Grid/Btn_Shop");
        Assert.True(GameSession.Frames(() => Scene.Find(Shop + "Top/UIScrollView/ShopPropItem/Grid/ShopItem(Clone)") != null));
        string shop = Scene.Screen();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        int held = ServerCount(1010001);

        GameSession.Click(Shop + "Top/UIScrollView/ShopPropItem/Grid/ShopItem(Clone)/Btn_Buy");
        string dialog = Scene.Screen();
        GameSession.Type(Buy + "Center/Inp_Num", (diamonds / 10 + 1).ToString());
        GameSession.Click(Buy + "Center/Btn_Buy");
        string refused = Scene.Screen();
        GameSession.Type(Buy + "Center/Inp_Num", "3");
        string price = GameSession.Label(Buy + "Center/Btn_Buy/Lab_Price");
        GameSession.Click(Buy + "Center/Btn_Buy");
        bool bought = GameSession.Frames(() => !UIManager.Instance.IsShowView("UIBuyGoodsView"));
        string tip = Scene.Screen();
        CitySteps.TipsFade();
        GameSession.Click(Shop + "Top/Tabs/Tab3");
        string resources = Scene.Screen();
        GameSession.Click(Shop + "Top/Tabs/Tab4");
        string other = Scene.Screen();
        GameSession.Click(Shop + "Top/Btn_Back");

        Assert.Contains("ShopView/Top/Tabs/Tab1/Label \"Speed-ups\"", shop);
        Assert.Contains("ShopItem(Clone)/Lab_ItemName \"Speed-up 1 min\"", shop);
        Assert.Contains("ShopItem(Clone)/Btn_Buy/Lab_Price \"10\"", shop);
        Assert.Contains("UIBuyGoodsView/Center/Lab_Max \"You can buy up to " + diamonds / 10 + ".\"", dialog);
        Assert.Contains("TipView/Center/Move/Sprite/Label \"You can buy up to " + diamonds / 10 + ".\"", refused);
        Assert.Equal("30", price);
        Assert.True(bought);
        Assert.Contains("\"Purchase complete.\"", tip);
        Assert.Equal(diamonds - 30, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(diamonds - 30, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal(held + 3, DatabaseManager.ItemDatabase.GetItem(1010001).Number);
        Assert.Equal(held + 3, ServerCount(1010001));
        Assert.Contains("ShopItem(Clone)/Lab_ItemName \"Gold 10K\"", resources);
        Assert.Contains("ShopItem(Clone)/Spr_New/Lab_new \"Hot\"", resources);
        Assert.Contains("ShopItem(Clone)/Lab_ItemName \"Wheel ticket\"", other);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J051: a gem in the bag opens its details, whose Combine opens ComposeView with a row per gem
    /// level held; four Ruby Lv.1 make a Ruby Lv.2 (in the item database and on the server, with the
    /// game's tip); a level held fewer than four times gives the shortage tip and sends nothing.
    /// </summary>
    [Fact]
    public void FourRubiesCombineIntoTheNextLevel()
    {
        const string Compose = "UIRoot/Default/ComposeView/Top/";
        GameSession.LoggedIn();
        OpenBag();
        int level1 = ServerCount(1034101);
        int level2 = ServerCount(1034102);

        ClickBagTile(1034101);
        GameSession.Click("UIRoot/Pupop/ItemDetailsView/Center/Btn_Compound");
        string rows = Scene.Screen();
        ClickComposeRow("Ruby Lv.3");
        string refused = Scene.Screen();
        CitySteps.TipsFade();
        ClickComposeRow("Ruby Lv.2");
        bool combined = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(1034102).Number == level2 + 1);
        string tip = Scene.Screen();
        CitySteps.TipsFade();
        GameSession.Click(Compose + "Btn_Back");
        GameSession.Click(Bag + "Top/Btn_Back");

        Assert.Contains("ComposeItem/Lab_Count \"Ruby Lv.1: " + level1 + "/4\"", rows);
        Assert.Contains("ComposeItem/Lab_Count \"Ruby Lv.2: " + level2 + "/4\"", rows);
        Assert.Contains("\"" + LanguageManager.Instance.GetLanguage("CompoundEnoughTip") + "\"", refused);
        Assert.True(combined);
        Assert.Contains("\"Combined: Ruby Lv.2\"", tip);
        Assert.Equal(level1 - 4, DatabaseManager.ItemDatabase.GetItem(1034101).Number);
        Assert.Equal(level1 - 4, ServerCount(1034101));
        Assert.Equal(level2 + 1, ServerCount(1034102));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>Clicks the combine button of the ComposeView row that makes the named gem.</summary>
    private static void ClickComposeRow(string makes)
    {
        Transform scroll = Scene.Find("UIRoot/Default/ComposeView/Top/UIScrollView").transform;
        for (int i = 0; i < scroll.childCount; i++)
        {
            Transform row = scroll.GetChild(i);
            if (row.gameObject.activeSelf && row.Find("Lab_Name") != null && row.Find("Lab_Name").GetComponent<UILabel>().text == makes)
            {
                GameSession.ClickObject(row.Find("Spr_Btn").gameObject);
                EngineLoop.Tick(0.02f);
                return;
            }
        }
        Assert.Fail("no compose row for " + makes);
    }

    /// <summary>Opens the bag from the main screen and waits for its tiles.</summary>
    internal static void OpenBag()
    {
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Item");
        Assert.True(GameSession.Frames(() => Scene.Find(Bag + "Top/UIScrollView/PropBarItem/Grid/PropItem(Clone)") != null));
    }

    /// <summary>
    /// Clicks the bag tile of an item. Rows and tiles share their names, so the tile is the one at
    /// the item's place in the bag: its row (rows top to bottom) and its place in the row.
    /// </summary>
    internal static void ClickBagTile(int itemId)
    {
        List<List<ItemData>> bars = DatabaseManager.ItemDatabase.GetPropBarList();
        int row = bars.FindIndex(r => r.Any(d => d.config.id == itemId));
        Assert.True(row >= 0, "no item " + itemId + " in the bag");
        int place = bars[row].FindIndex(d => d.config.id == itemId);
        Transform scroll = Scene.Find(Bag + "Top/UIScrollView").transform;
        ScrollController list = scroll.GetComponent<ScrollController>();
        List<Transform> rows = new List<Transform>();
        // The bag shows only the rows in view, from its first shown row on: a row out of view is
        // dragged into it, as a player scrolls the bag.
        for (int drags = 0; drags <= 40; drags++)
        {
            rows.Clear();
            for (int r = 0; r < scroll.childCount; r++)
            {
                if (scroll.GetChild(r).gameObject.activeSelf && scroll.GetChild(r).name == "PropBarItem") rows.Add(scroll.GetChild(r));
            }
            if (row >= list.FirstIndex && row < list.FirstIndex + rows.Count - 1 || row == list.FirstIndex + rows.Count - 1 && row == bars.Count - 1) break;
            float from = row < list.FirstIndex ? 400 : 360;
            GameSession.Drag(300, from, 300, 760 - from, Bag + "Top/UIScrollView");
            GameSession.Frames(() => false, 0.3);
        }
        rows.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        Transform grid = rows[row - list.FirstIndex].Find("Grid");
        List<Transform> tiles = new List<Transform>();
        for (int i = 0; i < grid.childCount; i++)
        {
            if (grid.GetChild(i).gameObject.activeSelf) tiles.Add(grid.GetChild(i));
        }
        GameSession.ClickObject(tiles[place].gameObject);
        EngineLoop.Tick(0.02f);
    }

    /// <summary>How many of an item the server holds (for the tests' account, or the one named).</summary>
    internal static int ServerCount(int itemId, string account = null)
    {
        foreach (var item in (account == null ? GameSession.Server.State : GameSession.Server.StateOf(account))["items"].AsArray())
        {
            if ((int)item["item_id"] == itemId) return (int)item["item_num"];
        }
        return 0;
    }
}

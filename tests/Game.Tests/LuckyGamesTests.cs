using UnityEngine;
using Xunit;

/// <summary>The sign-in ship's lucky wheel (J074) and lucky boxes (J075), the player's way.</summary>
public class LuckyGamesTests
{
    private const string Wheel = "UIRoot/Default/LuckyRewardView/";
    private const string Boxes = "UIRoot/Default/LuckyBoxesView/";

    private static void OpenWheel()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(3);
        GameSession.ClickMenuOption("Lucky Wheel");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("LuckyRewardView") || UIManager.Instance.IsShowView("LuckyBoxesView")));
    }

    /// <summary>A spin stopped at once: the pointer's prize shows, and the button is live again once the wheel's state is back.</summary>
    private static string Spin()
    {
        GameSession.Click(Wheel + "Center/Plate/Btn_Press");
        Assert.True(GameSession.Frames(() => GameSession.Label(Wheel + "Center/Plate/Btn_Press/Lbl_Title") == "Stop"));
        GameSession.Click(Wheel + "Center/Plate/Btn_Press");
        string prize = GameSession.Label(Wheel + "Center/Plate/Lbl_Target");
        GameSession.Frames(() => UIManager.Instance.IsShowView("LuckyBoxesView") || GameSession.Label(Wheel + "Center/Plate/Btn_Press/Lbl_Title") == "Spin", 3);
        return prize;
    }

    /// <summary>
    /// At none of an item (the wheel ticket, the lucky coin) the grey button of the tip opens its shop
    /// (titled so): the item is bought for its diamonds, as many as needed, and the shop closes.
    /// </summary>
    private static void BuyInShop(string account, string title, int item, int price, int count)
    {
        const string shop = "UIRoot/Pupop/FastShopView/Center/";
        string row = shop + "Scroll View/Grid/" + item + "/";
        GameSession.Click("UIRoot/Guide/SpeedUpTipView/Center/Btn_Item");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FastShopView")), Scene.Screen());
        Assert.Equal(title, GameSession.Label(shop + "Lab_Title"));
        Assert.Equal(price.ToString(), GameSession.Label(row + "Btn_Buy/Lab_Price"));
        long diamonds = (long)GameSession.Server.StateOf(account)["resources"]["5"];
        for (int i = 1; i <= count; i++)
        {
            GameSession.Click(row + "Btn_Buy");
            Assert.True(GameSession.Frames(() => GameSession.Label(row + "Lab_Num") == i.ToString()), Scene.Screen());
        }
        Assert.Equal(count, BagAndShopTests.ServerCount(item, account));
        Assert.Equal(diamonds - price * count, (long)GameSession.Server.StateOf(account)["resources"]["5"]);
        GameSession.Click(shop + "Btn_Close");
    }

    /// <summary>
    /// J074: "Lucky Wheel" on the sign-in ship opens the wheel (7900) with the tickets held and the
    /// prizes of its slots; a spin (7901) takes a ticket, the pointer stops on the prize the server
    /// drew and that prize is credited. A lord out of tickets (Lord Gambler) buys one in the ticket shop and spins.
    /// </summary>
    [Fact]
    public void ASpinTakesATicketAndGivesThePrizeDrawn()
    {
        OpenWheel();
        int tickets = BagAndShopTests.ServerCount(1033520);
        Assert.Equal(tickets.ToString(), GameSession.Label(Wheel + "Top/ItemInfo/Lbl_Ticket"));
        Assert.Equal("Gold ×1000", GameSession.Label(Wheel + "Center/Plate/PriceInfo/Slot2/Lbl_Value"));
        int spins = (int)GameSession.Server.State["slots"]["spins"];
        long wood = (long)GameSession.Server.State["resources"]["2"];
        int speedUps = BagAndShopTests.ServerCount(1010001);
        string prize = Spin();

        Assert.Equal(tickets - 1, BagAndShopTests.ServerCount(1033520));
        Assert.Equal((tickets - 1).ToString(), GameSession.Label(Wheel + "Top/ItemInfo/Lbl_Ticket"));
        Assert.Equal(spins + 1, (int)GameSession.Server.State["slots"]["spins"]);
        // The draws of the test account (seeded by its spins): the 9th a speed-up, the 10th 1,000 wood.
        if (spins == 8)
        {
            Assert.Equal("Speed-up 1 min", prize);
            Assert.Equal(speedUps + 1, BagAndShopTests.ServerCount(1010001));
        }
        else
        {
            Assert.Equal("Wood  1,000", prize);
            Assert.Equal(wood + 1000, (long)GameSession.Server.State["resources"]["2"]);
        }
        GameSession.Click(Wheel + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        LordSteps.LogInAs("gambler0001");
        try
        {
            OpenWheel();
            Assert.Equal("0", GameSession.Label(Wheel + "Top/ItemInfo/Lbl_Ticket"));
            GameSession.Click(Wheel + "Center/Plate/Btn_Press");
            BuyInShop("gambler0001", "Reward tickets", 1033520, 50, 1);
            Assert.True(GameSession.AtHome(), Scene.Screen());
            OpenWheel();
            Assert.Equal("1", GameSession.Label(Wheel + "Top/ItemInfo/Lbl_Ticket"));
            Assert.Equal("Speed-up 1 min", Spin());
            Assert.Equal(0, BagAndShopTests.ServerCount(1033520, "gambler0001"));
            Assert.Equal(1, BagAndShopTests.ServerCount(1010001, "gambler0001"));
            GameSession.Click(Wheel + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>
    /// J075: the wheel's box prize starts the lucky boxes: nine cards face up, shuffled, then each card
    /// turned (7902) opens the next box for its price in lucky coins and shows what it held; the memory
    /// crystal shows where the boxes lay; giving up (7903) goes back to the wheel. A lord out of lucky
    /// coins (Lord Flipper, whose one spin draws the boxes) buys them in the coin shop and turns a card.
    /// </summary>
    [Fact]
    public void TheBoxPrizeStartsTheBoxesAndACardTurnedOpensTheNextBox()
    {
        OpenWheel();
        for (int i = 0; i < 4 && !UIManager.Instance.IsShowView("LuckyBoxesView"); i++) Spin();
        Assert.True(GameSession.Frames(() => Scene.Find(Boxes + "Bottom/Btn_Shuffle") != null));
        string card = Boxes + "Top/UIScrollView/Table/Card5/";
        bool faceUp = Scene.Find(card + "Hide") == null;
        GameSession.Click(Boxes + "Bottom/Btn_Shuffle");
        Assert.True(GameSession.Frames(() => Scene.Find(Boxes + "Bottom/Btn_Quit") != null));
        bool hidden = Scene.Find(card + "Hide") != null;
        int coins = BagAndShopTests.ServerCount(1033419);
        int chest = (int)GameSession.Server.State["slots"]["boxes"][0]["iChestID"];
        GameSession.Click(card.TrimEnd('/'));
        Assert.True(GameSession.Frames(() => (int)GameSession.Server.State["slots"]["box"] == 2 && Scene.Find(card + "Hide") == null, 3));
        int price = ConfigManager.Instance.GetConfig<ChestConfig>(chest).price;
        string score = GameSession.Label(Boxes + "Top/TipBG/Lbl_Score");
        int shownAt = (int)GameSession.Server.State["slots"]["boxes"][0]["iShow"];
        GameSession.Click(Boxes + "Bottom/Btn_MemoryCrystal");
        bool crystal = Scene.Find(Boxes + "Center/CheckCardDetail/BackGround/PropGroup/Card1") != null;
        GameSession.Click(Boxes + "Center/CheckCardDetail/Btn_Back");
        GameSession.Click(Boxes + "Bottom/Btn_Quit");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("LuckyRewardView")));

        Assert.True(faceUp);
        Assert.True(hidden);
        Assert.Equal(coins - price, BagAndShopTests.ServerCount(1033419));
        Assert.Equal((coins - price).ToString(), score);
        Assert.Equal(5, shownAt);
        Assert.True(crystal);
        Assert.Equal(0, (int)GameSession.Server.State["slots"]["box"]);
        Assert.False(UIManager.Instance.IsShowView("LuckyBoxesView"));
        GameSession.Click(Wheel + "Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());

        LordSteps.LogInAs("flipper0001");
        try
        {
            OpenWheel();
            Spin();
            Assert.True(GameSession.Frames(() => Scene.Find(Boxes + "Bottom/Btn_Shuffle") != null), Scene.Screen());
            Assert.Equal("0", GameSession.Label(Boxes + "Top/TipBG/Lbl_Score"));
            GameSession.Click(Boxes + "Bottom/Btn_Shuffle");
            Assert.True(GameSession.Frames(() => Scene.Find(Boxes + "Bottom/Btn_Quit") != null));
            GameSession.Click(card.TrimEnd('/'));
            chest = (int)GameSession.Server.StateOf("flipper0001")["slots"]["boxes"][0]["iChestID"];
            price = ConfigManager.Instance.GetConfig<ChestConfig>(chest).price;
            BuyInShop("flipper0001", "Lucky coins", 1033419, 20, price);
            // The shop closes onto the boxes, which count the coins when they open again.
            Assert.True(UIManager.Instance.IsShowView("LuckyBoxesView"));
            GameSession.Click(Boxes + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
            OpenWheel();
            Assert.True(UIManager.Instance.IsShowView("LuckyBoxesView"));
            Assert.Equal(price.ToString(), GameSession.Label(Boxes + "Top/TipBG/Lbl_Score"));
            GameSession.Click(Boxes + "Bottom/Btn_Shuffle");
            Assert.True(GameSession.Frames(() => Scene.Find(Boxes + "Bottom/Btn_Quit") != null));
            GameSession.Click(card.TrimEnd('/'));
            Assert.True(GameSession.Frames(() => (int)GameSession.Server.StateOf("flipper0001")["slots"]["box"] == 2 && Scene.Find(card + "Hide") == null, 3));
            Assert.Equal(0, BagAndShopTests.ServerCount(1033419, "flipper0001"));
            GameSession.Click(Boxes + "Bottom/Btn_Quit");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("LuckyRewardView")));
            GameSession.Click(Wheel + "Top/Btn_Back");
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }
}

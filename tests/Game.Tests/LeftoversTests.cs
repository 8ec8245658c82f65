using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The leftover jobs (J052 lack of forging value, J063, J104, J122), the player's way.</summary>
public class LeftoversTests
{
    /// <summary>
    /// J052: with no forging value, buying the dagger opens BuyLackPropertyView for the 2 lacking;
    /// Buy pays 2 diamonds for them (1702) and the weapon is bought (6005).
    /// </summary>
    [Fact]
    public void LackingForgingValueIsBoughtWithDiamonds()
    {
        EventSteps.InCity();
        const string Weapon = "UIRoot/Secondary/UIBuyWeaponView/Center/";
        try
        {
            long diamonds = (long)GameSession.Server.State["resources"]["5"];
            int left = (int)GameSession.Server.State["smithy_list"][0]["buytimes"];
            GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
            GameSession.Click("UIRoot/Default/BlacksmithView/Top/Scroll View/Grid/SmithItem(Clone)");
            GameSession.Click(Weapon + "Btn_BuyRight");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BuyLackPropertyView")));
            string msg = GameSession.Label("UIRoot/Pupop/BuyLackPropertyView/Center/Lab_Msg") + " " + GameSession.Label("UIRoot/Pupop/BuyLackPropertyView/Center/Btn_Buy/Lab_Cost");
            GameSession.Click("UIRoot/Pupop/BuyLackPropertyView/Center/Btn_Buy");
            Assert.True(GameSession.Frames(() => GameSession.Label(Weapon + "Bg/Container/Sprite/Slider/Lab_CanBuyNumTip") == "You can buy up to " + (left - 1) + "."));

            Assert.Equal("You need 2 more forging value. Buy it with diamonds? 2", msg);
            Assert.Equal(diamonds - 2, (long)GameSession.Server.State["resources"]["5"]);
            Assert.Equal(diamonds - 2, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.Equal(0, DatabaseManager.PlayerDatabase.Player.forgingValues);
        }
        finally
        {
            WayHome.CloseScreens();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J063: the own castle's Protection on the map asks for the protection times (4101) and opens
    /// ProtectTowerView: not protected now, and the 8-hour protection on offer for 50 diamonds.
    /// </summary>
    [Fact]
    public void TheCastlesProtectionOpensFromTheMap()
    {
        const string View = "UIRoot/Pupop/ProtectTowerView/Center/";
        WorldMapTests.EnterMap();
        try
        {
            GameSession.TapTile(300, 400);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_Defend");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ProtectTowerView")));
            string shown = GameSession.Label(View + "Lab_Title") + "|" + GameSession.Label(View + "Lab_State") + "|"
                + GameSession.Label(View + "Scroll View/Grid/1032701/Lab_Name") + "|" + GameSession.Label(View + "Scroll View/Grid/1032701/Btn_Buy/Lab_Price");
            GameSession.Click(View + "Btn_Close");

            Assert.Equal("Protection||8-hour protection|50", shown);
            Assert.False(UIManager.Instance.IsShowView("ProtectTowerView"));
            Assert.False(DatabaseManager.ShopItemDataBase.isSend);
        }
        finally
        {
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J104: Reports → Resource transports lists the transport to Iron Wolf with what was sent; the
    /// list's delete button clears the whole category (2528) on the server and back to the overview.
    /// </summary>
    [Fact]
    public void TheTransportReportsAreCleared()
    {
        const string Row = "UIRoot/Default/WarInfoListView/Top/ScrollViews/WarInfo_ResourcesItem/";
        GameSession.LoggedIn();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
            GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
            GameObject transports = null;
            Assert.True(GameSession.Frames(() => (transports = Category("Resource transports")) != null));
            GameSession.ClickObject(transports);
            Assert.True(GameSession.Frames(() => Scene.Find(Row.TrimEnd('/')) != null));
            string sent = GameSession.Label(Row + "Lab_otherName") + " " + GameSession.Label(Row + "Lab_Coin") + " " + GameSession.Label(Row + "Lab_Wood")
                + " " + GameSession.Label(Row + "Lab_Stone") + " " + GameSession.Label(Row + "Lab_Steel");
            GameSession.Click("UIRoot/Default/WarInfoListView/Top/Btn_DeteleMsg");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarInfoView")));

            Assert.Equal("Iron Wolf 3K 2K 1K 500", sent);
            Assert.DoesNotContain(GameSession.Server.State["reports"].AsArray(), r => (int)r["eventType"] == (int)BattleEvent.RESOURCE_TRANSPORT_GO);
            Assert.True(GameSession.Frames(() => Category("Resource transports") == null));
        }
        finally
        {
            WayHome.CloseScreens();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J104: Reports → Defences → Iron Wolf's attack on the castle holds a defence reward of 30
    /// diamonds; Claim takes them (2526) and the button says so.
    /// </summary>
    [Fact]
    public void ADefenceReportsRewardIsCollected()
    {
        const string Reward = "UIRoot/Default/WarInfoDetailView/Top/Scroll View/WarInfoDetailView_ResistRewardInfo/";
        GameSession.LoggedIn();
        try
        {
            long diamonds = (long)GameSession.Server.State["resources"]["5"];
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Mail");
            GameSession.Click("UIRoot/Default/InformationView/Bottom/Grid/Btn_WarInfo");
            GameObject defences = null;
            Assert.True(GameSession.Frames(() => (defences = Category("Defences")) != null));
            GameSession.ClickObject(defences);
            // The list shows the defence, with its diamond mark, once its page (2524) is in.
            const string Item = "UIRoot/Default/WarInfoListView/Top/Scroll View/WarInfo_Item";
            Assert.True(GameSession.Frames(() => Scene.Find(Item + "/Item/Tip_Damond") != null));
            GameSession.Click(Item);
            Assert.True(GameSession.Frames(() => Scene.Find(Reward + "Btn_GetReward") != null));
            string reward = GameSession.Label(Reward + "ImgDamond/Lbl_Count");
            GameSession.Click(Reward + "Btn_GetReward");
            Assert.True(GameSession.Frames(() => GameSession.Label(Reward + "Btn_GetReward/Lbl_Get") == "Claimed"));

            Assert.Equal("×30", reward);
            Assert.Equal(diamonds + 30, (long)GameSession.Server.State["resources"]["5"]);
            Assert.Equal(diamonds + 30, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        }
        finally
        {
            WayHome.CloseScreens();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The reports overview's row of a category, by its title.</summary>
    private static GameObject Category(string title)
    {
        return Scene.Find("UIRoot/Default/WarInfoView/Top/Scroll View")?.GetComponentsInChildren<Transform>().Select(t => t.gameObject)
            .FirstOrDefault(g => g.name == "WarInfoCommon" && g.activeInHierarchy && g.transform.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>().text == title);
    }
}

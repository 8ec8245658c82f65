using System.Linq;
using Xunit;

/// <summary>The blacksmith (J052), the player's way.</summary>
public class BlacksmithTests
{
    private const string Smith = "UIRoot/Default/BlacksmithView/";

    /// <summary>
    /// J052: the blacksmith lists its weapons on offer (6020) and its three chests with their prices (SmithyConfig); a chest shows what
    /// it holds (UIBuyBoxView), and buying it (6007) takes its diamonds and opens it (UIBoxView): the
    /// forging value it gave and the equipment drawn, which "Claim" takes into the storage. A weapon
    /// (UIBuyWeaponView) is then bought once (6005) for forging value: one purchase less, the next
    /// dearer, and a piece of it held; the price icon sits beside the cost label.
    /// </summary>
    [Fact]
    public void AChestBoughtGivesForgingValueAndEquipment()
    {
        EventSteps.InCity();
        // The menu's buttons read the titles of the views they open, and only those four are there.
        Assert.Equal("Blacksmith", GameSession.Label("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView/Label"));
        Assert.Equal(4, Scene.Find("UIRoot/Default/MainUIView/Menu/Grid").transform.childCount);
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BlacksmithView")));
        string chest = GameSession.Label(Smith + "Bottom/Spr_Bottom/Container/BOX1/Label") + " " + GameSession.Label(Smith + "Bottom/Spr_Bottom/Container/BOX1/Btn_Buy1/Lab_Buy");
        long diamonds = (long)GameSession.Server.State["resources"]["5"];
        int owned = GameSession.Server.State["old_equipment"].AsArray().Count;
        GameSession.Click(Smith + "Bottom/Spr_Bottom/Container/BOX1");
        Assert.True(UIManager.Instance.IsShowView("UIBuyBoxView"));
        string holds = GameSession.Label("UIRoot/Secondary/UIBuyBoxView/Center/Bg/Sprite/Sprite1/Lab_Count") + " " + GameSession.Label("UIRoot/Secondary/UIBuyBoxView/Center/Bg/Sprite/Sprite2/Lab_Count");
        GameSession.Click("UIRoot/Secondary/UIBuyBoxView/Center/Btn_Buy");
        const string drawn = "UIRoot/Secondary/UIBoxView/Top/TweenScale/Scroll View/Grid/SmithyEquipItem(Clone)";
        Assert.True(GameSession.Frames(() => Scene.Find(drawn) != null));
        string forging = GameSession.Label("UIRoot/Secondary/UIBoxView/Top/Spr_TopBg/Label");
        string value = GameSession.Label(Smith + "Top/Spr_bg/Lab_value");
        GameSession.Click("UIRoot/Secondary/UIBoxView/Bottom/Btn_Receive");
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("UIBoxView")));

        int pieces = GameSession.Server.State["old_equipment"].AsArray().Count;
        int daggers = Daggers();
        int left = (int)GameSession.Server.State["smithy_list"][0]["buytimes"], price = (101 - left) * 2;
        const string Weapon = "UIRoot/Secondary/UIBuyWeaponView/Center/";
        GameSession.Click(Smith + "Top/Scroll View/Grid/SmithItem(Clone)");
        Assert.True(UIManager.Instance.IsShowView("UIBuyWeaponView"));
        string offer = GameSession.Label(Weapon + "Bg/Spr_Title/Lab_goodsName") + ": " + GameSession.Label(Weapon + "Bg/Container/Sprite/Slider/Lab_CanBuyNumTip") + " " + GameSession.Label(Weapon + "Btn_BuyRight/Lab_cost");
        // The price icon in the button is placed beside its cost label, away from the prefab's 0.
        float icon = Scene.Find(Weapon + "Btn_BuyRight/Sprite").transform.localPosition.x;
        GameSession.Click(Weapon + "Btn_BuyRight");
        Assert.True(GameSession.Frames(() => GameSession.Label(Weapon + "Bg/Container/Sprite/Slider/Lab_CanBuyNumTip") == "You can buy up to " + (left - 1) + "."));
        string next = GameSession.Label(Weapon + "Btn_BuyRight/Lab_cost");
        GameSession.Click(Weapon + "Btn_Back");
        string after = GameSession.Label(Smith + "Top/Spr_bg/Lab_value");
        GameSession.Click(Smith + "Top/Btn_Back");

        Assert.Equal("Iron chest 200", chest);
        Assert.Equal("15-319 ×1", holds);
        Assert.Equal(diamonds - 200, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal(diamonds - 200, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.InRange(int.Parse(forging), 15, 319);
        Assert.Equal(forging, value);
        Assert.Equal("Rusty Dagger: You can buy up to " + left + ". " + price, offer);
        Assert.Equal((price + 2).ToString(), next);
        Assert.NotEqual(0f, icon);
        Assert.Equal((int.Parse(forging) - price).ToString(), after);
        Assert.Equal(left - 1, (int)GameSession.Server.State["smithy_list"][0]["buytimes"]);
        Assert.Equal(owned + 1, pieces);
        Assert.Equal(daggers + 1, Daggers());
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>How many Rusty Daggers (EquipmentConfig 10201101) the server says the player holds.</summary>
    private static int Daggers()
    {
        return GameSession.Server.State["old_equipment"].AsArray().Where(p => (int)p["id"] == 10201101).Sum(p => (int)p["num"]);
    }
}

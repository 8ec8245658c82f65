/*
 * Tests the dragon cliff by driving the game through its UI. The main test hatches an egg, pays
 * diamonds to hatch it at once, accepts the dragon, checks its attack buff, then dismisses it. It
 * then hatches a second egg and gives that dragon to Iron Wolf. Last, it logs in as a lord whose
 * egg hatches on its own timer while the cliff view stays open. HatchAndOpen holds the hatch path
 * used twice, GiveRow finds a friend in the give list, and Eggs counts egg items so the test can
 * check that two were spent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job J124: the dragon cliff: an egg hatches, the dragon is accepted, its buff shown, dismissed, and one given away; an egg hatches in the open cliff.</summary>
public class DragonCliffTests
{
    /// <summary>
    /// Building areas passed to SelectBuilding: the cliff itself, and the first dragon place, which
    /// shows the accepted dragon.
    /// </summary>
    private const int CliffArea = 4;
    private const int FirstPlaceArea = 6;
    private const string Buff = "UIRoot/Secondary/DragonBuffView/";
    private const string Accept = "UIRoot/Secondary/AcceptDragonView/Center/";

    [Fact]
    public void AnEggHatchesItsDragonIsAcceptedDismissedAndAnotherGiven()
    {
        GameSession.LoggedIn();
        // Only exceptions logged after this point are checked at the end, so errors from earlier
        // tests do not fail this one.
        int exceptions = EngineLoop.Exceptions.Count;
        int eggs = Eggs();
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        HatchAndOpen();
        Assert.Equal("Green Wyvern", GameSession.Label(Accept + "Sprite/Lab_DragonName"));
        Assert.Equal("+5%Attack", GameSession.Label(Accept + "Sprite/Lab_Add"));
        GameSession.Click(Accept + "Btn_Accept");
        Assert.True(GameSession.Frames(() => DatabaseManager.DragonCliffDatabase.GetIsOnClick(1)));

        // The cliff shows the dragon's buff; the dragon's place shows it, and Dismiss sends it off.
        GameSession.SelectBuilding(CliffArea);
        Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Lab_Buff") == "Attack +5%\n"), Scene.Screen());
        // A +5% attack buff is stored as a fraction, so 0.05 is expected, compared to 3 decimal
        // places.
        Assert.Equal(0.05f, DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAtkAdd), 3);
        GameSession.Click(Buff + "Top/Btn_Back");
        GameSession.SelectBuilding(FirstPlaceArea);
        Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Lab_Egg") == "Green Wyvern"), Scene.Screen());
        GameSession.Click(Buff + "Center/Btn_Delete");
        // GetIsOnClick(1) going false confirms the first place was emptied by Dismiss, not only
        // that the view closed.
        Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("DragonBuffView") && !DatabaseManager.DragonCliffDatabase.GetIsOnClick(1)));
        Assert.Equal(0f, DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAtkAdd));

        // The second egg's dragon goes to a friend.
        HatchAndOpen();
        GameSession.Click(Accept + "Btn_Give");
        GameObject row = null;
        Assert.True(GameSession.Frames(() => (row = GiveRow("Iron Wolf")) != null), Scene.Screen());
        GameSession.ClickObject(row.transform.Find("Btn_Give").gameObject);
        // A completed gift shows on both sides: the server state has no cliff dragon and the
        // client's dragon id is back to 0.
        Assert.True(GameSession.Frames(() => GameSession.Server.State["dragon"]["cliff"] == null && DatabaseManager.DragonCliffDatabase.iDragonID == 0));
        Assert.Equal(eggs - 2, Eggs());
        // Each HatchAndOpen pays 48 diamonds for "Hatch now", so two hatches cost 96. For example,
        // a balance of 1000 must end at 904.
        Assert.Equal(diamonds - 2 * 48, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        GameSession.Click("UIRoot/Secondary/AcceptDragonView/Top/Mask");
        Assert.False(UIManager.Instance.IsShowView("AcceptDragonView"));

        // An egg of five seconds' hatch (player.json's hatcher0001): the open cliff shows its dragon hatched when the time is up (8210).
        LordSteps.LogInAs("hatcher0001");
        try
        {
            GameSession.SelectBuilding(CliffArea);
            Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Hatch"), Scene.Screen());
            GameSession.Click(Buff + "Center/Btn_Hatch");
            // "Hatch now" shows while the egg's timer runs. No further click is made, so reaching
            // "Open" below proves the timer finished the hatch by itself.
            Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Hatch now"), Scene.Screen());
            Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Lab_Egg") == "A dragon has hatched!" && GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Open"), Scene.Screen());
            GameSession.Click(Buff + "Top/Btn_Back");
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
        Assert.Empty(EngineLoop.Exceptions.Skip(exceptions));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>The give list's row of the lord with that name, or null.</summary>
    private static GameObject GiveRow(string name)
    {
        GameObject grid = Scene.Find("UIRoot/Secondary/DragonGiveView/Center/Scroll View/Grid");
        // The null check keeps this usable as a polling condition: before the give view exists it
        // returns null and Frames keeps waiting.
        for (int i = 0; grid != null && i < grid.transform.childCount; i++)
        {
            Transform row = grid.transform.GetChild(i);
            // Names must match the row label's text exactly.
            if (row.Find("Lab_Name").GetComponent<UILabel>().text == name) return row.gameObject;
        }
        return null;
    }

    private static int Eggs()
    {
        // Returns 0 when the egg item is absent, so the before-and-after count stays valid after
        // the last egg is used.
        return DatabaseManager.ItemDatabase.HasItem(1033621) ? DatabaseManager.ItemDatabase.GetItem(1033621).Number : 0;
    }

    /// <summary>From the cliff: an egg hatches, hatches now for diamonds, and the hatched dragon is opened (BlackView, OK).</summary>
    private static void HatchAndOpen()
    {
        GameSession.SelectBuilding(CliffArea);
        Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Hatch"), Scene.Screen());
        GameSession.Click(Buff + "Center/Btn_Hatch");
        Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Hatch now"), Scene.Screen());
        GameSession.Click(Buff + "Center/Btn_Hatch");
        Assert.True(GameSession.Frames(() => GameSession.Label(Buff + "Center/Btn_Hatch/Label") == "Open"), Scene.Screen());
        GameSession.Click(Buff + "Center/Btn_Hatch");
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/Secondary/BlackView/Bottom/Spr_Btn") != null), Scene.Screen());
        GameSession.Click("UIRoot/Secondary/BlackView/Bottom/Spr_Btn");
        // Waits only until the accept view's name label exists; callers check its text themselves.
        Assert.True(GameSession.Frames(() => GameSession.Label(Accept + "Sprite/Lab_DragonName") != null), Scene.Screen());
    }
}

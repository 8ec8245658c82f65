using UnityEngine;
using Xunit;

/// <summary>
/// Moving the castle on the world map (J119), the market's trade routes (J123) and the dragon cliff
/// (J124), as the player reaches them.
/// </summary>
public class MoveCityAndTradeTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Move = "UIRoot/Secondary/MapMoveCityView/Frame/";
    private const string Tip = "UIRoot/Pupop/MoveCityTipView/Center/";

    /// <summary>
    /// J119: a tap on a free tile, Move castle: MapMoveCityView shows the tile and the price, the
    /// tip pays diamonds; the server puts the castle there and takes the price. Then back home the
    /// same way.
    /// </summary>
    [Fact]
    public void TheCastleMovesToAFreeTileForDiamonds()
    {
        WorldMapTests.EnterMap();
        try
        {
            long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
            MoveTo(302, 402);
            Assert.Equal(302, (int)GameSession.Server.State["position"]["x"]);
            Assert.Equal(402, (int)GameSession.Server.State["position"]["y"]);
            Assert.Equal(diamonds - 100, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            Assert.False(UIManager.Instance.IsShowView("MapMoveCityView"));
            MoveTo(300, 400);
            Assert.Equal(400, DatabaseManager.PlayerDatabase.Player.posY);
        }
        finally
        {
            WorldMapTests.LeaveMap("MoveCityTipView", "MapMoveCityView", "MapOperateView", "AlertView");
        }
    }

    private static void MoveTo(int x, int y)
    {
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
        GameSession.Click(Menu + "Btn_MoveCity");
        Assert.True(UIManager.Instance.IsShowView("MapMoveCityView"));
        Assert.Equal("X:" + x + " Y:" + y, GameSession.Label(Move + "Position/Label"));
        Assert.Equal("100", GameSession.Label(Move + "MoveCityBtn/Price"));
        GameSession.Click(Move + "MoveCityBtn");
        Assert.Equal("Move your castle to this tile?", GameSession.Label(Tip + "Lab_Info"));
        GameSession.Click(Tip + "Btn_Diamond");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.posX == x));
    }
}

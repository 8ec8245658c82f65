using UnityEngine;
using Xunit;

/// <summary>
/// The world map's look-ups as the player reaches them: a lord on a tile (J112), the mini map
/// (J111), the rally (J116), the search (J110) and the dragon nest / black land information (J122).
/// The server holds the lord Iron Wolf (no alliance) at 296,397; the castle is at 300,400.
/// </summary>
public class MapLookupTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Lord = "UIRoot/Default/OtherThaneDetailView/";

    /// <summary>
    /// J112: tap Iron Wolf's castle, Lord details: the server's lord (2512) opens his profile with
    /// the name and level it holds.
    /// </summary>
    [Fact]
    public void LordDetailsOnACastleShowTheLordsProfile()
    {
        WorldMapTests.EnterMap();
        try
        {
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_LordDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")
                && GameSession.Label(Lord + "Top/Label_Name") == "Iron Wolf"));
            Assert.Contains(Lord + "Bottom/ProgressBar/SpLvbg/Label \"8\"", Scene.Screen());
        }
        finally
        {
            WorldMapTests.LeaveMap("OtherThaneDetailView", "MapOperateView");
        }
    }
}

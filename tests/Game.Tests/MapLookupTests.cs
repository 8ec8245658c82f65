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

    /// <summary>
    /// J111: in the alliance Silver Hawks (joined from the finder), the world map's mini map button
    /// opens the mini map; the server's markers of the alliance (2505) put the member Hawk Lord's
    /// castle (303,402) on it; a tap there opens the world map at that place.
    /// </summary>
    [Fact]
    public void TheMiniMapShowsTheAllianceAndATapOpensTheMapThere()
    {
        GameSession.LoggedIn();
        AllianceSteps.Leave();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        Assert.True(GameSession.Frames(() => AllianceSteps.Row(Join, "NameLab", "Silver Hawks", "Btn_Join") != null));
        AllianceSteps.Tap(AllianceSteps.Row(Join, "NameLab", "Silver Hawks", "Btn_Join"));
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.allianceId == "A20001"));
        AllianceSteps.BackToCity();
        WorldMapTests.EnterMap();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Btn_MiniMap");
            Assert.Equal(5, GameMain.instance.fsm.State);
            Assert.True(GameSession.Frames(() => Scene.Find(Marker) != null));
            Assert.Contains("UIRoot/Scene/MiniMapResRegion(Clone)/Label \"Level 1 resources\"", Scene.Screen());
            GameSession.Tap(Camera.main.WorldToScreenPoint(Scene.Find(Marker).transform.position));
            Assert.True(GameSession.Frames(() => GameMain.instance.fsm.State == 3 && DatabaseManager.MapDatabase.GetMapData(303, 402) != null));
            Assert.Equal("Hawk Lord", DatabaseManager.MapDatabase.GetMapData(303, 402).mapUser.nickname);
        }
        finally
        {
            WorldMapTests.LeaveMap("MapOperateView");
            AllianceSteps.Leave();
        }
    }

    private const string Join = "UIRoot/Default/JoinAllianceView/Center/ScrollView";
    private const string Marker = "MiniMap/AllianceContainer/303_402";
}

using UnityEngine;
using Xunit;

/// <summary>
/// Chat, mail and the world map, as the player reaches them from MainUIView.
/// </summary>
public class ChatMailMapTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";

    /// <summary>
    /// J107: the map button enters the world map; the tiles around the castle come from the server
    /// (2501) into MapDatabase: the own castle, a lord of an alliance and one without, resources,
    /// monsters and a dragon nest, each on its tile.
    /// </summary>
    [Fact]
    public void TheMapButtonEntersTheWorldMapAndLoadsTheTilesAroundTheCastle()
    {
        GameSession.LoggedIn();
        try
        {
            WorldMapTests.EnterMap();
            Assert.Equal(3, GameMain.instance.fsm.State);

            MapData castle = Seen(300, 400, eMapType.User);
            Assert.Equal((string)GameSession.Server.State["name"], castle.mapUser.nickname);
            MapData hawk = Seen(303, 402, eMapType.User);
            Assert.Equal("Hawk Lord", hawk.mapUser.nickname);
            Assert.Equal("SHK", hawk.mapUser.gname);
            MapData wolf = Seen(296, 397, eMapType.User);
            Assert.Equal("Iron Wolf", wolf.mapUser.nickname);
            Assert.Equal(string.Empty, wolf.mapUser.gname);
            Assert.True(wolf.mapUser.isCanAtt);
            Assert.Equal("Gold mine", Seen(302, 398, eMapType.Resource).mapRes.resName);
            Seen(304, 405, eMapType.DragonNest);
            Assert.Equal("Knight Lv.1", Seen(301, 404, eMapType.Monster).mapMonster.Name);
            Assert.Contains(MainUI + "BottomLeft/Btn_Map/Label \"" + LanguageManager.Instance.GetLanguage("City") + "\"", Scene.Screen());
            GameSession.Click(MainUI + "BottomLeft/Btn_Map");
        }
        finally
        {
            WayHome.Go();
        }
        Assert.Equal(2, GameMain.instance.fsm.State);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void TheChatButtonOpensWorldChatWithTheServersHistory()
    {
        GameSession.LoggedIn();
        try
        {
            GameSession.Click(MainUI + "Bottom/Chat");
            Assert.True(UIManager.Instance.IsShowView("ChatView"));
            Assert.Equal(ChatType.World, DatabaseManager.ChatDatabase.nowType);

            // The world page (2307) comes from the server into ChatDatabase.
            Assert.True(GameSession.Frames(() => DatabaseManager.ChatDatabase.GetChatData(ChatType.World).Count > 0));
            // Its oldest line (a test that founds an alliance adds the founding notice after it).
            ChatData line = DatabaseManager.ChatDatabase.GetFirstData(ChatType.World);
            Assert.Equal("Lady Ash", line.nickName);
            Assert.Equal("Hello from the world channel", line.message);
            Assert.Contains("/Msg \"", Scene.Screen());
            Assert.Contains("Hello from the world channel", Scene.Screen());
            Assert.Contains("ChatView/Top/Title/Label \"" + LanguageManager.Instance.GetLanguage("WorldChatTittle") + "\"", Scene.Screen());
            WayHome.Close("ChatView", "UIRoot/Default/ChatView/Top/Btn_Back");
        }
        finally
        {
            WayHome.Go();
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// The tile once a drag has brought it on the screen (the map asks for what lies around the view,
    /// and keeps a monster only while it is in view), of the given kind.
    /// </summary>
    private static MapData Seen(int x, int y, eMapType type)
    {
        float wx, wz;
        HexUtils.GridToWorld(x, y, out wx, out wz);
        GameSession.OnScreen(new Vector3(wx, 0f, wz));
        Assert.True(GameSession.Frames(() => Tile(x, y) == type), "no " + type + " at " + x + "," + y);
        return DatabaseManager.MapDatabase.GetMapData(x, y);
    }

    /// <summary>What the map holds on a tile (-1: nothing).</summary>
    private static eMapType Tile(int x, int y)
    {
        MapData tile = DatabaseManager.MapDatabase.GetMapData(x, y);
        return tile == null ? (eMapType)(-1) : tile.type;
    }
}

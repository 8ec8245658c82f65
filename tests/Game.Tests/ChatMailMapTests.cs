using UnityEngine;
using Xunit;

/// <summary>
/// Chat, mail and the world map, as the player reaches them from MainUIView.
/// </summary>
public class ChatMailMapTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";

    [Fact]
    public void TheMapButtonEntersTheWorldMapAndLoadsTheOwnCastleTile()
    {
        GameSession.LoggedIn();
        try
        {
            GameSession.Click(MainUI + "BottomLeft/Btn_Map");
            Assert.Equal(3, GameMain.instance.fsm.State);

            // The tiles around the castle come from the server (2501) into MapDatabase.
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(300, 400) != null));
            MapData castle = DatabaseManager.MapDatabase.GetMapData(300, 400);
            Assert.Equal(eMapType.User, castle.type);
            Assert.Equal((string)GameSession.Server.State["name"], castle.mapUser.nickname);
            Assert.Contains(MainUI + "BottomLeft/Btn_Map/Label \"" + LanguageManager.Instance.GetLanguage("City") + "\"", Scene.Screen());
        }
        finally
        {
            BackToCity();
        }
        Assert.Equal(2, GameMain.instance.fsm.State);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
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
            ChatData line = DatabaseManager.ChatDatabase.GetMsgData(ChatType.World, -1, 0);
            Assert.Equal("Lady Ash", line.nickName);
            Assert.Equal("Hello from the world channel", line.message);
            Assert.Contains("/Msg \"", Scene.Screen());
            Assert.Contains("Hello from the world channel", Scene.Screen());
            Assert.Contains("ChatView/Top/Title/Label \"" + LanguageManager.Instance.GetLanguage("WorldChatTittle") + "\"", Scene.Screen());
        }
        finally
        {
            GameSession.Click("UIRoot/Default/ChatView/Top/Btn_Back");
            if (UIManager.Instance.IsShowView("ChatView"))
            {
                UIManager.Instance.HideView("ChatView");
            }
            GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView"), 5);
        }
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>
    /// The map button again, as the player goes home.
    /// </summary>
    private static void BackToCity()
    {
        if (GameMain.instance.fsm.State == 3)
        {
            GameSession.Click(MainUI + "BottomLeft/Btn_Map");
        }
        if (GameMain.instance.fsm.State != 2)
        {
            GameMain.instance.fsm.State = 4;
        }
        GameSession.Frames(() => UIManager.Instance.IsShowView("MainUIView"), 5);
    }
}

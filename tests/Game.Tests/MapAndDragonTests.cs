using UnityEngine;
using Xunit;

/// <summary>
/// Looking up another lord (J112), as the player does it from a head in world chat.
/// </summary>
public class MapAndDragonTests
{
    private const string MainUI = "UIRoot/Default/MainUIView/";

    /// <summary>
    /// J112: in world chat, a tap on another lord's head asks the server for that lord
    /// (SendQueryLordInfo) and opens the lord's profile with the name, alliance tag and level the
    /// server holds; the profile's back button returns to the city.
    /// </summary>
    [Fact]
    public void TappingALordsHeadInChatShowsTheLordsProfile()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.Click(MainUI + "Bottom/Chat");
        Assert.True(GameSession.Frames(() => HeadOf("Lady Ash") != null));
        GameSession.Click(HeadOf("Lady Ash"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")
            && Scene.Find(Lord + "Top/Label_Name").GetComponent<UILabel>().enabled));
        string screen = Scene.Screen();
        GameSession.Click(Lord + "Top/Btn_Back");
        // The profile's Back returns to the chat it was opened from, whose Back to the city.
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("ChatView"), 1)) GameSession.Click("UIRoot/Default/ChatView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.Contains(Lord + "Top/Label_Name \"(ASH)Lady Ash\"", screen);
        Assert.Contains(Lord + "Bottom/ProgressBar/SpLvbg/Label \"3\"", screen);
        Assert.Contains(Lord + "Bottom/ProgressBar/Label \"120/900\"", screen);
        Assert.Contains(Lord + "Bottom/Btn_Friend/Label \"Add friend\"", screen);
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    /// <summary>
    /// J112: on another lord's profile, a tap on an empty equipment slot (Lady Ash wears nothing)
    /// opens nothing and throws nothing.
    /// </summary>
    [Fact]
    public void ATapOnAnEmptyEquipmentSlotOfALordsProfileOpensNothing()
    {
        GameSession.LoggedIn();
        int exceptions = EngineLoop.Exceptions.Count;
        GameSession.Click(MainUI + "Bottom/Chat");
        Assert.True(GameSession.Frames(() => HeadOf("Lady Ash") != null));
        GameSession.Click(HeadOf("Lady Ash"));
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("OtherThaneDetailView")
            && Scene.Find(Lord + "Top/Label_Name").GetComponent<UILabel>().enabled));
        GameSession.Click(Lord + "Top/Bg2/Equipments/Slot1/Add1");
        GameSession.Frames(() => false, 1);
        bool opened = UIManager.Instance.IsShowView("ThaneEquipDetailView");
        GameSession.Click(Lord + "Top/Btn_Back");
        if (GameSession.Frames(() => UIManager.Instance.IsShowView("ChatView"), 1)) GameSession.Click("UIRoot/Default/ChatView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.False(opened);
    }

    private const string Lord = "UIRoot/Default/OtherThaneDetailView/";

    /// <summary>
    /// The path of the head (portrait) on the world-chat line of the named sender, its row counted
    /// (ChatMsgItem#N): the rows share one name, and the first may be another sender's.
    /// </summary>
    internal static string HeadOf(string sender)
    {
        const string list = "UIRoot/Default/ChatView/Top/ChatScroll";
        for (int n = 1; Scene.Find(list + "/ChatMsgItem#" + n) != null; n++)
        {
            string row = list + "/ChatMsgItem#" + n;
            if (GameSession.Label(row + "/Name") == sender && Scene.Find(row + "/Icon/CommonHeadItem/Texture") != null)
            {
                return row + "/Icon/CommonHeadItem/Texture";
            }
        }
        return null;
    }
}

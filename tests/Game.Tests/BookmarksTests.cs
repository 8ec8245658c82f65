using Xunit;

/// <summary>
/// J109's bookmarks list, opened from the tools of another server's map (its re-login runs where the other
/// cross-server tests' do), and J128's record of the friends invited.
/// </summary>
public partial class CrossServerTests
{
    private const string Folder = "UIRoot/Secondary/CollectionFolderView/";

    /// <summary>
    /// J109: on server 2's map (gone to from the own map) the bookmark button opens the bookmarks list with
    /// the roamer's two tiles kept by the server, newest first: Iron Wolf's castle and an empty place, each
    /// with its place; a deleted one leaves the list at once; the Enemies tab names Sir Blade,
    /// who attacked the castle, at his place; Back leaves it for the map; from the list again,
    /// Iron Wolf's place opens the own map there, the leaving of server 2's map answered at once (2531).
    /// </summary>
    [Fact]
    public void TheBookmarksListShowsTheTilesKept()
    {
        ToServer2("roamer000001", true);
        try
        {
            GameSession.Click(Cross + "BottomLeft/Btn_CrossPVP/Btn_Collect");
            Assert.True(GameSession.Frames(() => Scene.Find(Folder + "Center/BackGround/Frame/Scroll View/CollectionFolderItem") != null), Scene.Screen());
            const string rows = Folder + "Center/BackGround/Frame/Scroll View/";
            Assert.Equal("(Lv.12)Iron Wolf", GameSession.Label(rows + "CollectionFolderItem#1/Item/ImgName/Lbl_Title"));
            Assert.Equal("[u](X:296 Y:397)[/u]", GameSession.Label(rows + "CollectionFolderItem#1/Item/Btn_Pos"));
            Assert.Equal(LanguageManager.Instance.GetLanguage("EmptyGround"), GameSession.Label(rows + "CollectionFolderItem#2/Item/ImgName/Lbl_Title"));
            Assert.Equal("[u](X:310 Y:405)[/u]", GameSession.Label(rows + "CollectionFolderItem#2/Item/Btn_Pos"));
            Assert.Equal("Bookmarks", GameSession.Label(Folder + "Center/BackGround/Frame/Top/Lbl_Title"));
            GameSession.Click(rows + "CollectionFolderItem#2/Btn_Delete");
            Assert.True(GameSession.Frames(() => Scene.Find(rows + "CollectionFolderItem#2") == null), Scene.Screen());
            Assert.Single(GameSession.Server.StateOf("roamer000001")["favorites"].AsArray());
            // The Enemies tab names Sir Blade, who attacked the castle (the roamer's defence report), at his place.
            GameSession.Click(Folder + "Center/BackGround/Frame/Bottom/Btn_Enemy");
            Assert.True(GameSession.Frames(() => Scene.Find(rows + "CollectionFolderItem/Item/ImgName/Lbl_Title")?.GetComponent<UILabel>().text == "(Lv.1)Sir Blade"), Scene.Screen());
            Assert.Equal("[u](X:150 Y:160)[/u]", GameSession.Label(rows + "CollectionFolderItem/Item/Btn_Pos"));

            GameSession.Click(Folder + "Top/Btn_Back");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("CrossServerView")));
            GameSession.Click(Cross + "BottomLeft/Btn_CrossPVP/Btn_Collect");
            Assert.True(GameSession.Frames(() => Scene.Find(rows + "CollectionFolderItem") != null));
            GameSession.Click(rows + "CollectionFolderItem/Item/Btn_Pos");
            int x = 0, y = 0;
            Assert.True(GameSession.Frames(() =>
            {
                HexUtils.WorldToGrid(GameMain.instance.SceneCtl.Point.x, GameMain.instance.SceneCtl.Point.z, out x, out y);
                return x == 296 && y == 397 && !DatabaseManager.WorldMapDatabase.isCrossServer;
            }), x + "," + y);
            Assert.True(EventSteps.GameSeconds(() => !UIManager.Instance.IsShowView("WaitView"), 2), "2531 left waiting");
        }
        finally
        {
            LordSteps.LogInAs(GameSession.Account);
        }
    }
}

/// <summary>J128's record of the friends invited, from the sign-in ship's invite screen.</summary>
public class InviteRecordTests
{
    private const string Record = "UIRoot/Default/FBInviteRecordView/Top/";

    /// <summary>
    /// J128: the invite screen's record lists the three friends the server holds as invited: server, name and
    /// castle level each; its Back goes to the chests again and theirs home.
    /// </summary>
    [Fact]
    public void TheInviteRecordListsTheFriendsInvited()
    {
        EventSteps.InCity();
        GameSession.SelectBuilding(3);
        GameSession.ClickMenuOption("Invite");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FBInviteView")));
        GameSession.Click("UIRoot/Default/FBInviteView/Bottom/Btn_InviteRecord");
        Assert.True(GameSession.Frames(() => Scene.Find(Record + "UIScrollView/UIGrid/FBInviteRecordItem(Clone)") != null), Scene.Screen());
        const string row = Record + "UIScrollView/UIGrid/FBInviteRecordItem(Clone)#";
        Assert.Equal("Brook", GameSession.Label(row + "1/Lab_Show2"));
        Assert.Equal("Lv.5", GameSession.Label(row + "1/Lab_Show3"));
        Assert.Equal("Wren", GameSession.Label(row + "2/Lab_Show2"));
        Assert.Equal("10002", GameSession.Label(row + "3/Lab_Show1"));
        Assert.Equal("Ash", GameSession.Label(row + "3/Lab_Show2"));
        GameSession.Click(Record + "Title/Btn_Back");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("FBInviteView")));
        GameSession.Click("UIRoot/Default/FBInviteView/Top/Btn_Back");
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}

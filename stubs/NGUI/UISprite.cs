// Stand-in for NGUI's UISprite (NGUI, not in the repository): a sprite named within an atlas. Nothing
// is drawn; the name and atlas are kept for the game and the host's screen listing.
public class UISprite : UIBasicSprite
{
    private UIAtlas mAtlas;
    private string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

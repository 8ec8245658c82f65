// Stand-in for NGUI's UIBasicSprite (NGUI, not in the repository): the shared base of UISprite and
// UITexture, with the fill amount of filled sprites.
public abstract class UIBasicSprite : UIWidget
{
    protected float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}

// Stand-in for NGUI's UITexture (NGUI, not in the repository): a widget showing one texture; the
// texture is only kept.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

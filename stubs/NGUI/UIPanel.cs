// Stand-in for NGUI's UIPanel (NGUI, not in the repository): depth, alpha, render queue and the clip
// rectangle of a group of widgets. The clip rectangle (SetRect, clipOffset) gives the panel's size;
// prefabs here carry no field values, so a panel counts as clipping once SetRect has been called or
// when it carries a UIScrollView. Nothing is drawn: Invalidate and RebuildAllDrawCalls do nothing.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue
    {
        Automatic,
        StartAt,
        Explicit,
    }

    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

    private float mAlpha = 1f;
    private int mDepth;
    private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    private Vector2 mClipOffset = Vector2.zero;
    private bool mRectSet;

    private bool clips
    {
        get { return clipping != UIDrawCall.Clipping.None || mRectSet || GetComponent<UIScrollView>() != null; }
    }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>Clip rectangle: x, y of its centre, z width, w height (panel space, before clipOffset).</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set
        {
            mClipRange = value;
            mRectSet = true;
        }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The clip rectangle moved by clipOffset; the screen when the panel does not clip.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (!clips)
            {
                return new Vector4(0f, 0f, Screen.width, Screen.height);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public float width
    {
        get { return GetViewSize().x; }
    }

    public float height
    {
        get { return GetViewSize().y; }
    }

    /// <summary>Sets the clip rectangle, centre (x, y) and size, rounded as NGUI does.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        int finalWidth = Mathf.RoundToInt(width);
        int finalHeight = Mathf.RoundToInt(height);
        mRectSet = true;
        mClipRange = new Vector4(Mathf.RoundToInt(x), Mathf.RoundToInt(y), finalWidth < 2 ? 2 : finalWidth, finalHeight < 2 ? 2 : finalHeight);
    }

    public Vector2 GetViewSize()
    {
        if (!clips)
        {
            return new Vector2(Screen.width, Screen.height);
        }
        return new Vector2(mClipRange.z, mClipRange.w);
    }

    public void Invalidate(bool includeChildren)
    {
    }

    public void RebuildAllDrawCalls()
    {
    }
}

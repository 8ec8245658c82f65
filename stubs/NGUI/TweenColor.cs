// Stand-in for NGUI's TweenColor (NGUI, not in the repository): changes the widget's colour from
// `from` to `to`.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private UIWidget mWidget;

    public Color value
    {
        get
        {
            UIWidget w = target;
            return w != null ? w.color : Color.white;
        }
        set
        {
            UIWidget w = target;
            if (w != null)
            {
                w.color = value;
            }
        }
    }

    private UIWidget target
    {
        get
        {
            if (mWidget == null)
            {
                // Only this object's UIWidget is tweened, while NGUI also drives a Light,
                // SpriteRenderer or material colour.
                mWidget = GetComponent<UIWidget>();
            }
            return mWidget;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }

    public override void SetStartToCurrentValue()
    {
        from = value;
    }

    public override void SetEndToCurrentValue()
    {
        to = value;
    }
}

// Stand-in for NGUI's TweenAlpha (NGUI, not in the repository): fades the widget or panel of the
// object from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect mRect;

    public float value
    {
        get
        {
            UIRect rect = target;
            return rect != null ? rect.alpha : 1f;
        }
        set
        {
            UIRect rect = target;
            if (rect != null)
            {
                rect.alpha = value;
            }
        }
    }

    private UIRect target
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
                // Without any UIRect, NGUI falls back to a renderer's material, while here reads
                // give 1 and sets do nothing.
                if (mRect == null)
                {
                    mRect = GetComponentInChildren<UIRect>();
                }
            }
            return mRect;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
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

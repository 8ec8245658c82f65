// Stand-in for NGUI's UIProgressBar (NGUI, not in the repository): a value from 0 to 1. Changing it
// while the bar is active runs onChange with UIProgressBar.current set, as NGUI does.
using System.Collections.Generic;

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int numberOfSteps;

    protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1)
            {
                return UnityEngine.Mathf.RoundToInt(mValue * (numberOfSteps - 1)) / (float)(numberOfSteps - 1);
            }
            return mValue;
        }
        set
        {
            float val = value < 0f ? 0f : (value > 1f ? 1f : value);
            if (mValue != val)
            {
                float before = this.value;
                mValue = val;
                if (before != this.value && current == null && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
                {
                    current = this;
                    try
                    {
                        EventDelegate.Execute(onChange);
                    }
                    finally
                    {
                        current = null;
                    }
                }
            }
        }
    }
}

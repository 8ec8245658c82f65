// Stand-in for NGUI's UIButton (NGUI, not in the repository): runs onClick when clicked while enabled,
// and shows its normal or disabled sprite name on the UISprite of its object.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string mNormalSprite;
    private string mHoverSprite;
    private string mPressedSprite;
    private string mDisabledSprite;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            if (isEnabled)
            {
                SetSprite(value);
            }
        }
    }

    public string hoverSprite
    {
        get { return mHoverSprite; }
        // Hover and pressed sprites are only stored and never shown here, and no colours change,
        // whereas NGUI's UIButton switches to them on hover and press.
        set { mHoverSprite = value; }
    }

    public string pressedSprite
    {
        get { return mPressedSprite; }
        set { mPressedSprite = value; }
    }

    public string disabledSprite
    {
        get { return mDisabledSprite; }
        set
        {
            mDisabledSprite = value;
            if (!isEnabled)
            {
                SetSprite(value);
            }
        }
    }

    /// <summary>Enabled with an enabled collider; setting it switches the collider and the sprite.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            // Only a 3D Collider is checked, whereas NGUI also checks a Collider2D.
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
            SetSprite(value ? mNormalSprite : mDisabledSprite);
        }
    }

    private void SetSprite(string sp)
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sp))
        {
            sprite.spriteName = sp;
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try
            {
                EventDelegate.Execute(onClick);
            }
            finally
            {
                current = null;
            }
        }
    }
}

// Stand-in for NGUI's UIScrollView (NGUI, not in the repository): content that moves inside a clipped
// UIPanel. MoveRelative moves the content and shifts the panel's clipOffset the other way, as NGUI
// does; ResetPosition puts both back where they started. Press and Drag take a finger's drag from
// UIDragScrollView (UICamera.currentTouch.delta, one screen pixel a unit); there is no momentum here.
// Prefabs carry no field values, so movement defaults to Vertical, the usual list direction.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public delegate void OnDragNotification();

    /// <summary>The game's addition: set while something else (a page or item drag) owns the finger, so scroll views do not drag.</summary>
    public static bool IsLock;

    /// <summary>The game's addition: called with the page index the view settles on.</summary>
    public delegate void OnAdsorbNotification(int index);

    public Movement movement = Movement.Vertical;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public float scrollWheelFactor = 0.25f;

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnAdsorbNotification onAdsorbNotifiaction;

    protected UIPanel mPanel;
    protected float mScroll;
    protected bool mPressed;
    protected bool mDragStarted;

    private bool mHasStart;
    private Vector3 mStartPosition;
    private Vector2 mStartClipOffset;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    public virtual bool canMoveHorizontally
    {
        get
        {
            return movement == Movement.Horizontal || movement == Movement.Unrestricted
                || (movement == Movement.Custom && customMovement.x != 0f);
        }
    }

    public virtual bool canMoveVertically
    {
        get
        {
            return movement == Movement.Vertical || movement == Movement.Unrestricted
                || (movement == Movement.Custom && customMovement.y != 0f);
        }
    }

    private void Awake()
    {
        RecordStart();
    }

    private void RecordStart()
    {
        if (!mHasStart)
        {
            mHasStart = true;
            mStartPosition = transform.localPosition;
            mStartClipOffset = panel != null ? panel.clipOffset : Vector2.zero;
        }
    }

    /// <summary>Moves the content by relative and the clip window the other way.</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        RecordStart();
        transform.localPosition = transform.localPosition + relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            panel.clipOffset = co;
        }
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(absolute);
    }

    /// <summary>No content bounds are measured here, so nothing needs restricting.</summary>
    public virtual bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        return false;
    }

    public bool RestrictWithinBounds(bool instant)
    {
        return RestrictWithinBounds(instant, true, true);
    }

    /// <summary>Puts the content and the clip window back where they were when the view woke.</summary>
    public void ResetPosition()
    {
        RecordStart();
        mScroll = 0f;
        transform.localPosition = mStartPosition;
        if (panel != null)
        {
            panel.clipOffset = mStartClipOffset;
        }
    }

    /// <summary>The game's addition: places the content at local x (0 = first page, -350 = second).</summary>
    public void SetViewPositionX(float x)
    {
        RecordStart();
        MoveRelative(new Vector3(x - transform.localPosition.x, 0f, 0f));
    }

    /// <summary>The game's addition: forgets any press, drag and wheel state.</summary>
    public void ClearState()
    {
        mScroll = 0f;
        mPressed = false;
        mDragStarted = false;
    }

    /// <summary>A finger pressed on (or lifted from) a widget that drags this view.</summary>
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (pressed)
        {
            mPressed = true;
            mDragStarted = false;
        }
        else if (mPressed)
        {
            mPressed = false;
            if (mDragStarted)
            {
                mDragStarted = false;
                if (onDragFinished != null)
                {
                    onDragFinished();
                }
            }
        }
    }

    /// <summary>The pressed finger moved: the content follows the drag along the view's movement.</summary>
    public void Drag()
    {
        if (!mPressed || IsLock || !enabled || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null)
            {
                onDragStarted();
            }
        }
        Vector2 delta = UICamera.currentTouch.delta;
        Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        if (movement == Movement.Custom)
        {
            offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
        }
        MoveRelative(offset);
    }

    /// <summary>Mouse-wheel input: kept in mScroll as NGUI does; no momentum runs here.</summary>
    public void Scroll(float delta)
    {
        if (enabled && gameObject.activeInHierarchy && scrollWheelFactor != 0f)
        {
            mScroll += delta * scrollWheelFactor;
        }
    }
}

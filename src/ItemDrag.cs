/*
 * Implements swipe-to-open rows: swiping a row left slides its child named Item by offsetX to
 * uncover a button, and swiping right slides it back. The static dictCommonTween records the open
 * row for each DragItemType, so a swipe on one row while another row of that type is open closes
 * the other row instead. Opening locks UIScrollView, and the close tween's finish handlers unlock
 * it and clear the record; isDragging blocks new swipes while a tween plays. A button click closes
 * an open row of the type or, when none is open, calls the click callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Transform, tween and collider of the row currently open for a type.
/// </summary>
public class DragItemConfig
{
    public Transform trans;
    public TweenPosition tweenPos;
    public BoxCollider collider;

    public DragItemConfig(Transform trans, TweenPosition tweenPos, BoxCollider collider)
    {
        this.trans = trans;
        this.tweenPos = tweenPos;
        this.collider = collider;
    }
}

public class ItemDrag : MonoBehaviour
{
    public delegate void Callback();

    /// <summary>
    /// Shared by all instances; a null value means no row of that type is open.
    /// </summary>
    public static Dictionary<DragItemType, DragItemConfig> dictCommonTween = new Dictionary<DragItemType, DragItemConfig>();

    private DragItemType type;

    /// <summary>
    /// Distance in local units that the Item child slides when opened.
    /// </summary>
    private float offsetX;
    private ScrollController scrollCtl;
    private GameObject button;
    private Callback onclickCallback;

    private Transform trans;
    /// <summary>
    /// Replaces the 0.2 second slide time when above zero.
    /// </summary>
    [Range(0f, 1f)]
    public float DragDuration = 0f;
    private TweenPosition tweenPos;

    /// <summary>
    /// Closed x position of the Item child; the open position is originalXPOS - offsetX.
    /// </summary>
    private float originalXPOS = 0f;

    /// <summary>
    /// Swipes are ignored unless this is set.
    /// </summary>
    [HideInInspector]
    public bool isDrag = false;

    /// <summary>
    /// True from the start of a slide tween until it finishes.
    /// </summary>
    private bool isDragging = false;

    /// <summary>
    /// Accumulated drag vector used to judge whether a swipe is horizontal.
    /// </summary>
    private Vector2 draggingPoint;

    private Transform transItem;
    private BoxCollider collider;
    /// <summary>
    /// Collider centre at Awake, truncated to whole units; restored when a row closes.
    /// </summary>
    private int startColliderX;
    private int startColliderY;

    void Awake()
    {
        trans = transform;

        transItem = trans.Find("Item");

        collider = GetComponent<BoxCollider>();
        startColliderX = (int)collider.center.x;
        startColliderY = (int)collider.center.y;

        // The tween is added at runtime and stays disabled until played; while it is enabled a
        // slide is in progress.
        tweenPos = transItem.gameObject.AddComponent<TweenPosition>();
        tweenPos.enabled = false;
        tweenPos.duration = 0.2f;

        originalXPOS = 0;
    }

    void OnEnable()
    {
        isDragging = false;
        if (DragDuration > 0)
        {
            tweenPos.duration = DragDuration;
        }
    }

    /// <summary>
    /// Disabling snaps any open row of this type shut without animation.
    /// </summary>
    void OnDisable()
    {
        ResetPosition();
    }

    public void SetDragOffset(float offsetX)
    {
        this.offsetX = offsetX;
    }

    /// <summary>
    /// Drag handlers go on this object and the click handler on button. type must be set before any
    /// swipe, since every lookup is keyed on it.
    /// </summary>
    public void Init(DragItemType type, float offsetX, ScrollController scrollCtl, GameObject button, Callback callback = null)
    {
        this.type = type;
        this.offsetX = offsetX;
        this.scrollCtl = scrollCtl;
        this.button = button;
        this.onclickCallback = callback;

        UIEventListener.Get(gameObject).onDragStart = OnDragItemStart;
        UIEventListener.Get(gameObject).onDrag = OnDragItem;

        if (button != null)
        {
            UIEventListener.Get(button).onClick = OnclickItem;
        }
    }

    /// <summary>
    /// Closes the open row of this type at once: restores its x and collider, clears the record and
    /// unlocks scrolling. This instance's stored values are applied even when the open row is
    /// another instance.
    /// </summary>
    public void ResetPosition()
    {

        if (dictCommonTween.ContainsKey(type) && dictCommonTween[type] != null)
        {
            dictCommonTween[type].trans.localPosition = new Vector2(originalXPOS, dictCommonTween[type].trans.localPosition.y);

            dictCommonTween[type].collider.center = new Vector2(startColliderX, startColliderY);

            dictCommonTween[type] = null;

            UIScrollView.IsLock = false;
        }
    }

    /// <summary>
    /// Starts closing the open row of this type, which may be another instance, by sliding it
    /// offsetX to the right from where it is. Returns true only when that close starts; returns
    /// false when no row is open or its tween is still running.
    /// </summary>
    public bool Reset()
    {
        if (dictCommonTween[type] != null && !dictCommonTween[type].tweenPos.enabled)
        {
            if (GuideManager.instance.IsOtherGuide)
            {
                GuideManager.instance.Skip();
            }

            Transform tempTrans = dictCommonTween[type].trans;

            Vector3 curPos = tempTrans.localPosition;
            Vector2 expectPos = new Vector3(curPos.x + offsetX, curPos.y);

            dictCommonTween[type].collider.center = new Vector2(startColliderX, startColliderY);

            PlayTweenPos(false, curPos, expectPos);

            return true;
        }

        return false;
    }

    /// <summary>
    /// A pixelX of 0 restores the stored centre; any other value shifts it horizontally by that
    /// amount.
    /// </summary>
    public void SetCollider(float pixelX = 0)
    {
        if (pixelX == 0)
        {
            collider.center = new Vector2(startColliderX, startColliderY);
        }
        else
        {
            collider.center = new Vector2(startColliderX + pixelX, startColliderY);
        }
    }

    private void OnDragItemStart(GameObject go)
    {
        if (isDragging)
        {
            return;
        }

        // Seeds the direction estimate with the touch's total movement so far.
        draggingPoint = UICamera.currentTouch.totalDelta;
    }

    private void OnDragItem(GameObject go, Vector2 delta)
    {
        if (isDragging)
        {
            return;
        }

        draggingPoint += delta;

        // A step needs at least 5 units of horizontal motion, and the angle between the
        // accumulated drag and the step's horizontal direction must be at most 15 degrees.
        // Example: an accumulated drag of (20, 4) gives acos(20 / 20.4), about 11.3 degrees, so it
        // counts.
        if (Mathf.Abs(delta.x) >= 5f && isDrag)
        {
            Vector3 direction = delta.x > 0 ? new Vector2(1, 0) : new Vector2(-1, 0);
            float angle = Mathf.Acos(Vector3.Dot(direction, draggingPoint.normalized)) * Mathf.Rad2Deg;

            if (Mathf.Abs(angle) <= 15f)
            {
                // This row may move only when no row of the type is open or this row is the open
                // one; otherwise the swipe closes the other row.
                if (dictCommonTween[type] == null || dictCommonTween[type].tweenPos == tweenPos)
                {
                    DragItem(delta);
                }
                else
                {
                    Reset();
                }
            }
        }
    }

    /// <summary>
    /// The position checks use exact equality, so a slide starts only from fully closed or fully
    /// open.
    /// </summary>
    private void DragItem(Vector2 delta)
    {
        if (tweenPos.enabled)
        {
            return;
        }

        float originalYPOS = transItem.localPosition.y;

        float expectXPOS = 0f;

        if (delta.x < 0f)
        {
            if (transItem.localPosition.x == originalXPOS)
            {
                expectXPOS = originalXPOS - offsetX;

                // Opening is skipped when this row is already recorded as open.
                if (dictCommonTween[type] == null || dictCommonTween[type].tweenPos != tweenPos)
                {
                    PlayTweenPos(true, new Vector2(originalXPOS, originalYPOS), new Vector2(expectXPOS, originalYPOS));

                    // The collider moves with the Item so the hit area covers it while open.
                    collider.center = new Vector2(startColliderX - offsetX, startColliderY);
                }
            }
        }
        else if (delta.x > 0f)
        {
            if (transItem.localPosition.x == originalXPOS - offsetX)
            {
                expectXPOS = originalXPOS;

                if (dictCommonTween[type] == null || dictCommonTween[type].tweenPos == tweenPos)
                {
                    PlayTweenPos(false, transItem.localPosition, new Vector2(expectXPOS, originalYPOS));

                    collider.center = new Vector2(startColliderX, startColliderY);
                }
            }
        }
    }

    /// <summary>
    /// The callback fires only when no row of this type is open or mid-slide; if one is open, the
    /// click just closes it.
    /// </summary>
    private void OnclickItem(GameObject go)
    {
        if (!Reset() && dictCommonTween[type] == null)
        {
            onclickCallback();
        }
    }

    /// <summary>
    /// Opening (isInitPlay) records this row as the open one and locks scrolling. Closing attaches
    /// handlers that unlock scrolling and clear the record when the recorded row's tween finishes.
    /// Either way, isDragging stays true until DraggingEndCallback runs.
    /// </summary>
    private void PlayTweenPos(bool isInitPlay, Vector2 from, Vector2 to)
    {
        // Clears handlers left over from an earlier slide of this row's tween.
        tweenPos.onFinished.Clear();

        if (isInitPlay)
        {
            if (dictCommonTween[type] != null)
            {
                dictCommonTween[type] = null;
            }

            dictCommonTween[type] = new DragItemConfig(transItem, tweenPos, collider);

            UIScrollView.IsLock = true;
        }
        else
        {
            EventDelegate.Add(dictCommonTween[type].tweenPos.onFinished, StopDrawViewCallback);
            EventDelegate.Add(dictCommonTween[type].tweenPos.onFinished, ResetItemTweenCallback);
        }

        EventDelegate.Add(dictCommonTween[type].tweenPos.onFinished, DraggingEndCallback);

        isDragging = true;

        TweenPosition itemTweenPos = dictCommonTween[type].tweenPos;
        itemTweenPos.from = from;
        itemTweenPos.to = to;
        itemTweenPos.ResetToBeginning();
        itemTweenPos.PlayForward();
    }

    private void DraggingEndCallback()
    {
        isDragging = false;
    }

    private void StopDrawViewCallback()
    {
        UIScrollView.IsLock = false;
    }

    private void ResetItemTweenCallback()
    {
        dictCommonTween[type] = null;
    }
}

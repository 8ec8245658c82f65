// Stand-in for NGUI's UICamera (NGUI, not in the repository): the event state that the game reads
// (hovered object, current touch, last hit, the static drag hooks) and Notify, which delivers an
// event message to an object. There is no screen ray cast: the host delivers events with Notify,
// e.g. UICamera.Notify(go, "OnClick", null) for a click.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>One finger or the mouse: where it is, what it pressed and how far it has moved.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    public static UICamera current;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static GameObject hoveredObject;
    public static RaycastHit lastHit;

    public static VoidDelegate onClick;
    public static BoolDelegate onPress;
    public static VoidDelegate onDragStart;
    public static VectorDelegate onDrag;
    public static VoidDelegate onDragEnd;

    private void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Sends funcName to every component of go (SendMessage, receiver not required), with the
    /// static hooks NGUI calls for the same events. While the message runs the object counts as
    /// hovered and as the current touch's target.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null)
        {
            return;
        }
        if (!go.activeInHierarchy)
        {
            // The lift ends the drag whatever became of its object (a list may have pooled the
            // pressed row): the static hook runs, the message to the inactive object does not.
            if (funcName == "OnDragEnd")
            {
                EndDrag(go);
            }
            return;
        }
        GameObject hovered = hoveredObject;
        hoveredObject = go;
        currentTouch.current = go;
        currentTouch.pressed = go;
        try
        {
            switch (funcName)
            {
                case "OnClick":
                    if (onClick != null)
                    {
                        onClick(go);
                    }
                    break;
                case "OnPress":
                    if (onPress != null && obj is bool)
                    {
                        onPress(go, (bool)obj);
                    }
                    break;
                case "OnDragStart":
                    currentTouch.dragged = go;
                    currentTouch.totalDelta = Vector2.zero;
                    if (onDragStart != null)
                    {
                        onDragStart(go);
                    }
                    break;
                case "OnDrag":
                    if (obj is Vector2)
                    {
                        currentTouch.delta = (Vector2)obj;
                        currentTouch.totalDelta += currentTouch.delta;
                        if (onDrag != null)
                        {
                            onDrag(go, currentTouch.delta);
                        }
                    }
                    break;
                case "OnDragEnd":
                    EndDrag(go);
                    break;
            }
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            hoveredObject = hovered;
        }
    }

    /// <summary>The drag-end hook, and the touch no longer drags anything.</summary>
    private static void EndDrag(GameObject go)
    {
        if (onDragEnd != null)
        {
            onDragEnd(go);
        }
        currentTouch.dragged = null;
    }
}

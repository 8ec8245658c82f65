// Stand-in for NGUI's UITable (NGUI, not in the repository): lays its children out by their own size
// (the bounds of the widgets under each child), columns to a row, top to bottom or bottom to top.
// Prefabs carry no field values, so columns defaults to 1 (a vertical list, as the game's tables are).
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public enum Direction
    {
        Down,
        Up,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public delegate void OnReposition();

    public int columns = 1;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    /// <summary>
    /// keepWithinPanel is never read here, unlike NGUI, whose Reposition then keeps the table
    /// inside its panel's clipped area.
    /// </summary>
    public bool keepWithinPanel;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;

    protected bool mReposition;

    public bool repositionNow
    {
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t != null && t.gameObject.activeSelf))
            {
                list.Add(t);
            }
        }
        // Only Alphabetic sorting is done here, so Horizontal, Vertical and Custom leave the
        // children in sibling order, unlike NGUI, which sorts them by local x, by local y or by
        // its custom comparison.
        if (sorting == Sorting.Alphabetic)
        {
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        return list;
    }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition)
        {
            Reposition();
        }
        enabled = false;
    }

    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> children = GetChildList();
        if (children.Count > 0)
        {
            RepositionVariableSize(children);
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }

    private struct Box
    {
        public float minX;
        public float minY;
        public float maxX;
        public float maxY;
    }

    protected void RepositionVariableSize(List<Transform> children)
    {
        int count = children.Count;
        Box[] boxes = new Box[count];
        int cols = columns > 0 ? columns : count;
        int rows = (count + cols - 1) / cols;
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < count; i++)
        {
            boxes[i] = CalculateBounds(children[i]);
            int x = i % cols;
            int y = i / cols;
            colWidth[x] = Mathf.Max(colWidth[x], boxes[i].maxX - boxes[i].minX);
            rowHeight[y] = Mathf.Max(rowHeight[y], boxes[i].maxY - boxes[i].minY);
        }

        float xOffset = 0f;
        float yOffset = 0f;
        for (int i = 0; i < count; i++)
        {
            int x = i % cols;
            int y = i / cols;
            Box b = boxes[i];
            Transform t = children[i];
            Vector3 pos = t.localPosition;
            pos.x = xOffset - b.minX + padding.x;
            if (direction == Direction.Down)
            {
                pos.y = -yOffset - b.maxY - padding.y;
            }
            else
            {
                pos.y = yOffset - b.minY + padding.y;
            }
            t.localPosition = pos;
            xOffset += colWidth[x] + padding.x * 2f;
            if (x == cols - 1)
            {
                xOffset = 0f;
                yOffset += rowHeight[y] + padding.y * 2f;
            }
        }
    }

    /// <summary>Bounds of the active widgets under root, in root's space (rotation ignored).</summary>
    private static Box CalculateBounds(Transform root)
    {
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
        Box box = new Box();
        bool any = false;
        for (int i = 0; i < widgets.Length; i++)
        {
            UIWidget w = widgets[i];
            if (!w.enabled)
            {
                continue;
            }
            Vector2 po = w.pivotOffset;
            Vector3 min = new Vector3(-po.x * w.width, -po.y * w.height, 0f);
            Vector3 max = new Vector3((1f - po.x) * w.width, (1f - po.y) * w.height, 0f);
            for (Transform t = w.transform; t != null && t != root; t = t.parent)
            {
                Vector3 s = t.localScale;
                Vector3 p = t.localPosition;
                min = new Vector3(p.x + s.x * min.x, p.y + s.y * min.y, 0f);
                max = new Vector3(p.x + s.x * max.x, p.y + s.y * max.y, 0f);
            }
            float x0 = Mathf.Min(min.x, max.x);
            float x1 = Mathf.Max(min.x, max.x);
            float y0 = Mathf.Min(min.y, max.y);
            float y1 = Mathf.Max(min.y, max.y);
            if (!any)
            {
                box.minX = x0;
                box.maxX = x1;
                box.minY = y0;
                box.maxY = y1;
                any = true;
            }
            else
            {
                box.minX = Mathf.Min(box.minX, x0);
                box.maxX = Mathf.Max(box.maxX, x1);
                box.minY = Mathf.Min(box.minY, y0);
                box.maxY = Mathf.Max(box.maxY, y1);
            }
        }
        return box;
    }
}

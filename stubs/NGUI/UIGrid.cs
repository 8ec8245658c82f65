// Stand-in for NGUI's UIGrid (NGUI, not in the repository): lays its children out in cells of
// cellWidth x cellHeight, maxPerLine to a line (0 = one line), in child order or sorted, around the
// pivot. Reposition runs at Start and in the first Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
        CellSnap,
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

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>
    /// This is ignored here, so positions are always set at once, whereas NGUI moves children into
    /// place with SpringPosition when it is on during play.
    /// </summary>
    public bool animateSmoothly;
    /// <summary>Inactive children take no cell (prefabs carry no values; the game's lists expect this).</summary>
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    protected bool mReposition;
    protected bool mInitDone;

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

    /// <summary>The children that take a cell, in layout order.</summary>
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
        if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
        {
            if (sorting == Sorting.Alphabetic)
            {
                StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
            }
            else if (sorting == Sorting.Horizontal)
            {
                StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
            }
            else if (sorting == Sorting.Vertical)
            {
                StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
            }
            else if (onCustomSort != null)
            {
                StableSort(list, onCustomSort);
            }
        }
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform trans)
    {
        return GetChildList().IndexOf(trans);
    }

    /// <summary>Parents trans under the grid and lays the grid out again.</summary>
    public void AddChild(Transform trans)
    {
        AddChild(trans, true);
    }

    public void AddChild(Transform trans, bool sort)
    {
        if (trans != null)
        {
            trans.parent = transform;
            ResetPosition(GetChildList());
        }
    }

    /// <summary>Lays the grid out without trans (which stays parented, as in NGUI).</summary>
    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (list.Remove(t))
        {
            ResetPosition(list);
            return true;
        }
        return false;
    }

    protected virtual void Start()
    {
        mInitDone = true;
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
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
        ResetPosition(GetChildList());
        if (keepWithinPanel)
        {
            ConstrainWithinPanel();
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }

    /// <summary>No content bounds are measured here, so the grid stays where it is.</summary>
    public void ConstrainWithinPanel()
    {
    }

    protected void ResetPosition(List<Transform> list)
    {
        mReposition = false;
        int x = 0;
        int y = 0;
        int maxX = 0;
        int maxY = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            Vector3 pos = t.localPosition;
            float depth = pos.z;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0f)
                {
                    pos.x = Mathf.RoundToInt(pos.x / cellWidth) * cellWidth;
                }
                if (cellHeight > 0f)
                {
                    pos.y = Mathf.RoundToInt(pos.y / cellHeight) * cellHeight;
                }
            }
            else if (arrangement == Arrangement.Horizontal)
            {
                pos = new Vector3(cellWidth * x, -cellHeight * y, depth);
            }
            else
            {
                pos = new Vector3(cellWidth * y, -cellHeight * x, depth);
            }
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }

        if (pivot != UIWidget.Pivot.TopLeft && arrangement != Arrangement.CellSnap)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float fx;
            float fy;
            if (arrangement == Arrangement.Horizontal)
            {
                fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
                fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
            }
            else
            {
                fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
                fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
            }
            for (int i = 0; i < list.Count; i++)
            {
                Transform t = list[i];
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }
    }

    /// <summary>
    /// NGUI sorts the child list with List.Sort, which is not stable. This stub breaks ties by the
    /// children's order before the sort, so children with equal keys keep their sibling order.
    /// </summary>
    private static void StableSort(List<Transform> list, System.Comparison<Transform> comparison)
    {
        List<Transform> copy = new List<Transform>(list);
        list.Sort((a, b) =>
        {
            int c = comparison(a, b);
            return c != 0 ? c : copy.IndexOf(a).CompareTo(copy.IndexOf(b));
        });
    }
}

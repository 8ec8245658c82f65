/*
 * Shows a long list of ScrollData entries inside an NGUI scroll view, creating only the rows that
 * overlap the viewport and recycling the rest through per-prefab pools. Dragging does not move the
 * panel: MoveRelative shifts the rect offset. SetItems then finds the first visible entry by
 * binary search, places the visible ScrollItems relative to the offset and pools those that left.
 * Flicks, snap-backs and eased MoveTo calls set a target that LateUpdate eases toward each frame.
 * SetParent and AddPrefab must run before data is set, because new rows are instantiated from
 * registered prefabs under the parent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Horizontal lists lay entries out from 0 to the right with positive positions. Vertical lists run
/// downward from 0, so positions and scrollSize are negative there and rect.y goes negative as the
/// view moves down.
/// </summary>
public class ScrollController:UIScrollView{
    /// <summary>
    /// Signature for the parameterless callbacks raised after layout and after a release past an
    /// edge.
    /// </summary>
    public delegate void ScrollCallBack();

    /// <summary>
    /// Next id to hand out; Clear does not reset it, so ids stay unique for the controller's life
    /// and itemDic keys never repeat.
    /// </summary>
    private int dataId;
    /// <summary>
    /// Receives every instantiated row and supplies its layer; GetByPool needs it set.
    /// </summary>
    private GameObject parent;
    private GameObject _downButton;
    /// <summary>
    /// Viewport in content coordinates: x or y is the scroll offset, and width and height are the
    /// panel view size set in SetParent.
    /// </summary>
    public Rect rect;
    /// <summary>
    /// Index range found by the last layout pass, exposed through FirstIndex and LastIndex.
    /// </summary>
    private int firstIndex;
    private int lastIndex;
    /// <summary>
    /// Content length along the scroll axis: the sum of widths horizontally, the negative sum of
    /// heights vertically.
    /// </summary>
    private float scrollSize;
    private bool isLock;
    /// <summary>
    /// True while CheckMove is easing the offset toward movePos.
    /// </summary>
    private bool isMove;
    /// <summary>
    /// Refresh flag passed to SetItems on each eased frame.
    /// </summary>
    private bool isMoveRefresh;
    /// <summary>
    /// Easing target, clamped by SetMovePos or computed by MoveTo.
    /// </summary>
    private float movePos;
    private float startTime;
    /// <summary>
    /// Last drag delta, scaled by 20 to extend a flick.
    /// </summary>
    private Vector3 direction;
    private ScrollCallBack moveCallBack;
    private ScrollCallBack dragUpRequestCallBack;
    /// <summary>
    /// Set by SetVertical when the view is pulled more than 100 units past an edge; read and
    /// cleared at drag end.
    /// </summary>
    private bool isUpDragRequst;
    private bool isDownDragRequest;
    private ScrollCallBack dragDownRequestCallBack;

    /// <summary>
    /// Idle rows keyed by prefab name. GetByPool writes that name into the GameObject, so AddToPool
    /// sends each row back to its own stack.
    /// </summary>
    private Dictionary<string, Stack<ScrollItem>> poolDic = new Dictionary<string, Stack<ScrollItem>>();
    /// <summary>
    /// Entries in add order, with ascending horizontal or descending vertical positions, which the
    /// binary searches rely on.
    /// </summary>
    private List<ScrollData> datas = new List<ScrollData>();
    private Dictionary<string, Object> prefabDic = new Dictionary<string, Object>();
    /// <summary>
    /// Rows currently shown, keyed by ScrollData.id.
    /// </summary>
    private Dictionary<int, ScrollItem> itemDic = new Dictionary<int, ScrollItem>();


    // Start
    void Start() {
        // Hooks the inherited drag-start callback so each drag records its start time and
        // subscribes to drag end.
        this.onDragStarted = OnDragStart;
    }


    // On Frame
    void LateUpdate() {
        CheckMove();
    }


    // On Drag Start
    private void OnDragStart() {
        startTime = Time.realtimeSinceStartup;
        // Subscribed per drag and removed again in OnDragEnd.
        UICamera.onDragEnd += OnDragEnd;
    }


    // On Drag End
    private void OnDragEnd(GameObject obj) {
        UICamera.onDragEnd -= OnDragEnd;

        float time = Time.realtimeSinceStartup - startTime;
        // A drag of 0.3 s or less counts as a flick: the target is pushed on by 20 times the last
        // drag delta and clamped. Longer drags only snap back if past an edge.
        if (time <= 0.3f) {
            SetMovePos(true);
        } else {
            RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
        }

        // These flags were raised by SetVertical while the list was pulled beyond an edge; the
        // callbacks fire after release.
        if (this.isUpDragRequst) {
            this.isUpDragRequst = false;
            if (this.dragUpRequestCallBack != null) {
                this.dragUpRequestCallBack();
            }
        }

        if (this.isDownDragRequest) {
            this.isDownDragRequest = false;
            if (this.dragDownRequestCallBack != null)
            {
                this.dragDownRequestCallBack();
            }
        }
    }


    // On Move Relative
    public override void MoveRelative(Vector3 relative) {
        // While locked, drags change nothing. Only the axis chosen by canMoveHorizontally moves,
        // and the offset moves opposite to the finger so content follows it: dragging 15 units
        // left raises rect.x by 15.
        if (!isLock) {
            direction = relative;
            if (canMoveHorizontally) {
                rect.x -= relative.x;
            } else {
                rect.y -= relative.y;
            }
            // Lays out rows at once without re-filling reused ones.
            SetItems(false);
        }
    }


    // Restrict Within Bounds
    public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical) {
        // Only non-instant calls are handled. For them it starts an eased snap when the offset is
        // at or beyond an edge, clears the inherited mScroll and returns true. Horizontal is
        // tested before vertical.
        if (!instant) {
            Vector3 vec = Vector3.zero;
            if (horizontal) {
                if (rect.x <= 0 || rect.x >= scrollSize - rect.width) {
                    SetMovePos(true);
                    mScroll = 0;
                    return true;
                }
            } else if (vertical) {
                // Vertical bounds run from 0 down to scrollSize + rect.height; for example, 1000
                // units of content in a 400 view gives -600.
                if (rect.y >= 0 || rect.y <= scrollSize + rect.height) {
                    SetMovePos(true);
                    mScroll = 0;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Must be called before rows are created: the parent needs a UIPanel, and the rect is reset to
    /// its view size at offset 0.
    /// </summary>
    public void SetParent(GameObject parent) {
        this.parent = parent;
        UIPanel panel = parent.GetComponent<UIPanel>();

        Vector2 viewSize = panel.GetViewSize();
        rect = new Rect(0f, 0f, viewSize.x, viewSize.y);
    }

    public void AddPrefab(string prefab, Object obj) {
        // A key registered twice keeps its first prefab.
        if (!prefabDic.ContainsKey(prefab)) {
            prefabDic.Add(prefab, obj);
        }
    }

    public ScrollCallBack MoveCallBack {
        set { moveCallBack = value; }
    }

    public ScrollCallBack DragUpRequestCallBack {
        set { dragUpRequestCallBack = value; }
    }

    public ScrollCallBack DragDownRequestCallBack
    {
        set { dragDownRequestCallBack = value; }
    }

    /// <summary>
    /// Replaces all entries and lays out once; resetRect false keeps the current scroll offset,
    /// unclamped.
    /// </summary>
    public void SetData(List<ScrollData> list, bool resetRect = true) {
        Clear(resetRect);
        int count = list.Count;
        for (int i = 0; i < count; i++) {
            Add(list[i], false);
        }
        SetItems(true);
    }

    public void Add(ScrollData data) {
        Add(data, true);
    }

    private void Add(ScrollData data, bool refresh) {
        // Positions accumulate from scrollSize: widths 100 and 120 give positions 0 and 100 and a
        // size of 220, and vertical heights 80 and 60 give 0 and -80 and a size of -140.
        data.id = dataId++;
        data.position = scrollSize;
        datas.Add(data);
        scrollSize += canMoveHorizontally ? data.width : -data.height;
        // Bulk adds from SetData skip this layout and do one at the end.
        if (refresh) {
            SetItems(false);
        }
    }

    /// <summary>
    /// Resizes one entry and shifts every later one but does not lay out, so call Refresh or a move
    /// afterwards. Entries not in the list are ignored.
    /// </summary>
    public void SetSize(ScrollData data, float size) {
        int index = datas.IndexOf(data);
        if (index >= 0) {
            float spaceSize;
            if (canMoveHorizontally) {
                spaceSize = size - data.width;
                data.width = size;
            } else {
                // The vertical change is negated: height 80 to 100 gives -20, moving later entries
                // 20 further down.
                spaceSize = data.height - size;
                data.height = size;
            }
            int count = datas.Count;
            for (int i = index + 1; i < count; i++) {
                datas[i].position += spaceSize;
            }
            scrollSize += spaceSize;
        }
    }

    /// <summary>
    /// Returns null past the end; a negative index reaches the List indexer and throws.
    /// </summary>
    public ScrollData GetData(int index) {
        int i = index;
        if (datas.Count > i) {
            return datas[i];
        }
        return null;
    }

    public int GetIndex(ScrollData data) {
        return datas.IndexOf(data);
    }

    public int Length {
        get { return datas.Count; }
    }

    public int FirstIndex {
        get { return firstIndex; }
    }

    public int LastIndex {
        get { return lastIndex; }
    }

    public bool IsLock {
        get { return isLock; }
        // Locking freezes the offset as the easing target and stops easing; while locked, drags,
        // SetMovePos and row positioning are skipped. Unlocking clamps the current offset and
        // eases it into range.
        set {
            isLock = value;
            if (isLock) {
                movePos = canMoveHorizontally ? rect.x : rect.y;
                isMove = false;
            } else {
                SetMovePos(false);
            }
        }
    }

    /// <summary>
    /// Returns -1 when the entry lies wholly before the viewport (left or above), 1 when it lies
    /// wholly after it (right or below), and 0 when any part overlaps.
    /// </summary>
    public int GetDataPos(ScrollData data) {
        if (canMoveHorizontally) {
            if (data.position + data.width < rect.x) {
                return -1;
            }
            if (data.position > rect.x + rect.width) {
                return 1;
            }
        } else {
            if (data.position - data.height > rect.y) {
                return -1;
            }
            if (data.position < rect.y - rect.height) {
                return 1;
            }
        }
        return 0;
    }

    public void Refresh() {
        SetItems(true);
    }

    /// <summary>
    /// Brings the last entry into view at the viewport's end, without easing.
    /// </summary>
    public void MoveToBottom(bool isRefresh = false) {
        if (datas.Count > 0) {
            MoveTo(datas[datas.Count - 1], false, false, isRefresh);
        }
    }

    /// <summary>
    /// Same for the next-to-last entry; needs at least two entries.
    /// </summary>
    public void MoveToRefresh(bool isRefresh = false)
    {
        if (datas.Count > 1)
        {
            MoveTo(datas[datas.Count - 2], false, false, isRefresh);
        }
    }

    public void MoveToTop(bool isRefresh = false) {
        if (datas.Count > 0) {
            // Aligns the first entry with the viewport start, without easing.
            MoveTo(datas[0], true, false, false);
        }
    }

    /// <summary>
    /// Jumps so the entry starts at the viewport start, without clamping to the content bounds; a
    /// negative index throws.
    /// </summary>
    public void MoveTo(int index, bool isRefresh = false) {
        if (index < datas.Count) {
            ScrollData data = datas[index];
            if (canMoveHorizontally) {
                rect.x = data.position;
            } else {
                rect.y = data.position;
            }
            SetItems(isRefresh);
        }
    }

    /// <summary>
    /// isTop aligns the entry with the viewport start; otherwise the view moves only as far as
    /// needed to show the entry's end. Content shorter than the view always targets 0. isTween
    /// hands the target to CheckMove instead of jumping.
    /// </summary>
    public void MoveTo(ScrollData data, bool isTop = true, bool isTween = false, bool isRefresh = false) {
        if (canMoveHorizontally) {
            if (isTop) {
                if (scrollSize - rect.width < 0) {
                    movePos = 0;
                } else {
                    // Example: 1000 units of content in a 400 view with the entry at 700: 700 +
                    // 400 passes the end, so the target is capped at 600.
                    if (data.position + rect.width < scrollSize) {
                        movePos = data.position;
                    } else {
                        movePos = scrollSize - rect.width;
                    }
                }
            } else {
                if (scrollSize < rect.width) {
                    movePos = 0;
                } else {
                    float f1 = data.position + data.width;
                    float f2 = rect.x + rect.width;
                    // An entry ending past the viewport end shifts the view by the overhang:
                    // offset 0, width 400 and an entry ending at 600 give a target of 200. An
                    // entry ending at or before the viewport end keeps the offset, capped at the
                    // maximum.
                    if (f1 > f2) {
                        movePos = rect.x + f1 - f2;
                    } else if (f1 > scrollSize) {
                        movePos = scrollSize - rect.width;
                    } else {
                        movePos = rect.x;
                        movePos = movePos > scrollSize - rect.width ? scrollSize - rect.width : movePos;
                    }
                }
            }
        } else {
            if (isTop) {
                if (scrollSize + rect.height > 0) {
                    movePos = 0;
                } else {
                    // Vertical mirrors this with negative values: content -1000, height 400 and an
                    // entry at -700 give -1100, below -1000, so the target is -600.
                    if (data.position - rect.height < scrollSize) {
                        movePos = scrollSize + rect.height;
                    } else {
                        movePos = data.position;
                    }
                }
            } else {
                if (scrollSize + rect.height > 0) {
                    movePos = 0;
                } else {
                    float f1 = data.position - data.height;
                    float f2 = rect.y - rect.height;
                    if (f1 < f2) {
                        movePos = rect.y + f1 - f2;
                    } else if (f1 < scrollSize) {
                        movePos = scrollSize + rect.height;
                    } else {
                        movePos = rect.y;
                        movePos = movePos < scrollSize + rect.height ? scrollSize + rect.height : movePos;
                    }
                }
            }
        }
        // Easing keeps the refresh flag for every frame of the tween; a jump lays out once.
        if (isTween) {
            isMove = true;
            isMoveRefresh = isRefresh;
        } else {
            if (canMoveHorizontally) {
                rect.x = movePos;
            } else {
                rect.y = movePos;
            }
            isMove = false;
            isMoveRefresh = false;
            SetItems(isRefresh);
        }
    }

    /// <summary>
    /// With positions built by Add and SetSize, the last entry ends exactly at scrollSize. So this
    /// is true when rect.x ≤ 0 horizontally or rect.y ≥ 0 vertically, and false with no entries.
    /// </summary>
    public bool IsRectFull() {
        int count = datas.Count;
        if (count > 0) {
            ScrollData data = datas[count - 1];
            if (canMoveHorizontally) {
                return (data.position - rect.x + data.width) >= scrollSize;
            }
            return (data.position - rect.y - data.height) <= scrollSize;
        }
        return false;
    }

    /// <summary>
    /// Each frame closes Time.deltaTime × 10 of the remaining gap (about a sixth at 60 fps) and
    /// snaps once the offset is under one unit away. refresh is read before the flags are cleared
    /// so the final frame still uses it.
    /// </summary>
    private void CheckMove() {
        if (isMove) {
            bool refresh = isMoveRefresh;
            if (canMoveHorizontally) {
                float delta = movePos - rect.x;
                if (Mathf.Abs(delta) < 1) {
                    rect.x = movePos;
                    isMove = false;
                    isMoveRefresh = false;
                } else {
                    rect.x = Mathf.Lerp(rect.x, movePos, Time.deltaTime * 10f);
                }
            } else {
                float delta = movePos - rect.y;
                if (Mathf.Abs(delta) < 1) {
                    rect.y = movePos;
                    isMove = false;
                    isMoveRefresh = false;
                } else {
                    rect.y = Mathf.Lerp(rect.y, movePos, Time.deltaTime * 10f);
                }
            }
            SetItems(refresh);
        }
    }

    /// <summary>
    /// Clamps the offset into 0 to scrollSize − width horizontally, or scrollSize + height to 0
    /// vertically, and starts easing; content shorter than the view targets 0. With isSpeed the
    /// offset is first pushed on by 20 × the last drag delta, so a delta of -15 in x adds 300. Does
    /// nothing while locked.
    /// </summary>
    private void SetMovePos(bool isSpeed) {
        if (!isLock) {
            if (canMoveHorizontally) {
                if (scrollSize - rect.width < 0) {
                    movePos = 0;
                } else {
                    movePos = isSpeed ? rect.x - direction.x * 20 : rect.x;
                    movePos = movePos < 0 ? 0 : movePos;
                    movePos = movePos > scrollSize - rect.width ? scrollSize - rect.width : movePos;
                }
            } else {
                if (scrollSize + rect.height > 0) {
                    movePos = 0;
                } else {
                    movePos = isSpeed ? rect.y - direction.y * 20 : rect.y;
                    movePos = movePos > 0 ? 0 : movePos;
                    movePos = movePos < scrollSize + rect.height ? scrollSize + rect.height : movePos;
                }
            }
            isMove = true;
        }
    }

    /// <summary>
    /// Resets size, drag direction, lock, easing and optionally the offset, and returns shown rows
    /// to the pools without destroying them. dataId, prefabs and pools are kept, and the null
    /// checks let it run after Dispose.
    /// </summary>
    public void Clear(bool resetRect = true) {
        scrollSize = 0;
        if (resetRect) {
            rect.x = 0;
            rect.y = 0;
        }
        direction.x = 0;
        direction.y = 0;
        isLock = false;
        isMove = false;
        if (datas != null) {
            datas.Clear();
        }
        if (itemDic != null) {
            foreach (ScrollItem item in itemDic.Values) {
                AddToPool(item.name, item);
            }
            itemDic.Clear();
        }
    }

    /// <summary>
    /// Recycles the shown items, then destroys everything pooled and leaves the pools empty, so
    /// the list can be filled again.
    /// </summary>
    public void ClearItems() {

        // Entries stay, so the next layout instantiates fresh rows from the prefabs.
        if (itemDic != null)
        {
            foreach (ScrollItem item in itemDic.Values)
            {
                AddToPool(item.name, item);
            }
            itemDic.Clear();
        }


        if (poolDic != null) {
            foreach (Stack<ScrollItem> stack in poolDic.Values) {
                while (stack.Count > 0) {
                    stack.Pop().Dispose();
                }
            }
            poolDic.Clear();
        }


    }

    public void Dispose()
    {
        // Clear first moves shown rows into the pools, so the pool loop below destroys them too.
        Clear();

        // Removes the drag-end handler in case a drag is in progress.
        UICamera.onDragEnd -= OnDragEnd;

        // After this, Add and layout calls dereference null collections, so the controller cannot
        // be reused.
        datas = null;
        itemDic = null;
        parent = null;

        moveCallBack = null;
        dragUpRequestCallBack = null;
        dragDownRequestCallBack = null;

        if (prefabDic != null) {
            prefabDic.Clear();
            prefabDic = null;
        }

        if (poolDic != null) {
            foreach (Stack<ScrollItem> stack in poolDic.Values) {
                while (stack.Count > 0) {
                    stack.Pop().Dispose();
                }
            }
            poolDic.Clear();
            poolDic = null;
        }
    }

    /// <summary>
    /// moveCallBack fires after every layout: each drag step, eased frame, move and refresh.
    /// </summary>
    private void SetItems(bool refresh) {
        if (canMoveHorizontally) {
            SetHorizontal(refresh);
        } else {
            SetVertical(refresh);
        }
        if (moveCallBack != null) {
            moveCallBack();
        }
    }

    /// <summary>
    /// Collects the ids shown before, then walks forward from the binary-searched first visible
    /// entry and reuses or pulls a row for each visible one. It stops at the first entry past the
    /// right edge; ids still left in temp are recycled.
    /// </summary>
    private void SetHorizontal(bool refresh) {
        ScrollData data;
        ScrollItem item;
        int i;
        int count;

        List<int> temp = new List<int>();
        if (itemDic.Count > 0) {
            foreach (int key in itemDic.Keys) {
                temp.Add(key);
            }
        }

        float right = rect.x + rect.width;
        count = datas.Count;
        firstIndex = GetHorizontalIndex(rect.x);
        lastIndex = 0;
        for (i = firstIndex; i < count; i++) {
            data = datas[i];
            float posX = data.position;
            // in bounds
            if (posX + data.width >= rect.x && posX <= right) {
                if (itemDic.TryGetValue(data.id, out item)) {
                    temp.Remove(data.id);
                    // Reused rows are re-filled only on refresh; new rows always get their data.
                    if (refresh) {
                        item.SetData(data);
                    }
                } else {
                    // The entry's prefab key must be registered with AddPrefab or already have a
                    // pooled row.
                    item = GetByPool(data.prefab);
                    item.SetData(data);
                    itemDic.Add(data.id, item);
                }
                if (!isLock) {
                    // Placed relative to the viewport start, with axisPos on the cross axis.
                    item.SetPosition(posX - rect.x, data.axisPos);
                }
            } else {
                // At the first entry past the edge, lastIndex becomes the one before it, or that
                // entry itself when it is the last.
                lastIndex = i < count - 1 ? i - 1 : i;
                break;
            }
        }
        // When lastIndex is still 0, a walk that reached the end gives count - 1 (-1 for an empty
        // list), otherwise the break index i; for example, 10 entries all visible give 9.
        lastIndex = lastIndex == 0 ? (count == i ? count - 1 : i) : lastIndex;
        count = temp.Count;
        for (i = 0; i < count; i++) {
            if (itemDic.TryGetValue(temp[i], out item)) {
                itemDic.Remove(temp[i]);
                AddToPool(item.name, item);
            }
        }
    }

    /// <summary>
    /// Binary search for the entry whose span holds value, relying on ascending positions; returns
    /// 0 with fewer than two entries or no match. left + right &gt;&gt; 1 parses as (left + right)
    /// &gt;&gt; 1, because + binds tighter.
    /// </summary>
    private int GetHorizontalIndex(float value) {
        int right = datas.Count - 1;
        if (right > 0) {
            ScrollData data;
            int left = 0;
            int mid = 0;
            while (left <= right) {
                mid = left + right >> 1;
                data = datas[mid];
                if (data.position <= value && data.position + data.width >= value) {
                    return mid;
                }
                if (data.position > value) {
                    right = mid - 1;
                } else if (data.position < value) {
                    left = mid + 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same pass as SetHorizontal with descending positions, plus the pull flags and the down
    /// button.
    /// </summary>
    private void SetVertical(bool refresh) {
        ScrollData data;
        ScrollItem item;
        int i, count;

        List<int> temp = new List<int>();
        if (itemDic.Count > 0) {
            foreach (int key in itemDic.Keys) {
                temp.Add(key);
            }
        }

        float down = rect.y - rect.height;
        count = datas.Count;
        firstIndex = GetVerticalIndex(rect.y);
        lastIndex = 0;
        for (i = firstIndex; i < datas.Count; i++) {
            data = datas[i];
            float posY = data.position;
            // in bounds
            if ((posY - data.height <= rect.y && posY >= down) || i < 4) {
                if (itemDic.TryGetValue(data.id, out item)) {
                    temp.Remove(data.id);
                    if (refresh) {
                        item.SetData(data);
                    }
                } else {
                    item = GetByPool(data.prefab);
                    item.SetData(data);
                    itemDic.Add(data.id, item);
                }
                if (!isLock) {
                    item.SetPosition(data.axisPos, posY - rect.y);
                }
            } else {
                lastIndex = i < datas.Count - 1 ? i - 1 : i;
                break;
            }
        }
        lastIndex = lastIndex == 0 ? (count == i ? count - 1 : i) : lastIndex;
        count = temp.Count;
        for (i = 0; i < count; i++) {
            if (itemDic.TryGetValue(temp[i], out item)) {
                itemDic.Remove(temp[i]);
                AddToPool(item.name, item);
            }
        }

        // Pulled more than 100 above the top.
        if (rect.y > 100f) {
            isUpDragRequst = true;
        }

        // Lowest valid offset: -1000 of content in a 400 view gives -600.
        float height = scrollSize + rect.height;


        // More than 100 past the bottom. Both flags stay set until the next drag end, even when
        // easing or a jump set them.
        if (rect.y < 0f && rect.y < height - 100) {
            isDownDragRequest = true;
        }

        // At or past the bottom the down button is hidden; otherwise it is shown.
        if (rect.y <= height) {
            ShowDownButton(true);
        } else {
            ShowDownButton(false);
        }
    }

    private void ShowDownButton(bool isBottom) {
        if(null != _downButton) 
            _downButton.SetActive(!isBottom);
    }

    /// <summary>
    /// Mirror of GetHorizontalIndex for descending positions: an entry matches when value lies
    /// between its top and bottom.
    /// </summary>
    private int GetVerticalIndex(float value) {
        int right = datas.Count - 1;
        if (right > 0) {
            ScrollData data;
            int left = 0;
            int mid = 0;
            while (left <= right) {
                mid = left + right >> 1;
                data = datas[mid];
                if (data.position >= value && data.position - data.height <= value) {
                    return mid;
                }
                if (data.position > value) {
                    left = mid + 1;
                } else if (data.position < value) {
                    right = mid - 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Deactivates and clears the row before stacking it; the key is the GameObject name set in
    /// GetByPool.
    /// </summary>
    private void AddToPool(string prefab, ScrollItem item) {
        Stack<ScrollItem> pool;
        if (!poolDic.TryGetValue(prefab, out pool)) {
            pool = new Stack<ScrollItem>();
            poolDic.Add(prefab, pool);
        }
        item.gameObject.SetActive(false);
        item.Clear();
        pool.Push(item);
    }

    /// <summary>
    /// Pops a pooled row as it is, or instantiates the registered prefab under parent with a reset
    /// local transform and the parent's layer, names it with the key and calls Init once.
    /// </summary>
    private ScrollItem GetByPool(string prefab) {
        Stack<ScrollItem> pool;
        if (poolDic.TryGetValue(prefab, out pool)) {
            if (pool.Count > 0) {
                return pool.Pop();
            }
        }
        Object item;
        if (prefabDic.TryGetValue(prefab, out item)) {
            // The cast requires the registered object to be a GameObject, and the prefab must
            // carry a ScrollItem.
            GameObject go = (GameObject)Instantiate(item);
            go.name = prefab;
            Transform trans = go.transform;
            trans.parent = parent.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            go.layer = parent.layer;
            ScrollItem si = go.GetComponent<ScrollItem>();
            si.Init(this);
            return si;
        }
        // Reached for an unregistered key with an empty pool.
        return null;
    }

    /// <summary>
    /// Optional button that SetVertical hides at the bottom of a vertical list.
    /// </summary>
    public void SetDownButton(GameObject go)
    {
        _downButton = go;
    }
}

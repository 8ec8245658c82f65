/*
 * Runs a looping carousel over the children of this transform. The first and last child sit hidden
 * at border positions, the children between them fill visible slots, and config entries are mapped
 * onto the slots with wrap-around indices. InitDragPanel records the slot layout and wires drag
 * and click handlers; SetItemInfo supplies the data, and SetItemData fills every slot around a
 * chosen config index. A horizontal drag, or a click on a side item, shifts every index by one,
 * gives the incoming border item its data, tweens each item into its neighbour slot and rotates
 * the item lists. isDragEnd blocks new input until a position tween finishes, after which
 * finishCallBack reports the middle item.
 */
using static Debuger;
using System.Collections.Generic;
using UnityEngine;

public class DragPanel : MonoBehaviour
{
    /// <summary>
    /// Receives an item's GameObject and the config entry assigned to it.
    /// </summary>
    public delegate void NotifyDragItemInfo(GameObject obj, object data);

    /// <summary>
    /// Data entries; each slot shows an index into this list, wrapped by SetConfigIndex.
    /// </summary>
    private List<object> listConfig;

    /// <summary>
    /// Config indices shown in the leftmost, rightmost and middle visible slots; every shift moves
    /// all three by one.
    /// </summary>
    private int leftFlankIndex;
    private int rightFlankIndex;
    private int middleFlankIndex;

    /// <summary>
    /// Parent whose children are the carousel items.
    /// </summary>
    private Transform dragPanelTrans;
    /// <summary>
    /// Base panel depth for both border items; slot depths rise from it toward the middle.
    /// </summary>
    private int minDepth = 59;
    /// <summary>
    /// Length in seconds given to each item's tweens.
    /// </summary>
    private float duration = 0.5f;
    /// <summary>
    /// Every child in sibling order; ResetDragItem rebuilds the layout from it.
    /// </summary>
    private List<GameObject> allItemList = new List<GameObject>();
    /// <summary>
    /// Visible items ordered left to right; the item at index i belongs at showItemPos[i].
    /// </summary>
    private List<GameObject> showItemList = new List<GameObject>();
    private Dictionary<GameObject, TweenReference> dictTween = new Dictionary<GameObject, TweenReference>();
    /// <summary>
    /// Slot index of the centre item, ceil(visible count / 2) - 1 as derived in InitDragItem.
    /// </summary>
    private int middleItemIndex;
    /// <summary>
    /// Holds the child count during InitDragItem, then the number of slots from the middle outward,
    /// the middle included.
    /// </summary>
    private int itemCount;

    /// <summary>
    /// Hidden items parked beyond each end; they trade roles with visible items on every shift.
    /// </summary>
    private GameObject leftBorderItem;
    private GameObject rightBorderItem;

    /// <summary>
    /// Layout taken from the first and last child; items that become borders are returned here.
    /// </summary>
    private ItemTransConfig leftBorderPos;
    private ItemTransConfig rightBorderPos;

    private NotifyDragItemInfo setDataCallBack;
    private NotifyDragItemInfo finishCallBack;

    /// <summary>
    /// False while a shift animation runs; drag and click input is ignored until InvokeNextDrag
    /// sets it back.
    /// </summary>
    private bool isDragEnd = true;

    /// <summary>
    /// InitDragItem reads dragPanelTrans, so the transform is cached before the call. The callbacks
    /// are stored afterwards, and initialisation does not invoke them.
    /// </summary>
    public void InitDragPanel(NotifyDragItemInfo setDataCallBack, NotifyDragItemInfo finishCallBack)
    {
        dragPanelTrans = transform;
        InitDragItem();
        this.setDataCallBack = setDataCallBack;
        this.finishCallBack = finishCallBack;
    }

    /// <summary>
    /// Must be set before SetItemData or any shift, because both index into this list.
    /// </summary>
    public void SetItemInfo(List<object> listConfig)
    {
        this.listConfig = listConfig;
    }

    /// <summary>
    /// Pairs each visible item with a wrapped config entry through GetShowConfigList, which also
    /// resets the three flank indices. Each pair goes to setDataCallBack, and then the middle item
    /// is reported through finishCallBack.
    /// </summary>
    public void SetItemData(int middleIndex)
    {
        Dictionary<GameObject, object> showConfigList = GetShowConfigList(middleIndex);
        List<GameObject> keys = new List<GameObject>(showConfigList.Keys);

        for (int i = 0; i < keys.Count; i++)
        {
            setDataCallBack(keys[i], showConfigList[keys[i]]);
        }

        finishCallBack(showItemList[middleItemIndex], listConfig[middleFlankIndex]);
    }

    /// <summary>
    /// Restores the starting layout from sibling order. The first and last child become hidden
    /// borders again, and the rest snap to their slots with full alpha, stopped tweens and tween
    /// start values that match the snapped state.
    /// </summary>
    public void ResetDragItem()
    {
        leftBorderItem = allItemList[0];
        rightBorderItem = allItemList[allItemList.Count - 1];

        showItemList.Clear();
        for (int i = 1; i < allItemList.Count - 1; i++)
        {
            showItemList.Add(allItemList[i]);
        }

        for (int i = 0; i < showItemList.Count; i++)
        {
            TweenReference itemTween = dictTween[showItemList[i]];
            itemTween.StopTween();

            itemTween.TweenAlpha.from = 1f;
            itemTween.TweenPos.from = showItemPos[i].Pos;
            itemTween.TweenScale.from = showItemPos[i].Scale;

            itemTween.Panel.alpha = 1f;
            itemTween.Trans.localPosition = showItemPos[i].Pos;
            itemTween.Trans.localScale = showItemPos[i].Scale;
        }

        // Border items get alpha 0 and their stored positions so the next shift can bring them in
        // from hidden.
        TweenReference leftBorderTween = dictTween[leftBorderItem];
        leftBorderTween.TweenAlpha.from = 0f;
        leftBorderTween.TweenPos.from = leftBorderPos.Pos;
        leftBorderTween.TweenScale.from = leftBorderPos.Scale;
        leftBorderTween.Trans.localPosition = leftBorderPos.Pos;
        leftBorderTween.Trans.localScale = leftBorderPos.Scale;

        TweenReference rightBorderTween = dictTween[rightBorderItem];
        rightBorderTween.TweenAlpha.from = 0f;
        rightBorderTween.TweenPos.from = rightBorderPos.Pos;
        rightBorderTween.TweenScale.from = rightBorderPos.Scale;
        rightBorderTween.Trans.localPosition = rightBorderPos.Pos;
        rightBorderTween.Trans.localScale = rightBorderPos.Scale;

        dictTween[leftBorderItem].Panel.alpha = 0f;
        dictTween[rightBorderItem].Panel.alpha = 0f;

        // Any interrupted shift is abandoned, so input is accepted again.
        isDragEnd = true;

        SetPanelDepth();
    }

    /// <summary>
    /// Reapplies data around the current middle config index.
    /// </summary>
    public void SetMiddleItemdata()
    {
        if (showItemList!=null && listConfig!=null)
        {
            SetItemData(middleFlankIndex);
        }
        
    }

    /// <summary>
    /// Clicking a visible item left or right of the centre shifts by exactly one slot toward it,
    /// whatever its distance. Clicking the centre item does nothing.
    /// </summary>
    private void OnclickPanelItem(GameObject go)
    {
        if (!isDragEnd)
        {
            return;
        }

        int index = 0;

        // Finds the clicked item's slot; index stays 0 when go is not in showItemList.
        for (int i = 0; i < showItemList.Count; i++)
        {
            if (go == showItemList[i])
            {
                index = i;
                break;
            }
        }

        if (index != middleItemIndex)
        {
            isDragEnd = false;
        }

        // Left of centre: the indices step back, and the left border item receives the entry that
        // will show leftmost. Then everything slides right, since moveDis is positive.
        if (index < middleItemIndex)
        {
            leftFlankIndex -= 1;
            SetConfigIndex(ref leftFlankIndex);
            middleFlankIndex -= 1;
            SetConfigIndex(ref middleFlankIndex);
            rightFlankIndex -= 1;
            SetConfigIndex(ref rightFlankIndex);
            setDataCallBack(leftBorderItem, listConfig[leftFlankIndex]);
            TurnSide(1f);
        }
        else if (index > middleItemIndex)
        {
            leftFlankIndex += 1;
            SetConfigIndex(ref leftFlankIndex);
            middleFlankIndex += 1;
            SetConfigIndex(ref middleFlankIndex);
            rightFlankIndex += 1;
            SetConfigIndex(ref rightFlankIndex);
            setDataCallBack(rightBorderItem, listConfig[rightFlankIndex]);
            TurnSide(-1f);
        }
    }

    /// <summary>
    /// A drag event with more than 10 units of horizontal movement counts as one shift; smaller
    /// events are ignored, and only one shift runs until the tweens finish.
    /// </summary>
    private void DragPanelItem(GameObject go, Vector2 delta)
    {
        if (!isDragEnd)
        {
            return;
        }

        if (Mathf.Abs(delta.x) > 10)
        {
            isDragEnd = false;

            // Dragging left advances the indices, so the right border item, which enters on the
            // right, gets the new rightmost entry.
            if (delta.x < 0)
            {
                leftFlankIndex += 1;
                SetConfigIndex(ref leftFlankIndex);
                middleFlankIndex += 1;
                SetConfigIndex(ref middleFlankIndex);
                rightFlankIndex += 1;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(rightBorderItem, listConfig[rightFlankIndex]);
            }
            else
            {
                leftFlankIndex -= 1;
                SetConfigIndex(ref leftFlankIndex);
                middleFlankIndex -= 1;
                SetConfigIndex(ref middleFlankIndex);
                rightFlankIndex -= 1;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(leftBorderItem, listConfig[leftFlankIndex]);
            }

            // The sign of delta.x picks the direction in TurnSide and SideDrag.
            TurnSide(delta.x);
        }
    }

    /// <summary>
    /// Starts every visible item's tweens, then rotates item roles to match the end state. Moving
    /// left (moveDis &lt; 0), slot 0 becomes the new left border, the old left border becomes the
    /// right border, and the old right border joins the end of the visible list; moving right
    /// mirrors this. The lists change before the tweens end, so ResetItem later acts on the new
    /// borders.
    /// </summary>
    private void TurnSide(float moveDis)
    {
        for (int i = 0; i < showItemList.Count; i++)
        {
            TweenReference itemTween = dictTween[showItemList[i]];
            SideDrag(showItemList[i], itemTween, i, moveDis);
        }

        GameObject newBorderItem;
        GameObject getOutItem;

        if (moveDis < 0)
        {
            newBorderItem = showItemList[0];
            getOutItem = leftBorderItem;

            showItemList.Remove(newBorderItem);
            showItemList.Add(rightBorderItem);
        }
        else
        {
            newBorderItem = rightBorderItem;
            getOutItem = showItemList[showItemList.Count - 1];

            showItemList.Remove(getOutItem);
            showItemList.Insert(0, leftBorderItem);
        }

        leftBorderItem = newBorderItem;
        rightBorderItem = getOutItem;
    }

    /// <summary>
    /// Tweens one visible item to its neighbour slot, or out if it is leaving, and adjusts its
    /// depth so the centre stays highest. Example with five slots at depths 59, 60, 61, 60, 59 and
    /// a left move: the leaving item drops to 57, the others become 59, 60, 61, 60, and the
    /// incoming right border takes 59 in the last slot.
    /// </summary>
    private void SideDrag(GameObject go, TweenReference tweenRef, int index, float moveDis)
    {
        bool isMoveToLeft = moveDis < 0 ? true : false;

        if (isMoveToLeft)
        {
            // The leftmost item leaves: it shrinks and fades where it is, and its depth drops by 2
            // to sit beneath the others.
            if (index == 0)
            {
                SetBorderOutItem(tweenRef, index);
                tweenRef.Panel.depth -= 2;
            }
            else
            {
                SetNormalItem(tweenRef, index, index - 1);

                // While the last slot is handled, the right border item also starts, growing in at
                // the last slot as that slot's item moves away.
                if (index == showItemList.Count - 1)
                {
                    TweenReference rightItemTween = dictTween[rightBorderItem];
                    SetBorderInItem(rightItemTween, index, showItemPos.Count - 1);
                    rightItemTween.Panel.depth = minDepth;
                }
            }

            // Items ending at or left of the centre go down one depth and those ending right of it
            // go up one, keeping depths peaked at the middle.
            if (index > 0)
            {
                if (index <= middleItemIndex)
                {
                    tweenRef.Panel.depth -= 1;
                }
                else
                {
                    tweenRef.Panel.depth += 1;
                }
            }
        }
        else
        {
            // Mirror of the left move: the rightmost item leaves and the left border grows in at
            // slot 0.
            if (index == showItemList.Count - 1)
            {
                SetBorderOutItem(tweenRef, index);
                tweenRef.Panel.depth -= 2;
            }
            else
            {
                SetNormalItem(tweenRef, index, index + 1);

                if (index == 0)
                {
                    TweenReference leftItemTween = dictTween[leftBorderItem];
                    SetBorderInItem(leftItemTween, index, 0);
                    leftItemTween.Panel.depth = minDepth;
                }
            }

            if (index < showItemList.Count - 1)
            {
                if (index >= middleItemIndex)
                {
                    tweenRef.Panel.depth -= 1;
                }
                else
                {
                    tweenRef.Panel.depth += 1;
                }
            }
        }
    }

    /// <summary>
    /// Restarts the position and scale tweens from slot curIndex's layout to slot nextIndex's
    /// layout.
    /// </summary>
    private void SetNormalItem(TweenReference tweenRef, int curIndex, int nextIndex)
    {
        tweenRef.TweenPos.ResetToBeginning();
        tweenRef.TweenPos.from = showItemPos[curIndex].Pos;
        tweenRef.TweenPos.to = showItemPos[nextIndex].Pos;
        tweenRef.TweenPos.PlayForward();

        tweenRef.TweenScale.ResetToBeginning();
        tweenRef.TweenScale.from = showItemPos[curIndex].Scale;
        tweenRef.TweenScale.to = showItemPos[nextIndex].Scale;
        tweenRef.TweenScale.PlayForward();
    }

    /// <summary>
    /// Shrinks to zero scale and fades out from slot index; position is left unchanged.
    /// </summary>
    private void SetBorderOutItem(TweenReference tweenRef, int index)
    {
        tweenRef.TweenScale.ResetToBeginning();
        tweenRef.TweenScale.from = showItemPos[index].Scale;
        tweenRef.TweenScale.to = Vector3.zero;
        tweenRef.TweenScale.PlayForward();

        tweenRef.TweenAlpha.ResetToBeginning();
        tweenRef.TweenAlpha.from = 1f;
        tweenRef.TweenAlpha.to = 0f;
        tweenRef.TweenAlpha.PlayForward();
    }

    /// <summary>
    /// Snaps the item to slot startIndex at zero scale and full alpha, then grows it to slot
    /// index's scale. Position is not tweened, so the item appears directly in that slot.
    /// </summary>
    private void SetBorderInItem(TweenReference tweenRef, int index, int startIndex)
    {
        tweenRef.Trans.localPosition = showItemPos[startIndex].Pos;
        tweenRef.Trans.localScale = Vector3.zero;
        tweenRef.Panel.alpha = 1f;

        tweenRef.TweenAlpha.from = 1f;
        tweenRef.TweenAlpha.to = 1f;

        tweenRef.TweenScale.ResetToBeginning();
        tweenRef.TweenScale.from = Vector3.zero;
        tweenRef.TweenScale.to = showItemPos[index].Scale;
        tweenRef.TweenScale.PlayForward();
    }

    /// <summary>
    /// Registered on every item's position tween. The first one to finish ends the shift; later
    /// calls in the same shift return early because isDragEnd is already true.
    /// </summary>
    private void InvokeNextDrag()
    {
        if (isDragEnd)
        {
            return;
        }

        // The items that just became borders are still where the shift left them, so they are
        // moved to the stored border positions and hidden here.
        ResetItem();

        isDragEnd = true;

        finishCallBack(showItemList[middleItemIndex], listConfig[middleFlankIndex]);
    }

    /// <summary>
    /// Reads layout from the children: the first child is the left border, the last the right
    /// border, and the ones between become visible slots whose positions and scales are recorded.
    /// With fewer than three children no visible slot exists.
    /// </summary>
    private void InitDragItem()
    {
        itemCount = dragPanelTrans.childCount;

        GameObject item = null;
        Transform trans = null;

        for (int i = 0; i < dragPanelTrans.childCount; i++)
        {
            item = dragPanelTrans.GetChild(i).gameObject;
            trans = item.transform;

            allItemList.Add(item);
            UIEventListener.Get(item).onDrag = DragPanelItem;
            UIEventListener.Get(item).onClick = OnclickPanelItem;

            TweenReference tweenRef = new TweenReference(item, duration);

            dictTween.Add(item, tweenRef);

            // Each item's position tween signals the end of a shift.
            EventDelegate.Add(tweenRef.TweenPos.onFinished, InvokeNextDrag);

            if (i == 0)
            {
                leftBorderItem = item;

                leftBorderPos = new ItemTransConfig(leftBorderItem.transform.localPosition, leftBorderItem.transform.localScale);
            }
            else if (i == itemCount - 1)
            {
                rightBorderItem = item;

                rightBorderPos = new ItemTransConfig(item.transform.localPosition, item.transform.localScale);
            }
            else
            {
                showItemList.Add(item);
                showItemPos.Add(new ItemTransConfig(trans.localPosition, trans.localScale));
                showItemDepth.Add(0);
            }
        }

        int showItemNum = showItemList.Count;
        // Example: 5 visible items give itemCount 3 and middleItemIndex 2.
        itemCount = showItemNum / 2 + showItemNum % 2;
        middleItemIndex = itemCount - 1;

        dictTween[leftBorderItem].Panel.alpha = 0f;
        dictTween[rightBorderItem].Panel.alpha = 0f;

        // Depth rises by one per slot up to the middle and falls after it, so 5 slots get 59, 60,
        // 61, 60, 59.
        int depth = minDepth;
        for (int i = 0; i < showItemDepth.Count; i++)
        {
            if (i < middleItemIndex)
            {
                showItemDepth[i] = depth;
                depth++;
            }
            else if (i >= middleItemIndex)
            {
                showItemDepth[i] = depth;
                depth--;
            }
        }

        SetPanelDepth();
    }

    /// <summary>
    /// Walks outward from the middle slot: the middle gets middleIndex, and step k to either side
    /// gets middleIndex minus or plus k, wrapped. Example with 5 slots, 10 entries and middleIndex
    /// 0: slots 0 to 4 get 8, 9, 0, 1, 2, and the flank indices end at 8 and 2.
    /// </summary>
    private Dictionary<GameObject, object> GetShowConfigList(int middleIndex)
    {
        Dictionary<GameObject, object> itemAndConfig = new Dictionary<GameObject, object>();
        int tempLeftFlankIndex = middleIndex;
        int tempLeftItemIndex = middleItemIndex;
        int tempRightFlankIndex = middleIndex;
        int tempRightItemIndex = middleItemIndex;
        for (int i = 0; i < itemCount; i++)
        {
            if (i == 0)
            {
                itemAndConfig.Add(showItemList[middleItemIndex], listConfig[middleIndex]);
                tempLeftFlankIndex--;
                SetConfigIndex(ref tempLeftFlankIndex);
                tempLeftItemIndex--;
                tempRightFlankIndex++;
                SetConfigIndex(ref tempRightFlankIndex);
                tempRightItemIndex++;
            }
            else
            {
                itemAndConfig.Add(showItemList[tempLeftItemIndex], listConfig[tempLeftFlankIndex]);
                itemAndConfig.Add(showItemList[tempRightItemIndex], listConfig[tempRightFlankIndex]);

                // The indices advance only between steps, so after the last step they point at the
                // outermost slots, not one past them.
                if (i < itemCount - 1)
                {
                    tempLeftFlankIndex--;
                    SetConfigIndex(ref tempLeftFlankIndex);
                    tempLeftItemIndex--;
                    tempRightFlankIndex++;
                    SetConfigIndex(ref tempRightFlankIndex);
                    tempRightItemIndex++;
                }
            }
        }

        leftFlankIndex = tempLeftFlankIndex;
        rightFlankIndex = tempRightFlankIndex;
        middleFlankIndex = middleIndex;

        return itemAndConfig;
    }

    /// <summary>
    /// Applies the stored slot depths in current slot order; border items take minDepth.
    /// </summary>
    private void SetPanelDepth()
    {
        dictTween[leftBorderItem].Panel.depth = minDepth;
        dictTween[rightBorderItem].Panel.depth = minDepth;

        for (int i = 0; i < showItemList.Count; i++)
        {
            dictTween[showItemList[i]].Panel.depth = showItemDepth[i];
        }
    }

    /// <summary>
    /// Wraps an index that stepped one past either end: -1 becomes Count - 1, and Count becomes 0.
    /// </summary>
    private void SetConfigIndex(ref int index)
    {
        if (index < 0)
        {
            index = listConfig.Count - 1;
        }
        else if (index > listConfig.Count - 1)
        {
            index = 0;
        }
    }

    /// <summary>
    /// Returns the current border items to their stored positions and hides them.
    /// </summary>
    private void ResetItem()
    {
        dictTween[leftBorderItem].Trans.localPosition = leftBorderPos.Pos;
        dictTween[rightBorderItem].Trans.localPosition = rightBorderPos.Pos;

        leftBorderItem.GetComponent<UIPanel>().alpha = 0;
        rightBorderItem.GetComponent<UIPanel>().alpha = 0;
    }

    public bool IsDragEnd
    {
        get
        {
            return isDragEnd;
        }
    }

    /// <summary>
    /// Per-slot layout and depth, recorded in InitDragItem and indexed by slot.
    /// </summary>
    private List<ItemTransConfig> showItemPos = new List<ItemTransConfig>();
    private List<int> showItemDepth = new List<int>();
}

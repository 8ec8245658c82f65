/*
 * Runs a horizontal pager that keeps three child slots as left, middle and right, parents the page
 * transforms from a PageParameter under them by index, and moves them in response to NGUI drag
 * events. Awake builds the slots and their TweenPosition components. SetShowPage must run before
 * any page is shown, because it fixes the page width, the rest positions and the page list. A drag
 * moves the three slots together. On release, PlayTweenPos either switches the page by rotating
 * the slot roles, or PlayResetTween tweens the slots back to rest. isMoving blocks new tweens
 * until TweenEndCallback clears it, and an optional timer advances pages automatically.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class PageDrag : MonoBehaviour
{

    /// <summary>
    /// Set by CheckLockPanel when a drag is mostly vertical; OnDragPage ignores the rest of that
    /// drag until OnDragPageEnd clears it.
    /// </summary>
    private bool isLock;


    private Transform trans;
    //是否循环移动
    [NoToLua]
    public bool loopDragMode;
    //是否正在自动播放
    [NoToLua]
    public bool autoPlayingMode;
    //是否正在移动
    private bool isMoving;
    //是否开始拖动
    private bool isDragStart;
    // 页宽
    private float pageWidth;
    //自动播放间隔时间
    private float playingDuration = 10;
    //移动时间
    private float duration = 0.3f;
    //切换页面所需拖动距离的页宽分母
    private float downTime = 3;

    //左边Page
    private GameObject leftPage;
    //中间Page
    private GameObject middlePage;
    //右边Page
    private GameObject rightPage;
    //左边位置
    private Vector2 leftPos;
    //中间位置
    private Vector2 middlePos;
    //右边位置
    private Vector2 rightPos;
    //page1
    private GameObject Page1;
    //page2
    private GameObject Page2;
    //page3
    private GameObject Page3;

    /// <summary>
    /// Maps each of the three slot objects to its PageConfig. The keys stay the same after Awake;
    /// only the leftPage/middlePage/rightPage references rotate.
    /// </summary>
    private Dictionary<GameObject, PageConfig> dictPage;

    // 停顿计数时间
    float startTime;

    // 拖动偏移值
    float curPosXPlus;

    /// <summary>
    /// Adds up every delta since the drag began, so the angle test judges the whole gesture rather
    /// than a single frame.
    /// </summary>
    private Vector2 lastDragPos;

    //所有界面的配置
    private PageParameter pagePara;

    //页数最大值
    int pageMaxIndex;
    //当前页下标
    int currengPage;
    //起始下标
    int startIndex;


    /// <summary>
    /// Id returned by TimerManager.Add; 0 means no auto-play timer is registered.
    /// </summary>
    int timeId;
    int startTimer;
    /// <summary>
    /// Time added up since the last automatic switch or interaction, compared with playingDuration.
    /// </summary>
    int autoDuration;

    void Awake()
    {
        isMoving = false;
        isDragStart = false;
        // -1 marks that SetShowPage has not run yet, so OnEnable does not touch positions that are
        // not ready.
        startIndex = -1;
        // -1 means no quick-swipe timing is pending.
        startTime = -1;

        trans = transform;
        // Needs at least three children; the first three in hierarchy order become the slots.
        Page1 = trans.GetChild(0).gameObject;
        Page2 = trans.GetChild(1).gameObject;
        Page3 = trans.GetChild(2).gameObject;

        leftPage = Page1;
        middlePage = Page2;
        rightPage = Page3;

        dictPage = new Dictionary<GameObject, PageConfig>();

        //page设置移动配置
        SetPageConfig(Page1);
        SetPageConfig(Page2);
        SetPageConfig(Page3);
    }

    void Start()
    {
        // These are global drag events, so each handler filters by the "PageDrag" tag; OnDestroy
        // unsubscribes them.
        UICamera.onDragStart += OnDragPageStart;
        UICamera.onDrag += OnDragPage;
        UICamera.onDragEnd += OnDragPageEnd;
    }

    private void OnEnable()
    {
        if (startIndex != -1)
        {
            Reset();
        }
    }

    private void OnDisable()
    {
        // Stops auto-play while disabled; SetPage registers a new timer later.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
        Reset();
    }


    private void OnDestroy()
    {
        UICamera.onDragStart -= OnDragPageStart;
        UICamera.onDrag -= OnDragPage;
        UICamera.onDragEnd -= OnDragPageEnd;
        dictPage.Clear();
        // A null dictionary makes any drag callback that arrives later return early.
        dictPage = null;
    }


    /// <summary>
    /// 设置页面显示
    /// </summary>
    /// <param name="showIndex"></param>
    public void SetPage(int showIndex)
    {
        InitPageShow(showIndex);

        // Starts only one timer; timeId stays nonzero until OnDisable removes it.
        if (autoPlayingMode && timeId == 0)
        {
            autoDuration = 0;
            startTimer = DatabaseManager.SysTime;
            timeId = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue, true);
        }

    }

    private void TimerCallBack(int value)
    {
        // Each tick adds the SysTime elapsed since the previous tick. Example: ticks at 100, 101,
        // … give 10 by 110, and the pager then moves to the next page. Any tween or drag in
        // progress sets the count back to 0.
        autoDuration += DatabaseManager.SysTime - startTimer;
        startTimer = DatabaseManager.SysTime;
        if (isMoving || isDragStart)
        {
            autoDuration = 0;
        }
        else if (autoDuration >= playingDuration)
        {
            autoDuration = 0;
            PlayTweenPos(true);
        }
    }


    [NoToLua]
    public void SetShowPage(PageParameter para, int showIndex, float maxPageWidth)
    {
        startIndex = showIndex;
        // While that view is shown the page width is 16 less than the passed width.
        if(UIManager.Instance.IsShowView("RechargeView"))
        {
           pageWidth = maxPageWidth - 16;
        }
        else
        {
            pageWidth = maxPageWidth;
        }
        // All three rest positions share the first slot's y and sit pageWidth apart; with width
        // 600 they are -600, 0 and 600.
        float Y = Page1.transform.localPosition.y;
        leftPos = new Vector2(-pageWidth, Y);
        middlePos = new Vector2(0, Y);
        rightPos = new Vector2(pageWidth, Y);

        pagePara = para;
        pageMaxIndex = pagePara.transList.Count - 1;

        // With fewer than three pages, looping and auto-play are turned off, so indexes at the
        // ends are never wrapped. A wrap would ask for one page transform in two slots, and a
        // transform has only one parent.
        if (pageMaxIndex < 2)
        {
            autoPlayingMode = false;
            loopDragMode = false;
        }

        //设置页面配置
        InitPageShow(showIndex);
    }

    public void SetShowPage(object para, int showIndex, float maxPageWidth)
    {
        // Entry point for Lua callers that pass the struct boxed; the cast throws if the object is
        // not a PageParameter.
        PageParameter pagePara = (PageParameter)para;
        SetShowPage(pagePara, showIndex, maxPageWidth);
    }

    //初始化页面开始状态
    void InitPageShow(int showIndex)
    {
        currengPage = showIndex;

        // Neighbours outside the range are skipped in non-looping mode, so that slot keeps
        // whatever page it held.
        SetPageDetail(currengPage - 1, leftPage);
        SetPageDetail(currengPage, middlePage);
        SetPageDetail(currengPage + 1, rightPage);

        // Only the current page and its neighbours stay active, and Reset then snaps the slots to
        // their rest positions.
        ClosePage();
        Reset();

        if (pagePara.callback != null)
        {
            pagePara.callback();
        }
    }

    //设置页面初始的移动配置信息
    void SetPageConfig(GameObject go)
    {
        // One tween per slot, kept disabled until PlayTweenPos starts it.
        TweenPosition pageTween = go.AddComponent<TweenPosition>();
        pageTween.duration = duration;
        pageTween.enabled = false;
        // Each finished slot tween calls TweenEndCallback, so a switch (two tweens) calls it twice
        // and a reset (three tweens) three times.
        EventDelegate.Add(pageTween.onFinished, TweenEndCallback);

        //加入每个page配置信息，之后都操作配置信息
        dictPage.Add(go, new PageConfig(go, go.transform, pageTween));
    }


    //开始拖动
    void OnDragPageStart(GameObject go)
    {
        if (dictPage == null) return;
        if (!go.CompareTag("PageDrag")) return;

        if(UIManager.Instance.IsShowView("ChatView")) { return; }

        // Seeds the gesture total with the first touch delta.
        lastDragPos = UICamera.currentTouch.delta;
    }



    //拖动中
    void OnDragPage(GameObject go, Vector2 delta)
    {
        if (isLock || dictPage == null) return;
        if (!go.CompareTag("PageDrag")) return;
        if(UIManager.Instance.IsShowView("ChatView")) { return; }

        //1.00以内的当前比例
        float pageScale = UIManager.UICamera.orthographicSize;
        // Only the sign of move is used, to choose the horizontal reference direction.
        float move = delta.x / pageScale;

        float currengX = dictPage[middlePage].pageTrans.localPosition.x;
        lastDragPos = lastDragPos + delta;
        Vector2 xVector = (move > 0) ? Vector2.right : Vector2.left;
        // Example: lastDragPos (10, 3) while moving right normalises to (0.958, 0.287). The dot
        // product is 0.958 and the angle is about 16.7°, which is over 15°, so the frame is
        // ignored.
        float angle = Mathf.Acos(Vector3.Dot(xVector, lastDragPos.normalized)) * Mathf.Rad2Deg;
        // Also ignores frames while a tween runs or once the middle slot is a full page off
        // centre.
        if (isMoving || currengX <= -pageWidth || currengX >= pageWidth || Mathf.Abs(angle) > 15f)
            return;

        //检测是上下拖动还是横向拖动
        CheckLockPanel(delta);

        // The raw delta.x is used here, not the scaled move.
        curPosXPlus = delta.x;

        if (!isDragStart)
        {
            isDragStart = true;
            // Start of the first accepted drag frame, used by the quick-swipe test in
            // OnDragPageEnd.
            startTime = Time.realtimeSinceStartup;
        }

        if (currengPage <= pageMaxIndex && currengPage >= 0)
        {
            float tempCurrengY = dictPage[middlePage].
                                    pageTrans.localPosition.y;

            if (loopDragMode)
            {
                DraggingPage(currengX, curPosXPlus, tempCurrengY);
            }
            else
            {
                // At the last page the middle slot may only end up right of centre, showing the
                // previous page. At page 0 it may only end up left of centre; for example x=0 with
                // delta +5 is ignored.
                if (currengPage == pageMaxIndex)//末尾页
                {
                    if (currengX + curPosXPlus > 0)
                        DraggingPage(currengX, curPosXPlus, tempCurrengY);
                }
                else if (currengPage == 0)//首页
                {
                    if (currengX + curPosXPlus < 0)
                        DraggingPage(currengX, curPosXPlus, tempCurrengY);
                }
                else//中间页
                {
                    DraggingPage(currengX, curPosXPlus, tempCurrengY);
                }
            }
        }
    }


    void DraggingPage(float x, float xPlus, float y)
    {
        // Clipping is switched to ConstrainButDontClip for every panel while the slots are
        // repositioned and set back to SoftClip afterwards.
        if (pagePara.panelList != null)
        {
            for (int i = 0; i < pagePara.panelList.Count; i++)
            {
                pagePara.panelList[i].clipping = UIDrawCall.Clipping.ConstrainButDontClip;
            }
        }

        dictPage[middlePage].pageTrans.localPosition =
            new Vector2(x + xPlus, y);
        // The side slots follow the middle one at ±pageWidth, so the three stay side by side.
        dictPage[leftPage].pageTrans.localPosition =
            dictPage[middlePage].pageTrans.localPosition + Vector3.left * pageWidth;
        dictPage[rightPage].pageTrans.localPosition =
            dictPage[middlePage].pageTrans.localPosition + Vector3.right * pageWidth;

        if (pagePara.panelList != null)
        {
            for (int i = 0; i < pagePara.panelList.Count; i++)
            {
                pagePara.panelList[i].clipping = UIDrawCall.Clipping.SoftClip;
            }
        }
    }

    //停止拖动，归位
    void OnDragPageEnd(GameObject go)
    {
        // Cleared before the filters, so a vertical-drag lock always ends with its drag.
        isLock = false;

        if (dictPage == null) return;
        if (!go.CompareTag("PageDrag")) return;
        if(UIManager.Instance.IsShowView("ChatView")) { return; }

        isDragStart = false;
        float x = dictPage[middlePage].pageTrans.localPosition.x;

        // 拖动距离超过三分之一屏或者快速拖动（0.5秒内），执行切换
        if (Mathf.Abs(x) >= pageWidth / downTime || (startTime != -1 && Time.realtimeSinceStartup - startTime <= 0.5f && Mathf.Abs(x) >= 20))// 此处20 像素
        {
            startTime = -1;

            // 判断方向
            if (x > 0)
                PlayTweenPos(false);
            else
                PlayTweenPos(true);
        }
        else
        {
            PlayResetTween();
        }
    }

    //设置动态更换的page的显示与参数
    void SetPageDetail(int pageIndex, GameObject page)
    {

        // Wraps by a single step only (-1 becomes pageMaxIndex, pageMaxIndex+1 becomes 0), since
        // callers pass at most one index past either end.
        if (autoPlayingMode || loopDragMode)
        {
            if (pageIndex < 0)
            {
                pageIndex = pageMaxIndex;
            }
            else if (pageIndex > pageMaxIndex)
            {
                pageIndex = 0;
            }
        }
        else
        {
            if (pageIndex < 0 || pageIndex > pageMaxIndex)
            {
                return;
            }
        }

        //设置父子关系
        pagePara.transList[pageIndex].parent = dictPage[page].pageTrans;
        //设置转换后的本地属性，这是为了以后通用扩展，预设父节点一般不会与子节点相同
        pagePara.transList[pageIndex].localPosition = new Vector3(0, pagePara.transList[pageIndex].localPosition.y, 0);
    }


    //启动移动动画
    void PlayTweenPos(bool isLeft)
    {
        // Extra requests are dropped while a tween runs; TweenEndCallback clears isMoving.
        if (isMoving) { return; }
        isMoving = true;

        GameObject newMiddlePage = null;
        GameObject newRightPage = null;
        GameObject newLeftPage = null;

        PageConfig leftConfig;
        PageConfig middleConfig;
        PageConfig rightConfig;

        Vector3 leftPageTargetPos = Vector3.zero;
        Vector3 rightPageTargetPos = Vector3.zero;

        // isLeft moves the content left to show the next page. The old left slot is recycled,
        // loaded with the page after the new current one and jumped to rightPos, while the middle
        // and right slots tween left.
        if (isLeft)
        {
            //左侧页面置后到右侧
            newLeftPage = middlePage;
            newMiddlePage = rightPage;
            newRightPage = leftPage;

            leftConfig = dictPage[leftPage];
            middleConfig = dictPage[middlePage];
            rightConfig = dictPage[rightPage];

            //左侧页面直接移到右侧
            rightPageTargetPos = rightPos;
            //中间页面向左移出
            leftPageTargetPos = leftPos;

            //当前页下标向后移动一页
            if (loopDragMode || autoPlayingMode)
            {
                // Example with five pages in looping mode: from page 4 the index becomes 0 and the
                // recycled slot loads page 1.
                if (currengPage == pageMaxIndex)
                {
                    currengPage = 0;
                }
                else
                {
                    currengPage++;
                }
            }
            else
            {
                currengPage++;
            }
            // leftPage still points at the recycled slot here, because the references are rotated
            // only at the end.
            SetPageDetail(currengPage + 1, leftPage);
        }
        else
        {
            //右侧页面置后到左侧
            newLeftPage = rightPage;
            newMiddlePage = leftPage;
            newRightPage = middlePage;

            leftConfig = dictPage[rightPage];
            middleConfig = dictPage[middlePage];
            rightConfig = dictPage[leftPage];

            //右侧页面直接移到左侧
            rightPageTargetPos = leftPos;
            //中间页面向右移出
            leftPageTargetPos = rightPos;

            //当前页下标向前移动一页
            if (loopDragMode || autoPlayingMode)
            {
                if (currengPage == 0)
                {
                    currengPage = pageMaxIndex;
                }
                else
                {
                    currengPage--;
                }
            }
            else
            {
                currengPage--;
            }
            SetPageDetail(currengPage - 1, rightPage);
        }

        // leftConfig always holds the recycled slot in both directions, so it jumps without a
        // tween.
        leftConfig.pageTrans.localPosition = rightPageTargetPos;

        PlayTweenPos(middleConfig, leftPageTargetPos);
        PlayTweenPos(rightConfig, middlePos);

        // The role references rotate after the tweens start; the dictPage keys stay the same.
        leftPage = newLeftPage;
        middlePage = newMiddlePage;
        rightPage = newRightPage;
    }

    //重置
    void PlayResetTween()
    {
        if (isMoving) { return; }
        isMoving = true;

        PageConfig leftConfig = dictPage[leftPage];
        PageConfig middleConfig = dictPage[middlePage];
        PageConfig rightConfig = dictPage[rightPage];

        // All three slots tween back to rest from wherever the drag left them.
        PlayTweenPos(leftConfig, leftPos);
        PlayTweenPos(middleConfig, middlePos);
        PlayTweenPos(rightConfig, rightPos);
    }

    void PlayTweenPos(PageConfig config, Vector3 targetPos)
    {
        // Starts from the current position, so the motion continues from the dragged spot;
        // ResetToBeginning restarts the tween before PlayForward.
        config.pageTween.from = config.pageTrans.localPosition;
        config.pageTween.to = targetPos;
        config.pageTween.ResetToBeginning();
        config.pageTween.PlayForward();
    }

    /// <summary>
    /// Snaps the slots to rest without a tween and restores soft clipping.
    /// </summary>
    void Reset()
    {
        leftPage.transform.localPosition = leftPos;
        middlePage.transform.localPosition = middlePos;
        rightPage.transform.localPosition = rightPos;

        if (pagePara.panelList != null)
        {
            for (int i = 0; i < pagePara.panelList.Count; i++)
            {
                pagePara.panelList[i].clipping = UIDrawCall.Clipping.SoftClip;
            }
        }
    }

    //动画结束回函
    void TweenEndCallback()
    {
        isMoving = false;

        // Releases the scroll-view lock that CheckLockPanel may have set during the drag.
        UIScrollView.IsLock = false;
        if (pagePara.callback != null)
        {
            pagePara.callback();
        }
        // Runs once per finished tween, like the callback above, re-showing only the current page
        // and its neighbours.
        ClosePage();
    }

    //页面关闭
    void ClosePage()
    {
        // Hides every page first, then OpenPage activates the current one and its neighbours with
        // the same wrap rules as SetPageDetail.
        for (int i = 0; i < pagePara.transList.Count; i++)
        {
            pagePara.transList[i].gameObject.SetActive(false);
        }

        OpenPage(currengPage);
        OpenPage(currengPage - 1);
        OpenPage(currengPage + 1);
    }

    //页面开启
    void OpenPage(int index)
    {
        if (autoPlayingMode || loopDragMode)
        {
            if (index < 0)
            {
                index = pageMaxIndex;
            }
            else if (index > pageMaxIndex)
            {
                index = 0;
            }
        }
        else
        {
            if (index < 0 || index > pageMaxIndex)
            {
                return;
            }
        }

        pagePara.transList[index].gameObject.SetActive(true);
    }

    //查看页面是否被锁
    void CheckLockPanel(Vector2 delta)
    {
        // The first frame that decides the direction wins; once either lock is set, nothing
        // changes until the drag ends.
        if (UIScrollView.IsLock || isLock) return;

        //解决因为多重手势拖动，导致只能左右，无法上下
        float mletoMag = Vector2.Angle(delta, Vector3.right);
        // Vector2.Angle returns 0–180, so under 45 or over 135 means a mostly horizontal delta,
        // and that sets the shared UIScrollView lock. Otherwise, for example delta (3, 10) at
        // about 73°, isLock is set and the pager ignores the drag.
        if (mletoMag < 45f || mletoMag > 135f)
        {
            UIScrollView.IsLock = true;
            return;
        }

        if (!UIScrollView.IsLock)
        {
            isLock = true;
        }
    }
    //当前页面的下标
    public int CurrengPage
    {
        get { return currengPage; }
    }
    [NoToLua]
    public bool IsMoving
    {
        get { return isMoving; }
    }
}

/// <summary>
/// 放在C#的数据结构
/// </summary>
[NoToLua]
public struct PageParameter
{
    //滚动组建
    [NoToLua]
    public List<Transform> transList;
    //列表位置排序组件
    [NoToLua]
    public List<UIPanel> panelList;
    //滚动控制器
    [NoToLua]
    public List<ScrollController> scrollList;
    //外部回调
    [NoToLua]
    public onPageDragEndCallback callback;
    /// <summary>
    /// Called with no arguments after InitPageShow and after each finished tween.
    /// </summary>
    public delegate void onPageDragEndCallback();

    [NoToLua]
    public PageParameter(List<Transform> transList, List<ScrollController> scrollList, onPageDragEndCallback callback)
    {
        this.transList = transList;
        this.scrollList = scrollList;
        this.callback = callback;
        // Gets only the page transforms that have a UIPanel, so this list can be shorter than
        // transList.
        panelList = new List<UIPanel>();

        if (transList != null)
        {
            for (int i = 0; i < transList.Count; i++)
            {
                if (transList[i].GetComponent<UIPanel>() != null)
                {
                    panelList.Add(transList[i].GetComponent<UIPanel>());
                }
            }
        }
    }


    //给Lua用
    public static PageParameter Create(object trans, object scrolls, onPageDragEndCallback callback)
    {
        // Built for Lua. scrollList is left at its default, and each table entry is cast to
        // Transform, which throws for other types.
        PageParameter para = new PageParameter();
        para.transList = new List<Transform>();
        para.panelList = new List<UIPanel>();
        object[] objs = ((LuaTable)trans).ToArray();
        for (int i = 0, cnt = objs.Length; i < cnt; i++)
        {
            para.transList.Add((Transform)objs[i]);
            if (para.transList[i].GetComponent<UIPanel>() != null)
            {
                para.panelList.Add(para.transList[i].GetComponent<UIPanel>());
            }
        }

        para.callback = callback;
        return para;
    }
}


/// <summary>
/// A struct copied out of dictPage; its fields are references, so changes made through a copy reach
/// the same slot objects.
/// </summary>
public struct PageConfig
{
    public GameObject go;
    public Transform pageTrans;
    public TweenPosition pageTween;

    public PageConfig(GameObject go, Transform pageTrans, TweenPosition pageTween)
    {
        this.go = go;
        this.pageTrans = pageTrans;
        this.pageTween = pageTween;
    }
}

public struct PageParameterOpt
{
    public delegate void onPageDragEndCallback(Dictionary<Transform, object> setPageDict);

    public Transform[] pagePanelList;
    public List<object> pageConfigList;
    public UIPanel[] panelList;
    public ScrollController[] scrollList;
    public UIScrollView[] usvList;

    public PageParameterOpt.onPageDragEndCallback callback;

    public PageParameterOpt(Transform[] pagePanelList, List<object> pageConfigList, PageParameterOpt.onPageDragEndCallback callback)
    {
        // Logs an error when there are not exactly three panels but still builds the struct.
        if (pagePanelList.Length != 3)
        {
            Debuger.LogError("显示区域必须为3");
        }

        this.pagePanelList = pagePanelList;
        this.pageConfigList = pageConfigList;
        this.callback = callback;

        List<UIPanel> tPanelList = new List<UIPanel>();
        List<ScrollController> tScrollList = new List<ScrollController>();
        List<UIScrollView> tUsvList = new List<UIScrollView>();
        // Gathers whichever of the three components each transform has, so each array can be
        // shorter than pagePanelList.
        for (int i = 0; i < pagePanelList.Length; i++)
        {
            if (pagePanelList[i].GetComponent<UIPanel>() != null)
            {
                tPanelList.Add(pagePanelList[i].GetComponent<UIPanel>());
            }
            if (pagePanelList[i].GetComponent<ScrollController>() != null)
            {
                tScrollList.Add(pagePanelList[i].GetComponent<ScrollController>());
            }
            if (pagePanelList[i].GetComponent<UIScrollView>() != null)
            {
                tUsvList.Add(pagePanelList[i].GetComponent<UIScrollView>());
            }
        }

        panelList = tPanelList.ToArray();
        scrollList = tScrollList.ToArray();
        usvList = tUsvList.ToArray();
    }
}

/// <summary>
/// A class rather than a struct, so every holder shares one instance and its pagePanelTrans.
/// </summary>
public class PageConfigOpt
{
    public GameObject go;
    public Transform pageTrans;
    public TweenPosition pageTween;
    public Transform pagePanelTrans;

    public PageConfigOpt(GameObject go, Transform pageTrans, TweenPosition pageTween)
    {
        this.go = go;
        this.pageTrans = pageTrans;
        this.pageTween = pageTween;

        // Stays null until SetPagePanelTrans is called.
        this.pagePanelTrans = null;
    }
    /// <summary>
    /// 设置面板对象。由于当前对象以父子的方式在对象池中转移，会出现image对象被隐藏的情况，为解决该问题需要记录父切换前的对象。
    /// 使用规范为只在Page滑动结束后才能设置，否则这里的对象未必属于指定面板，需要从Page中重新获取
    /// </summary>
    /// <param name="trans"></param>
    public void SetPagePanelTrans(Transform trans)
    {
        this.pagePanelTrans = trans;
    }
}

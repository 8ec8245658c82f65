using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages of many configs shown with three page objects: the page shown sits in the middle, the
/// one before it to the left and the one after to the right, each object reused for whichever
/// config lands on it (config i always uses page object i % 3). After every change the callback
/// gets the page objects whose config changed. A drag of a third of a page width turns the page.
/// </summary>
public class PageDragOptimization : MonoBehaviour
{
    private PageParameterOpt para;
    private float pageWidth;
    private int currengPage;
    private bool isInit = false;
    private float dragX;
    private Dictionary<Transform, object> shownDict = new Dictionary<Transform, object>();

    public int CurrengPage
    {
        get { return currengPage; }
    }

    public void InitPageDragOpt(PageParameterOpt para, int showIndex, float maxPageWidth)
    {
        this.para = para;
        pageWidth = maxPageWidth;
        isInit = true;
        shownDict.Clear();
        SetPageCurrentShow(showIndex);
    }

    public void SetPageCurrentShow(int index)
    {
        if (!isInit || para.pageConfigList == null || para.pageConfigList.Count == 0)
        {
            return;
        }
        currengPage = Mathf.Clamp(index, 0, para.pageConfigList.Count - 1);
        Dictionary<Transform, object> changed = new Dictionary<Transform, object>();
        int count = para.pagePanelList.Length;
        for (int i = currengPage - 1; i <= currengPage + 1; i++)
        {
            if (i < 0 || i >= para.pageConfigList.Count || count == 0)
            {
                continue;
            }
            Transform page = para.pagePanelList[i % count];
            Vector3 pos = page.localPosition;
            pos.x = (i - currengPage) * pageWidth;
            page.localPosition = pos;
            object config = para.pageConfigList[i];
            object old;
            if (!shownDict.TryGetValue(page, out old) || old != config)
            {
                shownDict[page] = config;
                changed[page] = config;
            }
        }
        if (para.callback != null)
        {
            para.callback(changed);
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            dragX = 0f;
            return;
        }
        if (dragX <= -pageWidth / 3f)
        {
            SetPageCurrentShow(currengPage + 1);
        }
        else if (dragX >= pageWidth / 3f)
        {
            SetPageCurrentShow(currengPage - 1);
        }
        dragX = 0f;
    }

    void OnDrag(Vector2 delta)
    {
        dragX += delta.x;
    }
}

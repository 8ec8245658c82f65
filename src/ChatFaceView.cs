/*
 * Drives the face picker: two pages of eight face buttons inside a PageDrag, with one dot per
 * page. Clicking a face sends its object name as the chat message and closes the extension panel.
 * Dragging or clicking a dot changes page and relights the dots.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatFaceView
{
    /// <summary>
    /// 表情页数
    /// </summary>
    private const int pageCount = 2;
    //一页数量
    private const int faceCount = 8;

    //翻页
    private PageDrag pageDrag;
    //页面点
    private UISprite[] pageDots;
    
    public ChatFaceView(Transform mTransform, PageDrag pageDrag)
    {
        this.pageDrag = pageDrag;

        pageDots = new UISprite[pageCount];
        List<Transform> listPupopTrans = new List<Transform>(pageCount);
        Transform pageTr, faceTr;
        // index is not reset per page, so page 0 holds Face0–Face7 and page 1 holds Face8–Face15.
        int index = 0;
        for (int i = 0; i < pageCount; i++)
        {
            pageTr = mTransform.Find("FacePage" + i);
            listPupopTrans.Add(pageTr);
            #region 表情
            for (int j = 0; j < faceCount; j++)
            {
                faceTr = pageTr.Find("Face" + index);
                UIEventListener.Get(faceTr.gameObject).onClick = OnFaceClick;
                index++;
            }
            #endregion

            pageDots[i] = mTransform.Find("PageDot" + i).GetComponent<UISprite>();
            UIEventListener.Get(pageDots[i].gameObject).onClick = OnPageDotClick;
        }
        pageDrag.SetShowPage(new PageParameter(listPupopTrans, null, OnDragPageCallBack), 0, 610);
    }

    public void Dispose()
    {
        pageDots = null;
        pageDrag = null;
    }

    //设置页面点
    private void SetPageDot(int index)
    {
        // The current page's dot is white; the others get one grey value in all three channels.
        Color bColor = Color.white;
        Color wColor = bColor;
        wColor.r = wColor.g = wColor.b = 0.5882353f;
        bool isLight;
        for (int i = 0; i < pageCount; i++)
		{
            isLight = i == index;
            pageDots[i].color = isLight ? bColor : wColor;
        }
    }

    #region 事件

    /// <summary>
    /// 页面切换完成
    /// </summary>
    private void OnDragPageCallBack()
    {
        SetPageDot(pageDrag.CurrengPage);
    }

    /// <summary>
    /// 点击小圆点
    /// </summary>
    /// <param name="obj"></param>
    private void OnPageDotClick(GameObject obj)
    {
        // Dot names carry their page: "PageDot1" selects page 1.
        int page = int.Parse(obj.name.Replace("PageDot", string.Empty));
        pageDrag.SetPage(page);
        SetPageDot(page);
    }

    //表情点击
    private void OnFaceClick(GameObject obj)
    {
        // The object name, such as "Face3", is the message text; ChatFaceItem parses it back into
        // an animation prefix.
        DatabaseManager.ChatDatabase.SendChat(obj.name);
        Message.instance.Send(2305);    //关闭扩展面板
    }
    #endregion
}

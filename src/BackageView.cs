/*
 * Full-screen inventory view listing item rows in a scroll controller, one PropBarItem row per
 * inner list from the item database. Start caches widgets, registers the row prefab and sets the
 * localized texts. Enable subscribes to the item change, item receive and tab-select messages and
 * builds the rows. Dormancy unsubscribes, hides the guide and calls SetItemsOld on the database.
 * Change and tab messages rebuild everything, while a received item refreshes rows in place and
 * scrolls to one of them.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class BackageView : View, IMessage
{
    private UIPanel mPanel;
    private ScrollController mScroll;
    private List<ScrollData> mScrollDataList;
    /// <summary>
    /// One inner list per row, as returned by GetPropBarList; it is fetched again on every rebuild
    /// or refresh.
    /// </summary>
    private List<List<ItemData>> propBarList;
    private UILabel _LabBackage;
    private UILabel _LabShop;

    ItemDatabase database;

    protected override void Start()
    {
        database = DatabaseManager.ItemDatabase;

        mScrollDataList = new List<ScrollData>();
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScroll = mPanel.transform.GetComponent<ScrollController>();
        mScroll.AddPrefab("PropBarItem", ResourceManager.instance.GetABResource(R.ViewName.VIEW, "PropBarItem"));

        _LabBackage = GetChild("Bottom/Grid/Btn_Backage/Lbl_Backage").GetComponent<UILabel>();
        _LabShop = GetChild("Bottom/Grid/Btn_Shop/Lbl_Shop").GetComponent<UILabel>();

        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Shop")).onClick = OnClickShop;

        UILabel title = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("Backage");
        _LabBackage.text = LanguageManager.Instance.GetLanguage("Backage");
        _LabShop.text = LanguageManager.Instance.GetLanguage("SHOP");
    }

	protected override void Adaptive(){
		// The panel grows by the extra device height and is re-centred below its anchor. For
		// example, design height 1136, device height 1336 and panel height 800 give offset 200, a
		// new height of 1000 and a y of -500.
		int offsetHeight = GameMain.deviceHeight-GameMain.designHeight;
		mPanel.SetRect(0, -(offsetHeight + mPanel.height)*0.5f, mPanel.width, offsetHeight + mPanel.height);
	}

    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageCode.MSG_ITEM_CHANGE, this);
        Message.instance.Add((int)MessageCode.MSG_ITEM_RECV, this);
        Message.instance.Add((int)MessageCode.MSG_BACKAGE_TAB_SEL, this);

        mScroll.SetParent(mScroll.gameObject);
        InitAge();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageCode.MSG_ITEM_CHANGE, this);
        Message.instance.Remove((int)MessageCode.MSG_ITEM_RECV, this);
        Message.instance.Remove((int)MessageCode.MSG_BACKAGE_TAB_SEL, this);

        Message.instance.Send((int)MessageCode.MSG_GUIDE_HIDE);
        
        database.SetItemsOld();
    }

    /// <summary>
    /// Several codes are checked independently, and both the change and receive paths hide the
    /// guide before touching the rows.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if ((int)MessageCode.MSG_ITEM_CHANGE == cmd)
        {
            Message.instance.Send((int)MessageCode.MSG_GUIDE_HIDE);
            InitAge();
        }
        if ((int)MessageCode.MSG_ITEM_RECV == cmd)
        {
            Message.instance.Send((int)MessageCode.MSG_GUIDE_HIDE);
            RefreshAge((int)data[0]);
        }
        if ((int)MessageCode.MSG_BACKAGE_TAB_SEL == cmd) //道具栏行数改变
        {
            InitAge();
        }
    }

    private void OnClickShop(GameObject go)
    {
        UIManager.Instance.HideView("BackageView");
        UIManager.Instance.ShowView("ShopView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("BackageView");
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            UIManager.Instance.ShowView("CrossServerView");
        else
            UIManager.Instance.ShowView("MainUIView");
    }

    private void InitAge()
    {
        // Clears and rebuilds every row, then hands the whole list to the scroll with the reset
        // flag set.
        mScrollDataList.Clear();
        propBarList = database.GetPropBarList();

        for (int i = 0, max = propBarList.Count; i < max; ++i )
        {
            ScrollData dragShading = new ScrollData("PropBarItem", 564, 160, propBarList[i], -282);
            mScrollDataList.Add(dragShading);
        }

        mScroll.SetData(mScrollDataList, true);
    }

    /// <summary>
    /// Updates the data of rows that already exist and appends rows for any extra lists, so the
    /// scroll keeps its entries instead of being rebuilt.
    /// </summary>
    private void RefreshAge(int dataIndex)
    {
        int count = mScrollDataList.Count;
        propBarList = database.GetPropBarList();

        for ( int i = 0, max = propBarList.Count; i < max; ++i )
        {
            if (i < count)
            {
                mScrollDataList[i].data = propBarList[i];
            }
            else
            {
                ScrollData dragShading = new ScrollData("PropBarItem", 564, 160, propBarList[i], -282);
                mScrollDataList.Add(dragShading);
            }
        }

        // The target row is clamped to the last row; for example, index 5 with 3 rows moves to row
        // 2.
        int moveIndex = mScrollDataList.Count - 1 >= dataIndex ? dataIndex : mScrollDataList.Count - 1;
        mScroll.MoveTo(mScrollDataList[moveIndex], false, false, true);
    }

}

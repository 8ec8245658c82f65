/*
 * One scroll row holding three merchant cards. SetData unpacks a BussinessManGroup from the
 * ScrollData and hands each slot to its BusinessManItem, which hides itself for a null slot. Clear
 * resets the three cards and hides the row. BussinessManGroup and BussinessMan are plain holders
 * built by MarketBusinessManView, whose timer rewrites durationTimer in place.
 */
using UnityEngine;

public class MarketBusinessManItem : ScrollItem
{
    private GameObject mGameObject;

    private BussinessManGroup mData;

    private BusinessManItem item1;
    private BusinessManItem item2;
    private BusinessManItem item3;

    private void Awake()
    {
        mGameObject = gameObject;
        Transform mTransform = transform;

        item1 = mTransform.Find("BusinessMan1").GetComponent<BusinessManItem>();
        item2 = mTransform.Find("BusinessMan2").GetComponent<BusinessManItem>();
        item3 = mTransform.Find("BusinessMan3").GetComponent<BusinessManItem>();
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public override void SetData(ScrollData data)
    {
        MarketDatabase database = DatabaseManager.MarketDatabase;
        // data.data must be a BussinessManGroup; the as cast yields null otherwise, and the next
        // line throws.
        mData = data.data as BussinessManGroup;
        item1.SetItem(mData.man1);
        item2.SetItem(mData.man2);
        item3.SetItem(mData.man3);

        mGameObject.SetActive(true);
    }
    /// <summary>
    /// 清理
    /// </summary>
    public override void Clear()
    {
        item1.Clear();
        item2.Clear();
        item3.Clear();
        mData = null;
        mGameObject.SetActive(false);
    }
}
/// <summary>
/// 商人组合
/// </summary>
public class BussinessManGroup
{
    public BussinessMan man1;
    public BussinessMan man2;
    public BussinessMan man3;

    public BussinessManGroup(BussinessMan man1, BussinessMan man2, BussinessMan man3)
    {
        this.man1 = man1;
        this.man2 = man2;
        this.man3 = man3;
    }
}
/// <summary>
/// 商人
/// </summary>
public class BussinessMan
{
    public MarketConfig config;
    /// <summary>
    /// Remaining seconds shown by the card; the view's timer overwrites it in place, and a value of
    /// zero makes the card request fresh trader info.
    /// </summary>
    public int durationTimer;

    public BussinessMan(MarketConfig config, int durationTimer)
    {
        this.config = config;
        this.durationTimer = durationTimer;
    }
}

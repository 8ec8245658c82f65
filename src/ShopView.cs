/*
 * Lists the shop's goods for one of four shop types, with one scroll entry per row of items.
 * Enable loads the shop data on first use and then shows the last chosen type, which shopType
 * keeps across openings. The tab buttons call ShowShop, which replaces the scroll data with the
 * rows the database returns for that type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop screen, the bag's second tab: the items of ShopConfig for one shop type (tabs 1 to 4, as
/// ShopItemDataBase.SellShopData loads them), three to a ShopPropItem row; a Buy button opens
/// UIBuyGoodsView. The bottom tabs switch back to the bag.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class ShopView : View
{
    private UIPanel mPanel;
    private ScrollController mScroll;
    private List<ScrollData> mScrollDataList = new List<ScrollData>();
    private ShopItemDataBase database;
    /// <summary>
    /// Last shown shop type, from 1 to 4; starts at the first tab.
    /// </summary>
    private int shopType = 1;

    protected override void Start()
    {
        database = DatabaseManager.ShopItemDataBase;
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScroll = mPanel.GetComponent<ScrollController>();
        mScroll.AddPrefab("ShopPropItem", ResourceManager.instance.GetABResource(R.ViewName.VIEW, "ShopPropItem"));

        GetChild("Top/Title/Label_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SHOP");
        GetChild("Bottom/Grid/Btn_Backage/Lbl_Backage").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Backage");
        GetChild("Bottom/Grid/Btn_Shop/Lbl_Shop").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SHOP");
        for (int i = 1; i < 5; i++)
        {
            GameObject tab = GetChild("Top/Tabs/Tab" + i);
            tab.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("ShopType" + i);
            // Copied on each pass because the lambda captures this local; capturing i itself would
            // give every tab the loop's final value of 5.
            int type = i;
            UIEventListener.Get(tab).onClick = go => ShowShop(type);
        }
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Backage")).onClick = OnClickBackage;
    }

    protected override void Adaptive()
    {
        int offsetHeight = GameMain.deviceHeight - GameMain.designHeight;
        // Grows the scroll panel by the extra screen height. With a design height of 1136, a
        // device height of 1336 and a panel height of 800, the offset is 200, the new height is
        // 1000 and the y is -500.
        mPanel.SetRect(0, -(offsetHeight + mPanel.height) * 0.5f, mPanel.width, offsetHeight + mPanel.height);
    }

    protected override void Enable(params object[] data)
    {
        // The shop lists are built from the configs once, on the first opening.
        if (database.isFrist)
        {
            database.SellShopData();
            database.isFrist = false;
        }
        mScroll.SetParent(mScroll.gameObject);
        ShowShop(shopType);
    }

    private void ShowShop(int type)
    {
        shopType = type;
        mScrollDataList.Clear();
        foreach (List<ShopItemData> row in database.GetShopBarList(type))
        {
            // Each row of items becomes one ShopPropItem entry of 564 by 240.
            mScrollDataList.Add(new ScrollData("ShopPropItem", 564, 240, row, -282));
        }
        mScroll.SetData(mScrollDataList, true);
    }

    private void OnClickBackage(GameObject go)
    {
        UIManager.Instance.HideView("ShopView");
        UIManager.Instance.ShowView("BackageView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ShopView");
        // Back returns to the cross-server screen during cross-server play and to the main screen
        // otherwise.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            UIManager.Instance.ShowView("CrossServerView");
        else
            UIManager.Instance.ShowView("MainUIView");
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What FastShopView, VIPChargeView and ProtectTowerView share: a list of FastShopItem rows, one per item
/// with the number held and its ShopQuickConfig price in diamonds, each used when held (ItemsUse, where Usable) or
/// bought and used at once (SendFastShopBuyReq); redrawn on every property change (2014) and item gain (9022).
/// </summary>
public abstract class FastShopListView : View, IMessage
{
    protected UIGrid mGrid;

    /// <summary>The items listed.</summary>
    protected abstract List<ItemData> Items();

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Add(MessageCode.MSG_ITEM_CHANGE, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Remove(MessageCode.MSG_ITEM_CHANGE, this);
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.PLAYER_INFO_CHANGE || cmd == MessageCode.MSG_ITEM_CHANGE)
        {
            Refresh();
        }
    }

    protected virtual void Refresh()
    {
        ClearRows();
        ShopItemDataBase shop = DatabaseManager.ShopItemDataBase;
        foreach (ItemData item in Items())
        {
            GameObject row = PoolManager.Instance.GetAtPool("View", "FastShopItem", mGrid.transform);
            row.name = item.config.id.ToString();
            int held = DatabaseManager.ItemDatabase.HasItem(item.config.id) ? DatabaseManager.ItemDatabase.GetItem(item.config.id).Number : 0;
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = item.Name;
            row.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(held);
            int shopId = shop.GetFastShopId(item.config.id);
            ShopQuickConfig quick = ConfigManager.Instance.GetConfig<ShopQuickConfig>(shopId);
            int price = quick == null ? 0 : quick.expend;
            row.transform.Find("Btn_Buy/Lab_Price").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(price);
            row.transform.Find("Btn_Use").gameObject.SetActive(held > 0 && Usable());
            row.transform.Find("Btn_Buy").gameObject.SetActive((held <= 0 || !Usable()) && (quick != null || BuyWithoutQuick()));
            int itemId = item.config.id;
            UIEventListener.Get(row.transform.Find("Btn_Use").gameObject).onClick = go => Client.Instance.ClientSender.ItemsUse(itemId, 1);
            UIEventListener.Get(row.transform.Find("Btn_Buy").gameObject).onClick = go =>
            {
                if (MathUtil.CheckUpDiamond(price))
                {
                    Buy(shopId, quick);
                }
            };
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
    }

    /// <summary>Whether Buy shows for an item no ShopQuickConfig row sells.</summary>
    protected virtual bool BuyWithoutQuick()
    {
        return false;
    }

    /// <summary>Whether the items listed are used from here (else they are only bought, whatever is held).</summary>
    protected virtual bool Usable()
    {
        return true;
    }

    /// <summary>Buys the row's item: its ShopQuickConfig (shopId, null where none) in the shop it stands in.</summary>
    protected virtual void Buy(int shopId, ShopQuickConfig quick)
    {
        Client.Instance.ClientSender.SendFastShopBuyReq(quick.shop, quick.id, 1);
    }

    private void ClearRows()
    {
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("FastShopItem", mGrid.transform.GetChild(i).gameObject);
        }
    }
}

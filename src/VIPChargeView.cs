using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The VIP shop VIPView opens (ShowView("VIPChargeView", eFastShopType)): Vip lists the items that
/// activate VIP for a time (ShopQuickConfig shop 24), VipPoint those that give VIP points (shop 25).
/// Each is used when held (ItemsUse) or bought for diamonds and used at once (SendFastShopBuyReq).
/// VIPView hid itself to open this one, so closing shows it again, redrawn (8021) with the VIP now held.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class VIPChargeView : View, IMessage
{
    private UILabel mLabTitle;
    private UIGrid mGrid;
    private eFastShopType type;

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Lab_Title").GetComponent<UILabel>();
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        type = (eFastShopType)data[0];
        Message.instance.Add(MessageID.PLAYER_INFO_CHANGE, this);
        mLabTitle.text = LanguageManager.Instance.GetLanguage("VIPChargeTitle_" + type);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.PLAYER_INFO_CHANGE, this);
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.PLAYER_INFO_CHANGE)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        ClearRows();
        ShopItemDataBase shop = DatabaseManager.ShopItemDataBase;
        List<ItemData> items = type == eFastShopType.Vip ? shop.GetVipList() : shop.GetVipPointList();
        foreach (ItemData item in items)
        {
            GameObject row = PoolManager.Instance.GetAtPool("View", "FastShopItem", mGrid.transform);
            row.name = item.config.id.ToString();
            int held = DatabaseManager.ItemDatabase.HasItem(item.config.id) ? DatabaseManager.ItemDatabase.GetItem(item.config.id).Number : 0;
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = item.Name;
            row.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(held);
            ShopQuickConfig quick = ConfigManager.Instance.GetConfig<ShopQuickConfig>(shop.GetFastShopId(item.config.id));
            int price = quick == null ? 0 : quick.expend;
            row.transform.Find("Btn_Buy/Lab_Price").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(price);
            row.transform.Find("Btn_Use").gameObject.SetActive(held > 0);
            row.transform.Find("Btn_Buy").gameObject.SetActive(held <= 0 && quick != null);
            int itemId = item.config.id;
            UIEventListener.Get(row.transform.Find("Btn_Use").gameObject).onClick = go => Client.Instance.ClientSender.ItemsUse(itemId, 1);
            UIEventListener.Get(row.transform.Find("Btn_Buy").gameObject).onClick = go =>
            {
                if (MathUtil.CheckUpDiamond(price))
                {
                    Client.Instance.ClientSender.SendFastShopBuyReq(quick.shop, quick.id, 1);
                }
            };
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
    }

    private void ClearRows()
    {
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("FastShopItem", mGrid.transform.GetChild(i).gameObject);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("VIPChargeView");
        UIManager.Instance.ShowView("VIPView");
        Message.instance.Send(MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
    }
}

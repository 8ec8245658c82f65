using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The VIP shop VIPView opens (ShowView("VIPChargeView", eFastShopType)): Vip lists the items that
/// activate VIP for a time (ShopQuickConfig shop 24), VipPoint those that give VIP points (shop 25).
/// Each is used when held (ItemsUse) or bought for diamonds and used at once (SendFastShopBuyReq).
/// VIPView hid itself to open this one, so closing shows it again, redrawn (8021) with the VIP now held.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class VIPChargeView : FastShopListView
{
    private UILabel mLabTitle;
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
        mLabTitle.text = LanguageManager.Instance.GetLanguage("VIPChargeTitle_" + type);
        base.Enable(data);
    }

    protected override List<ItemData> Items()
    {
        ShopItemDataBase shop = DatabaseManager.ShopItemDataBase;
        return type == eFastShopType.Vip ? shop.GetVipList() : shop.GetVipPointList();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("VIPChargeView");
        UIManager.Instance.ShowView("VIPView");
        Message.instance.Send(MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
    }
}

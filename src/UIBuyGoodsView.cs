/*
 * Enable stores the shop id, unit price and buy limit from whichever config the shop type brings,
 * and ShowPrice and OnClickBuy read those fields afterwards. The popup listens for its two buy
 * answers only between Enable and Dormancy, and either answer hides it. A count outside 1..max is
 * stopped by an alert before any request, and the popup stays open.
 */
using UnityEngine;

/// <summary>
/// Buy popup for a shop item: Enable gets the shop type, the item (a ShopItemData for the shop,
/// eShopType.Selling, bought for diamonds; a ShopGuildConfig for the alliance shop, bought with
/// contribution) and the most the player can buy. The count typed (1 up to that most) times the
/// price is the cost; Buy sends the shop's buy request, and its answer (6012 for the shop, 9048
/// for the alliance shop) closes the popup.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class UIBuyGoodsView : View, IMessage
{
    private PropItem propItem;
    private UILabel mLabName;
    private UILabel mLabDes;
    private UILabel mLabMax;
    private UILabel mLabPrice;
    private UIInput mInpNum;
    private eShopType shopType;
    /// <summary>
    /// Filled by Enable from the config: ShowPrice multiplies price by the typed count, and
    /// OnClickBuy checks that count against max and sends shopId.
    /// </summary>
    private int shopId;
    private int price;
    private int max;

    protected override void Start()
    {
        propItem = new PropItem(GetChild("Center/PropItem"));
        mLabName = GetChild("Center/Lab_ItemName").GetComponent<UILabel>();
        mLabDes = GetChild("Center/Lab_Des").GetComponent<UILabel>();
        mLabMax = GetChild("Center/Lab_Max").GetComponent<UILabel>();
        mLabPrice = GetChild("Center/Btn_Buy/Lab_Price").GetComponent<UILabel>();
        mInpNum = GetChild("Center/Inp_Num").GetComponent<UIInput>();
        GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BuyGood");
        EventDelegate.Add(mInpNum.onChange, ShowPrice);
        UIEventListener.Get(GetChild("Center/Btn_Buy")).onClick = OnClickBuy;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        // Registered here and removed in Dormancy, so a hidden popup does not react to buy answers
        // meant for another screen.
        Message.instance.Add(MessageID.OnMissionbuy, this);
        Message.instance.Add(9048, this);
        shopType = (eShopType)data[0];
        max = (int)data[2];
        int itemId;
        // Any shop type other than AllianceShop takes data[1] as a ShopItemData.
        if (shopType == eShopType.AllianceShop)
        {
            ShopGuildConfig cfg = (ShopGuildConfig)data[1];
            shopId = cfg.id;
            price = cfg.expend;
            itemId = cfg.item;
        }
        else
        {
            ShopItemData item = (ShopItemData)data[1];
            shopId = item.shopConfig.id;
            price = item.shopConfig.expend;
            itemId = item.itemcfg.id;
        }
        ItemDatabase itemDatabase = DatabaseManager.ItemDatabase;
        mLabName.text = itemDatabase.GetItemName(itemId);
        mLabDes.text = itemDatabase.GetItemDes(itemId);
        mLabMax.text = string.Format(LanguageManager.Instance.GetLanguage("CanBuyNumber"), max);
        // HasItem is checked before GetItem, so an item the player does not hold shows 0 owned.
        propItem.SetItem(itemId, itemDatabase.HasItem(itemId) ? itemDatabase.GetItem(itemId).Number : 0, 2);
        // Each open starts again at 1, so a count typed for an earlier item does not carry over.
        mInpNum.value = "1";
        ShowPrice();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.OnMissionbuy, this);
        Message.instance.Remove(9048, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Only the shop answer shows the purchase alert; 9048 closes the popup without one.
        if (cmd == MessageID.OnMissionbuy)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuyComplted"), 260);
        }
        UIManager.Instance.HideView("UIBuyGoodsView");
    }

    private void ShowPrice()
    {
        int num;
        // Text that fails to parse leaves num at 0, so an empty box shows a price of 0; "3" at a
        // price of 50 shows 150.
        int.TryParse(mInpNum.value, out num);
        mLabPrice.text = MathUtil.SetDiamondNum(num * price);
    }

    private void OnClickBuy(GameObject go)
    {
        int num;
        // With max 5, typing 6, 0 or letters shows the limit alert, sends nothing and keeps the
        // popup open.
        if (!int.TryParse(mInpNum.value, out num) || num < 1 || num > max)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("CanBuyNumber"), max), 260);
            return;
        }
        if (shopType == eShopType.AllianceShop)
            Client.Instance.ClientSender.SendAllianceShopBuy(shopId, num);
        else
            Client.Instance.ClientSender.SendShopBuyReq(shopId, num);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("UIBuyGoodsView");
    }
}

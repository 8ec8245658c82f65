using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quick shop for what the player lacks (ShowView("FastShopView", eShopType, long need, ...)):
/// the ShopQuickConfig items of that shop, each used when held (ItemsUse) or bought for diamonds
/// and used at once (SendFastShopBuyReq). ShopItemDataBase.NumList holds what was missing; the
/// resource held against the need is refreshed on every property change (2014).
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class FastShopView : View, IMessage
{
    private UILabel mLabTitle;
    private UILabel mLabNeed;
    private UIGrid mGrid;
    private eShopType type;
    private long need;
    private bool backToMain;

    protected override void Start()
    {
        mLabTitle = GetChild("Center/Lab_Title").GetComponent<UILabel>();
        mLabNeed = GetChild("Center/Lab_Need").GetComponent<UILabel>();
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        type = (eShopType)data[0];
        need = data.Length > 1 ? (long)data[1] : 0;
        ShopItemDataBase.lastType = type;
        // Opened over the main screen (its top bar), which then hides: closing brings it back.
        backToMain = UIManager.Instance.IsShowView("MainUIView");
        Message.instance.Add(MessageID.PLAYER_INFO_CHANGE, this);
        mLabTitle.text = LanguageManager.Instance.GetLanguage("FastShopTitle_" + type);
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

    /// <summary>The resource of the shop, or None for the shops of items.</summary>
    private eProperty Property()
    {
        switch (type)
        {
            case eShopType.FastShopGold: return eProperty.Gold;
            case eShopType.FastShopWood: return eProperty.Wood;
            case eShopType.FastShopStone: return eProperty.Stone;
            case eShopType.FastShopIronOre: return eProperty.IronOre;
        }
        return 0;
    }

    private List<ItemData> Items()
    {
        ShopItemDataBase shop = DatabaseManager.ShopItemDataBase;
        switch (type)
        {
            case eShopType.FastShopGold: return shop.GetGoldList();
            case eShopType.FastShopWood: return shop.GetWoodList();
            case eShopType.FastShopStone: return shop.GetStoneList();
            case eShopType.FastShopIronOre: return shop.GetIronList();
            case eShopType.RunAddSpeed: return shop.GetRunAddSpeedList();
            case eShopType.LuckyCoinShop: return shop.GetLuckyCoinList();
            case eShopType.RewardTicketShop: return shop.GetRewardTicketList();
        }
        return new List<ItemData>();
    }

    private void Refresh()
    {
        eProperty property = Property();
        mLabNeed.text = property == 0 ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("FastShopNeed"),
            MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(property)), MathUtil.SetDiamondNum(need));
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
            row.transform.Find("Btn_Use").gameObject.SetActive(held > 0);
            row.transform.Find("Btn_Buy").gameObject.SetActive(held <= 0);
            int itemId = item.config.id;
            UIEventListener.Get(row.transform.Find("Btn_Use").gameObject).onClick = go => Client.Instance.ClientSender.ItemsUse(itemId, 1);
            UIEventListener.Get(row.transform.Find("Btn_Buy").gameObject).onClick = go =>
            {
                if (MathUtil.CheckUpDiamond(price))
                {
                    Client.Instance.ClientSender.SendFastShopBuyReq((int)type, shopId, 1);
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

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("FastShopView");
        if (backToMain)
        {
            UIManager.Instance.ShowView("MainUIView");
        }
    }
}

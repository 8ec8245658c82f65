using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quick shop for what the player lacks (ShowView("FastShopView", eShopType, long need, ...)):
/// the ShopQuickConfig items of that shop, each used when held (ItemsUse) or bought for diamonds
/// and used at once (SendFastShopBuyReq). ShopItemDataBase.NumList holds what was missing; the
/// resource held against the need is refreshed on every property change (2014).
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class FastShopView : FastShopListView
{
    private UILabel mLabTitle;
    private UILabel mLabNeed;
    private eShopType type;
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
        ShopItemDataBase.lastType = type;
        // Opened over the main screen (its top bar), which then hides, or in place of the wheel (which swaps
        // itself for its ticket shop): closing brings the main screen back.
        backToMain = UIManager.Instance.IsShowView("MainUIView") || type == eShopType.RewardTicketShop;
        mLabTitle.text = LanguageManager.Instance.GetLanguage("FastShopTitle_" + type);
        base.Enable(data);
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

    protected override List<ItemData> Items()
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

    protected override void Refresh()
    {
        eProperty property = Property();
        // Opened from a resource bar, nothing is missing: only what is held is told.
        long need;
        ShopItemDataBase.NumList.TryGetValue(property, out need);
        mLabNeed.text = property == 0 ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage(need > 0 ? "FastShopNeed" : "FastShopHave"),
            MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(property)), MathUtil.SetDiamondNum(need));
        base.Refresh();
    }

    protected override bool BuyWithoutQuick()
    {
        return true;
    }

    /// <summary>The wheel's tickets and the boxes' coins are spent where they are played, not used.</summary>
    protected override bool Usable()
    {
        return type != eShopType.LuckyCoinShop && type != eShopType.RewardTicketShop;
    }

    /// <summary>Bought in this quick shop (its eShopType), even where no ShopQuickConfig row sells it.</summary>
    protected override void Buy(int shopId, ShopQuickConfig quick)
    {
        Client.Instance.ClientSender.SendFastShopBuyReq((int)type, shopId, 1);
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

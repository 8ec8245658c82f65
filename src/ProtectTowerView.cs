using UnityEngine;

/// <summary>
/// The castle's protection, the own castle's "Protection" on the map (eMapOperate.Defend: 4101 with
/// ShopItemDataBase.isSend): whether the castle is protected and for how long, and the protection
/// items (ShopItemDataBase.GetProtectTowerList, ShopQuickConfig shop 23), each used when held
/// (ItemsUse) or bought for diamonds and used at once (SendFastShopBuyReq).
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class ProtectTowerView : View, IMessage
{
    private UILabel mLabState;
    private UIGrid mGrid;

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(WordData.ProtectTower);
        GetChild("Center/Lab_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(WordData.TipProtectCity);
        mLabState = GetChild("Center/Lab_State").GetComponent<UILabel>();
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("ProtectTowerView");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.PLAYER_INFO_CHANGE, this);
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
        Refresh();
    }

    private void Refresh()
    {
        PlayerDatabase player = DatabaseManager.PlayerDatabase;
        mLabState.text = player.IsPortect() ? LanguageManager.Instance.GetLanguage(WordData.Protecting) + " "
            + LanguageManager.Instance.GetLanguage(WordData.SurplusTime) + TimerUtil.SecondsToFormatTime(player.attTime - DatabaseManager.SysTime) : string.Empty;
        ClearRows();
        ShopItemDataBase shop = DatabaseManager.ShopItemDataBase;
        foreach (ItemData item in shop.GetProtectTowerList())
        {
            GameObject row = PoolManager.Instance.GetAtPool("View", "FastShopItem", mGrid.transform);
            row.name = item.config.id.ToString();
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = item.Name;
            row.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(item.Number);
            ShopQuickConfig quick = ConfigManager.Instance.GetConfig<ShopQuickConfig>(shop.GetFastShopId(item.config.id));
            int price = quick == null ? 0 : quick.expend;
            row.transform.Find("Btn_Buy/Lab_Price").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(price);
            row.transform.Find("Btn_Use").gameObject.SetActive(item.Number > 0);
            row.transform.Find("Btn_Buy").gameObject.SetActive(item.Number <= 0 && quick != null);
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
}

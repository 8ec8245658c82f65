using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The castle's protection, the own castle's "Protection" on the map (eMapOperate.Defend: 4101 with
/// ShopItemDataBase.isSend): whether the castle is protected and for how long, and the protection
/// items (ShopItemDataBase.GetProtectTowerList, ShopQuickConfig shop 23), each used when held
/// (ItemsUse) or bought for diamonds and used at once (SendFastShopBuyReq).
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class ProtectTowerView : FastShopListView
{
    private UILabel mLabState;

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(WordData.ProtectTower);
        GetChild("Center/Lab_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(WordData.TipProtectCity);
        mLabState = GetChild("Center/Lab_State").GetComponent<UILabel>();
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("ProtectTowerView");
    }

    protected override List<ItemData> Items()
    {
        return DatabaseManager.ShopItemDataBase.GetProtectTowerList();
    }

    protected override void Refresh()
    {
        PlayerDatabase player = DatabaseManager.PlayerDatabase;
        mLabState.text = player.IsPortect() ? LanguageManager.Instance.GetLanguage(WordData.Protecting) + " "
            + LanguageManager.Instance.GetLanguage(WordData.SurplusTime) + TimerUtil.SecondsToFormatTime(player.attTime - DatabaseManager.SysTime) : string.Empty;
        base.Refresh();
    }
}

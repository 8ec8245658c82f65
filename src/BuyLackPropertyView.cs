using System;
using UnityEngine;

/// <summary>
/// Not enough forging value for a weapon (UIBuyWeaponView: ShowView("BuyLackPropertyView", int lack,
/// Action buy)): the lack is bought for diamonds (FasterBuy, 1702, rtype 1 the forging value; each
/// point costs ParameterConfig ForgingValuePrice diamonds), then the purchase is sent again.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BuyLackPropertyView : View
{
    private UILabel mLabMsg;
    private UILabel mLabCost;
    private int lack;
    private int cost;
    private Action buy;

    protected override void Start()
    {
        mLabMsg = GetChild("Center/Lab_Msg").GetComponent<UILabel>();
        mLabCost = GetChild("Center/Btn_Buy/Lab_Cost").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Buy")).onClick = OnClickBuy;
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("BuyLackPropertyView");
    }

    protected override void Enable(params object[] data)
    {
        lack = (int)data[0];
        buy = data[1] as Action;
        cost = lack * int.Parse(LanguageManager.Instance.GetParameter("ForgingValuePrice"));
        mLabMsg.text = string.Format(LanguageManager.Instance.GetLanguage("BuyLackForgingValue"), lack);
        mLabCost.text = MathUtil.SetDiamondNum(cost);
    }

    private void OnClickBuy(GameObject go)
    {
        if (MathUtil.CheckUpDiamond(cost))
        {
            UIManager.Instance.HideView("BuyLackPropertyView");
            Client.Instance.ClientSender.FasterBuy(1, 0, lack);
            buy();
        }
    }
}

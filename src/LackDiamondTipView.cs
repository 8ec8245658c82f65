/*
 * Shows a tip with a localized title and a shop button. Tapping the mask or the button hides this
 * view, and the button then also opens recharge through the recharge database.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public  class LackDiamondTipView : View
{

	UILabel titleLab;
	GameObject btn0;

	UILabel btn0Lab;

	protected override void Start()
	{
		//Centerlog弹出窗口
		Transform center = mUIPrefab.transform.Find("Center");
        titleLab = center.Find("TitleBg/Title").GetComponent<UILabel>();

        //空白处遮罩关闭按钮
        btn0 = center.Find("Mask").gameObject;
        // btn0 first holds the mask so a tap outside the dialog closes it; it is then reassigned
        // to Button0 below.
        UIEventListener.Get(btn0).onClick = ClickBack;

        //前往商城按钮
        btn0 = center.Find("Button0").gameObject;
        btn0Lab = center.Find("Button0/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn0).onClick = ClickGoto;

		
		titleLab.text = LanguageManager.Instance.GetLanguage("LackDiamond");
		btn0Lab.text = LanguageManager.Instance.GetLanguage("GotoShop");
	}

    void ClickGoto(GameObject go)
    {
        UIManager.Instance.HideView<LackDiamondTipView>("LackDiamondTipView");
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }

    void ClickBack(GameObject obj)
    {	UIManager.Instance.HideView<LackDiamondTipView>("LackDiamondTipView");
    }

}

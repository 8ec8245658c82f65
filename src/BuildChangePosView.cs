/*
 * Popup that confirms moving the player's castle, paid either with an item or with diamonds. Start
 * reads the price and wires both buttons to one click handler. Enable receives the confirm
 * callback and shows only the button that matches whether the inventory holds the item checked
 * there. OnClickChange checks diamonds only on the paid path, hands the choice to the callback
 * once, then hides the view and posts a message.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop)]
public class BuildChangePosView : View
{
    private GameObject mBtnChange;      // 角色选择UI2.0上的那个 改变角色位置的按钮
    private GameObject mBtnItemChange;  // 那个道具按钮
    private GameObject mBtnBack;
    private UILabel mLabInfo;
    private UILabel mLabDiamond;        // 现实钱的
    private int changeCost;
    private System.Action<bool> confirmAction;
    private bool hasItem;

    protected override void Start()
    {
        // TryParse leaves changeCost at 0 if the parameter is missing or not an integer. The label
        // then shows 0 and the diamond check runs against 0.
        int.TryParse(LanguageManager.Instance.GetParameter("changePositionPrice"), out changeCost);
        mBtnChange = GetChild("Center/Btn_Change");
        mBtnItemChange = GetChild("Center/Btn_ItemChange");
        UIEventListener.Get(mBtnChange).onClick = OnClickChange;
        UIEventListener.Get(mBtnItemChange).onClick = OnClickChange;
        mBtnBack = GetChild("Center/Mask");
        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        mLabInfo = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        mLabInfo.text = LanguageManager.Instance.GetLanguage("CHANGEPOSTHIRD");
        mLabDiamond = GetChild("Center/Btn_Change/Lab_JewelNum").GetComponent<UILabel>();
        mLabDiamond.text = changeCost.ToString();
        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be an Action<bool>; the cast throws on anything else. This method relies on
        // Start having already assigned the button fields.
        confirmAction = (System.Action<bool>)data[0];           // 点击后调用的回调函数
        // 点击改变角色坐标的按钮后会向服务器发送协议并有道具消耗，服务器断调用回调函数切换城堡坐标
        hasItem = DatabaseManager.ItemDatabase.HasItem(1030004);
        mBtnChange.SetActive(!hasItem);
        mBtnItemChange.SetActive(hasItem);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("BuildChangePosView");
        Message.instance.Send(9041);                            // 通知UI2.0的类把这个UI消除
    }
    
    private void OnClickChange(GameObject go)
    {
        // Diamonds are checked only when no item is held; with the item, the cost check is
        // skipped.
        if (hasItem==false && !MathUtil.CheckUpDiamond(changeCost))
        {
             return;
        }
        if (confirmAction != null)
        {
            confirmAction(hasItem);
            // Clearing the callback after the first call means a second click before the view
            // hides cannot fire it again.
            confirmAction = null;
        }
        UIManager.Instance.HideView("BuildChangePosView");
        Message.instance.Send(9039);                            // 通知UI2.0的类把这个UI消除
    }
}

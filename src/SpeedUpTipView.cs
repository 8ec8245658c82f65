/*
 * A modal prompt that offers to finish an action by spending currency, by consuming an item or for
 * free. Enable subscribes to three message ids and resets the title and currency icon, and RecvMsg
 * unpacks each message's positional payload into CostRes, CostItem or SpeedUp. Each of these
 * stores a callback and cost, chooses visible buttons through SetFreeBtnShow and binds click
 * handlers. A click runs the stored callback and hides the view, and Dormancy unsubscribes and
 * clears the plain callback and cost.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 加速弹窗
/// </summary>
[UI(Layer = UILayer.Guide)]
public class SpeedUpTipView : View,IMessage
{
    /// <summary>
    /// 返回按钮
    /// </summary>
    private UIButton mBtnBack;
    /// <summary>
    /// 购买按钮
    /// </summary>
    private UISprite mBtnBuy;
    /// <summary>
    /// 免费按钮
    /// </summary>
    private UISprite mBtnFree;
    /// <summary>
    /// 消耗道具按钮
    /// </summary>
    private UISprite mBtnItem;
    /// <summary>
    /// 钻石数量
    /// </summary>
    private UILabel mLabDiamondNum;
    /// <summary>
    /// 道具数量
    /// </summary>
    private UILabel mLabItemNum;
    /// <summary>
    /// 弹窗标题
    /// </summary>
    private UILabel mLabTitle;
    /// <summary>
    /// 信息文本
    /// </summary>
    private UILabel mLabInfo;
    /// <summary>
    /// 资源icon
    /// </summary>
    private UISprite resIcon;
    /// <summary>
    /// 道具icon
    /// </summary>
    private UISprite itemIcon;

    /// <summary>
    /// 消耗类型
    /// </summary>
    private eProperty propertyType;
    /// <summary>
    /// 回调函数
    /// </summary>
    private Action action;
    /// <summary>
    /// 消耗的钻石数量
    /// </summary>
    private int costRes;
    /// <summary>
    /// Callback for the item mode; it receives whether the player holds enough of the item.
    /// </summary>
    private Action<bool> itemAction;
    /// <summary>
    /// 物品足够的情况下
    /// </summary>
    private bool isEnough;

    protected override void Start()
    {
        mBtnBack = GetChild("Center/Btn_Back").GetComponent<UIButton>();
        mBtnBuy = GetChild("Center/Btn_Buy").GetComponent<UISprite>();
        mBtnItem = GetChild("Center/Btn_Item").GetComponent<UISprite>();
        mBtnFree = GetChild("Center/Btn_free").GetComponent<UISprite>();
        mLabDiamondNum = GetChild("Center/Btn_Buy/num").GetComponent<UILabel>();
        mLabItemNum = GetChild("Center/Btn_Item/num").GetComponent<UILabel>();
        mLabTitle = GetChild("Center/Lab_Title").GetComponent<UILabel>();
        mLabInfo = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        resIcon = GetChild("Center/Btn_Buy/icon").GetComponent<UISprite>();
        itemIcon = GetChild("Center/Btn_Item/icon").GetComponent<UISprite>();
        mBtnFree.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("FREE");
        UIEventListener.Get(mBtnBack.gameObject).onClick = OnClickBack;        
    }

    protected override void Enable(params object[] data)
    {
        this.jr.localPosition = new Vector3(0, 0, -1000.0f);

        // Subscriptions are paired with the removals in Dormancy, so the view receives these
        // messages only while enabled.
        Message.instance.Add((int)MessageID.MSG_COST_RES, this);
        Message.instance.Add((int)MessageID.MSG_SPEED_UP, this);
        Message.instance.Add((int)MessageID.MSG_MODIFY_REMOVE, this);

        //默认显示标题
        mLabTitle.text = LanguageManager.Instance.GetLanguage("TipTile");
        // Resetting to Currency on each enable keeps a type set by an earlier CostRes from
        // carrying over; OnClickBuy checks the diamond balance only for Currency.
        propertyType = eProperty.Currency;
        resIcon.spriteName = LanguageManager.Instance.GetPropertyIcon((int)propertyType);
        mBtnBuy.spriteName = "Btn_blue";

        //引导新手的工作
        if(GuideManager.instance.IsOtherGuide)
            GuideManager.instance.Add((int)GuideType.OverlayResource, mBtnBuy.gameObject);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.MSG_COST_RES, this);
        Message.instance.Remove((int)MessageID.MSG_SPEED_UP, this);
        Message.instance.Remove((int)MessageID.MSG_MODIFY_REMOVE, this);
        UIManager.Instance.RemoveLinkContentByName("SpeedUpTipView");
        action = null;
        costRes = 0;
    }

    /// <summary>
    /// Payloads are read by position with hard casts, so a sender with a different order or boxed
    /// type throws InvalidCastException. Currency: title, message, cost, Action, eProperty. Item:
    /// title, message, cost, Action&lt;bool&gt;, item id. Speed-up: message, diamonds, Action, free
    /// flag.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.MSG_COST_RES)
        {
            CostRes((string)data[0], (string)data[1], (int)data[2], (Action)data[3], (eProperty)data[4]);
        }
        else if (cmd == (int)MessageID.MSG_MODIFY_REMOVE)
        {
            CostItem((string)data[0], (string)data[1], (int)data[2], (Action<bool>)data[3], (int)data[4]);
        }
        else if (cmd == (int)MessageID.MSG_SPEED_UP)
        {
            SpeedUp((string)data[0], (int)data[1], (Action)data[2], (bool)data[3]);
        }
    }

    /// <summary>
    /// 花费的逻辑
    /// </summary>
    /// <param name="message">提示信息</param>
    /// <param name="cost">花费的钻石数量</param>
    /// <param name="action">回调</param>
    private void CostRes(string title, string message, int cost, Action action, eProperty type)
    {
        // Type 1 with isFree false shows only the buy button.
        SetFreeBtnShow(false, 1);
        if(!string.IsNullOrEmpty(title))
            mLabTitle.text = title;
        mLabInfo.text = message;
        //购买钻石的数量
        mLabDiamondNum.text = MathUtil.SetDiamondNum(cost);
        costRes = cost;
        this.action = action;

        // For Currency the icon and button sprite set in Enable stay in place.
        if(type != eProperty.Currency)
        {
            propertyType = type;
            resIcon.spriteName = LanguageManager.Instance.GetPropertyIcon((int)type);
            mBtnBuy.spriteName = "Btn_blue";
        }

        // Assigning onClick replaces any earlier handler, so one buy handler stays bound across
        // repeated messages.
        UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickBuy;
    }

    private void CostItem(string title, string message, int cost, Action<bool> action, int propId)
    {
        SetFreeBtnShow(false, 2);
        if(!string.IsNullOrEmpty(title))
            mLabTitle.text = title;
        mLabInfo.text = message;
        mLabItemNum.text = MathUtil.SetDiamondNum(cost);
        itemAction = action;
        
        ItemData item = DatabaseManager.ItemDatabase.GetItem(propId);
        // False when the item is missing or held in too small a number, e.g. 3 held against a cost
        // of 5. The gray sprite is visual only; the click still reaches OnClickCostItem, which
        // passes this flag to the callback.
        isEnough = item != null && item.Number >= cost;
        mBtnItem.spriteName = isEnough ? "Btn_blue" : "Btn_gray";
        itemIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(propId);

        UIEventListener.Get(mBtnItem.gameObject).onClick = OnClickCostItem;
    }

    private void SpeedUp(string message, int diamond, Action action, bool isFree)
    {
        mLabTitle.text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        //是否免费
        SetFreeBtnShow(isFree, 1);
        mLabInfo.text = message;        
        this.action = action;

        mLabDiamondNum.text = MathUtil.SetDiamondNum(diamond);
        costRes = diamond;

        UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickBuy;
        UIEventListener.Get(mBtnFree.gameObject).onClick = OnClickFree;
    }

    /// <summary>
    /// Type 2 shows only the item button; type 1 shows the free button when isFree and the buy
    /// button otherwise. Any other type hides all three.
    /// </summary>
    private void SetFreeBtnShow(bool isFree, int type)
    {
        mBtnItem.gameObject.SetActive(type == 2);
        mBtnBuy.gameObject.SetActive(!isFree && type == 1);
        mBtnFree.gameObject.SetActive(isFree && type == 1);
    }

    /// <summary>
    /// 返回按钮按下逻辑
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        // Back is ignored while either guide mode is active, so the player cannot close the prompt
        // mid-guide.
        if(!GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide)
        {

            UIManager.Instance.RemoveLinkContentByName("SpeedUpTipView");
            UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
        }
    }

    private void OnClickBuy(GameObject go)
    {
        if(propertyType == eProperty.Currency)
        {
            // When the balance check fails the view is hidden without running the callback,
            // removing the link entry or removing the guide overlay.
            bool isUpProperty = MathUtil.CheckUpDiamond(costRes);
            //不满足条件的则退出
            if(!isUpProperty)
            {
                UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
                return;
            }
        }

        if(action != null)
            action();
        UIManager.Instance.RemoveLinkContentByName("SpeedUpTipView");
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");

        GuideManager.instance.Remove((int)GuideType.OverlayResource);
    }

    private void OnClickCostItem(GameObject go)
    {
        if(itemAction != null)
            itemAction(isEnough);

        UIManager.Instance.RemoveLinkContentByName("SpeedUpTipView");
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
    }

    /// <summary>
    /// 免费加速按鈕逻辑
    /// </summary>
    /// <param name="go"></param>
    private void OnClickFree(GameObject go)
    {
        // The free path runs the callback with no cost or balance check.
        if(action != null)
            action();
        UIManager.Instance.RemoveLinkContentByName("SpeedUpTipView");
        UIManager.Instance.HideView<SpeedUpTipView>("SpeedUpTipView");
    }
}

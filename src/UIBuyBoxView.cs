/*
 * Shows the contents and diamond price of a smithy box picked by a type passed to Enable, and
 * sends the draw request when the box is bought. Start binds the child widgets and buttons, and
 * Enable then registers for message 6012 and calls ShowInfo. ShowInfo copies the SmithyConfig for
 * that type into the labels and sets icons and quality rows for types 1, 2 and 3. Buying checks
 * diamonds, hides this view, sends LuckyDrawReq and opens UIBoxView. A 6012 message shows a
 * completion alert and returns to BlacksmithView, and Dormancy removes the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class UIBuyBoxView : View, IMessage
{
    private UILabel _mTitleLabel; /// 武器 宝箱
    private UISprite _mIconSprite;/// 图标 （宝箱类型）

    private UISprite _mSprite3;/// 蓝色图标
    private UISprite _mSprite4;/// 橙色图标

    private UILabel _mLab_include; ///包含字样

    private UILabel _mLabelforgingValues;///锻造值字样
    private UILabel _mForgingValues;///锻造值 数值 15 - 319

    private UILabel _mEquipLabel;///装备字样
    private UILabel _mEquipCount;///装备 数值 X1

    private UILabel _mBlueLabel;///蓝色品质字样
    private UILabel _mBlueCount;///蓝色 数值 X4

    private UILabel _mViltoLabel;///紫色品质字样
    private UILabel _mViltoCount;///紫色 数值 X4

    private UILabel _mPrice;///价格

    private GameObject _mBuyBtn;
    private GameObject _mBackBtn;
    private Transform _mLefTransform;

    /// <summary>
    /// type is the box kind from Enable. price is the config's expend, which the buy check reads.
    /// </summary>
    private int type;
    private int price = 0;

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(6012, this);
        base.Enable(data);
        // data[0] must be a boxed int, and the cast throws on any other type.
        type = (int)data[0];
        ShowInfo(type);
    }

    protected override void Start()
    {
        _mTitleLabel = GetChild("Center/Bg/Spr_Title/Lab_goodsName").GetComponent<UILabel>();
        _mLab_include = GetChild("Center/Bg/Lab_include").GetComponent<UILabel>();

        _mLabelforgingValues = GetChild("Center/Bg/Sprite/Sprite1/Label").GetComponent<UILabel>();
        _mForgingValues = GetChild("Center/Bg/Sprite/Sprite1/Lab_Count").GetComponent<UILabel>();

        _mEquipLabel = GetChild("Center/Bg/Sprite/Sprite2/Label").GetComponent<UILabel>();
        _mEquipCount = GetChild("Center/Bg/Sprite/Sprite2/Lab_Count").GetComponent<UILabel>();

        _mBlueLabel = GetChild("Center/Bg/Sprite/Sprite3/Label").GetComponent<UILabel>();
        _mBlueCount = GetChild("Center/Bg/Sprite/Sprite3/Lab_Count").GetComponent<UILabel>();

        _mViltoLabel = GetChild("Center/Bg/Sprite/Sprite4/Label").GetComponent<UILabel>();
        _mViltoCount = GetChild("Center/Bg/Sprite/Sprite4/Lab_Count").GetComponent<UILabel>();

        _mPrice = GetChild("Center/Btn_Buy/Lab_cost").GetComponent<UILabel>();

        _mIconSprite = GetChild("Center/Bg/Spr_Bg/Spr_Icon").GetComponent<UISprite>();
        _mSprite3 = GetChild("Center/Bg/Sprite/Sprite3").GetComponent<UISprite>();
        _mSprite4 = GetChild("Center/Bg/Sprite/Sprite4").GetComponent<UISprite>();
        _mLefTransform = GetChild("Center/Btn_Buy/Sprite").transform;
        _mBuyBtn = GetChild("Center/Btn_Buy");
        _mBackBtn = GetChild("Center/Btn_Back");
        UIEventListener.Get(_mBuyBtn).onClick = OnClickBuy;
        UIEventListener.Get(_mBackBtn).onClick = OnClickBack;

    }

    private void ShowInfo(int type)
    {
        SmithyConfig smithyConfig = DatabaseManager.EquipmentDatabase.GetSmithyConfig(type);
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage(smithyConfig.name.ToString());
        _mLab_include.text = LanguageManager.Instance.GetLanguage("WhichComprises");
        _mLabelforgingValues.text = LanguageManager.Instance.GetLanguage("ForgingValues");
        SetLabelShowedStyle(_mLabelforgingValues);
        // forging needs at least two entries and is shown as a low-high range such as "15-319".
        _mForgingValues.text = string.Format("{0}-{1}", smithyConfig.forging[0], smithyConfig.forging[1]);
        _mEquipLabel.text = LanguageManager.Instance.GetLanguage("EQUIP");
        SetLabelShowedStyle(_mEquipLabel);
        _mEquipCount.text = string.Format("×{0}",smithyConfig.num);
        // The price text comes from a language lookup keyed by the expend number. The numeric
        // price stored below is what the buy check uses.
        _mPrice.text = LanguageManager.Instance.GetLanguage(smithyConfig.expend.ToString());

        price = smithyConfig.expend;

        // Both offsets grow with the number of digits in the price: a price of 300 has 3 digits
        // and gives 15 and 18.
        TransformUtil.SetLabelAnchor(_mLefTransform, _mPrice.transform, (price.ToString().Length * 5), (price.ToString().Length + 15));

        // Type 1 shows a single blue row and hides the second row. Type 2 shows blue and violet
        // rows, and type 3 moves both rows up to violet and orange. Any other type leaves the
        // rows, icons and colors as last set. Each row shows only the first entry of its count
        // array.
        if (type == 1)
        {
            _mBlueLabel.text = LanguageManager.Instance.GetLanguage("BlueQuality");
            _mBlueCount.text = string.Format("×{0}", smithyConfig.blueNum[0]);
            _mViltoLabel.text = LanguageManager.Instance.GetLanguage("VioletQuality");
            _mViltoCount.text = string.Format("×{0}", smithyConfig.purpleNum[0]);

            _mSprite3.spriteName = "ico_blue";

            _mIconSprite.spriteName = "Spr_juxingbaoxiang";

            _mBlueCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Blue);
            _mViltoCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Violet);

            _mSprite4.gameObject.SetActive(false);
        }
        else if (type == 2)
        {
            // Type 1 hides this row, so types 2 and 3 must show it again.
            _mSprite4.gameObject.SetActive(true);
            _mBlueLabel.text = LanguageManager.Instance.GetLanguage("BlueQuality");
            _mBlueCount.text = string.Format("×{0}", smithyConfig.blueNum[0]);
            _mViltoLabel.text = LanguageManager.Instance.GetLanguage("VioletQuality");
            _mViltoCount.text = string.Format("×{0}", smithyConfig.purpleNum[0]);

            _mSprite3.spriteName = "ico_blue";
            _mSprite4.spriteName = "ico_purple";

            _mIconSprite.spriteName = "Spr_shenqibaoxiang";

            _mBlueCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Blue);
            _mViltoCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Violet);
        }
        else if (type == 3)
        {

            _mSprite4.gameObject.SetActive(true);
            _mBlueLabel.text = LanguageManager.Instance.GetLanguage("VioletQuality");
            _mBlueCount.text = string.Format("×{0}", smithyConfig.purpleNum[0]);
            _mViltoLabel.text = LanguageManager.Instance.GetLanguage("OrangeQuality");
            _mViltoCount.text = string.Format("×{0}", smithyConfig.orangeNum[0]);

            _mSprite3.spriteName = "ico_purple";
            _mSprite4.spriteName = "ico_organe";

            _mIconSprite.spriteName = "Spr_chaojibaoxiang";

            _mBlueCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Violet);
            _mViltoCount.color = DatabaseManager.MissionDatabase.GetNameColor(eItemQuality.Orange);
        }

        // The quality labels are styled after their text is set, because the style depends on the
        // text.
        SetLabelShowedStyle(_mBlueLabel);
        SetLabelShowedStyle(_mViltoLabel);

    }

    /// <summary>
    /// 设置Lable的文本 显示方式
    /// </summary>
    /// <param name="label"></param>
    private void SetLabelShowedStyle(UILabel label)
    {
        // Only labels whose text contains a space are resized. Text of 16 or more characters gets
        // two lines in a 170x40 box raised to y 20, and shorter text gets a 170x20 box at y 13.
        // Labels with no space keep their prefab layout.
        if (label.text.IndexOf(" ") != -1)
        {
            if (label.text.Length >= 16)
            {
                label.maxLineCount = 2;
                label.width = 170;
                label.height = 40;
                label.transform.localPosition = new Vector3(31, 20, 0);
            }
            else
            {
                label.maxLineCount = 0;
                label.width = 170;
                label.height = 20;
                label.transform.localPosition = new Vector3(31, 13, 0);
            }
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
        UIManager.Instance.ShowView("BlacksmithView");
    }

    private void OnClickBuy(GameObject go)
    {
        // Nothing happens unless MathUtil.CheckUpDiamond accepts the price. The request index is
        // type minus one, so types 1 to 3 become 0 to 2, while UIBoxView receives the original
        // type.
        if(MathUtil.CheckUpDiamond(price)){
        UIManager.Instance.HideView("UIBuyBoxView");
        Client.Instance.ClientSender.LuckyDrawReq(type-1);
       UIManager.Instance.ShowView("UIBoxView",type);//打开宝箱实现界面
       }

    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6012, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // The 6012 message is handled only while this view is enabled. It confirms the purchase
        // and goes back to the blacksmith screen.
        if (cmd == 6012)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuyComplted"),260);//提示信息
            UIManager.Instance.Back();
            UIManager.Instance.ShowView("BlacksmithView");
        }
    }
}

/*
 * Shows one smithy equipment item with its level, its experience bar and its single and bulk
 * purchase prices, and sends the buy request. Enable reads a PBSmithyEquipment or null from
 * data[0], a config id from data[1] and an optional EquipmentConfig from data[2], and calls the
 * matching ShowInfo overloads. Each overload finds the player's owned equipment, fills the level
 * and experience widgets, sets cfgs and ends in Show, which fills the name, icon, frames and
 * prices. Buy uses the values Show computed. A 6012 message refreshes the view through
 * ShowInfo(int), which pulses the panel when the level went up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class UIBuyWeaponView : View, IMessage
{

    private UILabel _mTitleLabel;/// 武器名称
    private UILabel _mCountLabel;/// 锻造进度条（EXP/EXPMax）
    private UILabel _mCanBuyCountLabel;/// 本星球可购买数量
    private UILabel _mLeftNumTip;/// 购买次数
    private UILabel _mLeftNum;/// 价格
    private UILabel _mRightNumTip;/// 购买数量
    private UILabel _mRightNum;/// 价格
    private UISprite _mIconSprite;/// 武器Icon
    private UISprite _mBgSprite1;/// 武器背景
    private UISprite _mBgSprite2;/// 武器背景
    private UISprite _mBgSprite3;/// 武器背景
    private UISprite _mBgSprite4;/// 武器背景
    private UISlider _mSlider;/// 锻造进度条

    private GameObject _mBackBtn;/// 返回按键
    private GameObject _mBtn_BuyLeft;/// 购买按键
    public UISprite _Btn_BuyLeft;
    public UISprite _Btn_BuyRight;
    private GameObject _mBtn_BuyRight;/// 购买按键

    private Transform lefTransform;
    private Transform righTransform;

    /// <summary>
    /// equipment is the owned item found by the most recent ShowInfo, or null when the player
    /// doesn't own it. cfgs is the config that Show and Buy read.
    /// </summary>
    private int equipId;
    private PBSmithyEquipment pBEquipment;
    private EquipmentDatabase database;
    private int newId;
    private EquipmentConfig cfgs;

    private UILabel _leveLabel;
    private int greenPrice = 0;
    private int bluePrice = 0;
    private int violetPrice = 0;
    /// <summary>
    /// lastCount, price and allPrice are set in Show from the database purchase counts. Buy and the
    /// button colors then read them.
    /// </summary>
    private int lastCount;   //剩余次数
    private int price;  // 单次购买价格
    private int allPrice; // 得到全部价格
    private int Addvalue;
    private int timeCode;
    /// <summary>
    /// Level holds the level last shown, so ShowInfo(int) can tell an upgrade from a plain refresh.
    /// </summary>
    private int Level;  //用来判断装备是否升级
    private TweenScale tweenScale; //缩放动画缓动组件

    private PBEquipment equipment;
    protected override void Enable(params object[] data)
    {
        database = DatabaseManager.EquipmentDatabase;
        Message.instance.Add(6012, this);

        //第三个参数为装备配置，第二个参数id从EquipmentConfig表中得到的装备id
        if (data.Length > 2)
        {
            cfgs = (EquipmentConfig)data[2];
            ShowInfo((int)data[1], cfgs);
        }
        //武器模块调用
        pBEquipment = (PBSmithyEquipment)data[0];
        equipId = (int)data[1];
        if (pBEquipment != null)
        {
            ShowInfo(pBEquipment);
        }
        //传进来 装备id 显示
        if (equipId != 0)
        {
            ShowInfo(equipId);
        }

    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6012, this);
        base.Dormancy();
    }

    protected override void Start()
    {
        Init();
    }

    private void Init()
    {
        _mTitleLabel = GetChild("Center/Bg/Spr_Title/Lab_goodsName").GetComponent<UILabel>();

        _mCountLabel = GetChild("Center/Bg/Container/Sprite/Slider/Lab_Count").GetComponent<UILabel>();
        _mCanBuyCountLabel = GetChild("Center/Bg/Container/Sprite/Slider/Lab_CanBuyNumTip").GetComponent<UILabel>();
        _mLeftNumTip = GetChild("Center/Lab_BuyCountLeft").GetComponent<UILabel>();
        _mLeftNum = GetChild("Center/Btn_BuyLeft/Lab_cost").GetComponent<UILabel>();
        _mRightNumTip = GetChild("Center/Lab_BuyCountRight").GetComponent<UILabel>();
        _mRightNum = GetChild("Center/Btn_BuyRight/Lab_cost").GetComponent<UILabel>();
        _mIconSprite = GetChild("Center/Bg/Container/Spr_Bg3/Spr_Icon").GetComponent<UISprite>();

        _mBgSprite1 = GetChild("Center/Bg/Container/Spr_Bg1/Spr_IconBg").GetComponent<UISprite>();
        _mBgSprite2 = GetChild("Center/Bg/Container/Spr_Bg2/Spr_IconBg").GetComponent<UISprite>();
        _mBgSprite3 = GetChild("Center/Bg/Container/Spr_Bg3/Spr_IconBg").GetComponent<UISprite>();
        _leveLabel = GetChild("Center/Bg/Container/Spr_Bg3/Lab_level").GetComponent<UILabel>();
        _mBgSprite4 = GetChild("Center/Bg/Container/Spr_Bg/Spr_IconBg").GetComponent<UISprite>();
        _mSlider = GetChild("Center/Bg/Container/Sprite/Slider").GetComponent<UISlider>();
        _Btn_BuyLeft = GetChild("Center/Btn_BuyLeft").GetComponent<UISprite>();
        _Btn_BuyRight = GetChild("Center/Btn_BuyRight").GetComponent<UISprite>();
        lefTransform = GetChild("Center/Btn_BuyLeft/Sprite").transform;
        righTransform = GetChild("Center/Btn_BuyRight/Sprite").transform;
        tweenScale = GetChild("Center/Bg/Container").GetComponent<TweenScale>();

        _mBackBtn = GetChild("Center/Btn_Back");
        _mBtn_BuyLeft = GetChild("Center/Btn_BuyLeft");
        _mBtn_BuyRight = GetChild("Center/Btn_BuyRight");
        UIEventListener.Get(_mBackBtn).onClick = OnClickBack;
        UIEventListener.Get(_mBtn_BuyLeft).onClick = OnClickBuy;
        UIEventListener.Get(_mBtn_BuyRight).onClick = OnClickBuy;

    }

    private void OnClickBuy(GameObject go)
    {
        // Both buttons share this handler and are told apart by GameObject name. The right button
        // buys one item (type 0), and the left button buys all remaining items (type 1).
        if (go.name == "Btn_BuyRight")
        {
            Buy(0);
        }
        else if (go.name == "Btn_BuyLeft")
        {
            //请求 购买数据 
            Buy(1);
        }
    }

    private void Buy(int type)
    {
        // The balance checked here is the player's forgingValues.
        int diamondnum = DatabaseManager.PlayerDatabase.Player.forgingValues;
        // The checks run in order. A color 4 item, no purchases left, or level 20 each only show
        // an alert. Otherwise an affordable choice sends BuyEquipmentReq with the config id and
        // the type. An unaffordable choice opens BuyLackPropertyView with the shortfall and a
        // callback that sends the same request. For example, a price of 196 with a balance of 150
        // passes a shortfall of 46.
        if (cfgs.color == 4)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LevelIsTop"), 260);
        }
        else if (lastCount <= 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuyCountIsTop"), 260); 
        }
        else if (equipment != null && equipment.level == 20)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("EquipmemtIsFullTip"), 260);
        }
        else if (type == 0&&diamondnum >= price)
        {
                Client.Instance.ClientSender.BuyEquipmentReq(cfgs.id, type);
        }
        else if (type == 1 && diamondnum >= allPrice)
        {
            Client.Instance.ClientSender.BuyEquipmentReq(cfgs.id, type);
        }
        //不够购买提示
        else if (type == 0)
        {
          
            UIManager.Instance.ShowView("BuyLackPropertyView", price-diamondnum,new Action(() =>
            {
                Client.Instance.ClientSender.BuyEquipmentReq(cfgs.id, type);
            }));
        }
        else if (type == 1)
        {
      
            UIManager.Instance.ShowView("BuyLackPropertyView", allPrice-diamondnum, new Action(() =>
            {
                Client.Instance.ClientSender.BuyEquipmentReq(cfgs.id, type);
            }));
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("UIBuyWeaponView");
        UIManager.Instance.ShowView("BlacksmithView");
    }

    private void ShowInfo(Dragon.PBSmithyEquipment pBEquipment)
    {

        if (pBEquipment != null)
        {
            //根据表id 得到服务器上 装备中的真实id
            int ID = database.GetEquipid(pBEquipment.eqconfigid);
            //从配置表中得到 装备对象
            EquipmentConfig config = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(pBEquipment.eqconfigid);
            cfgs = config;
            //获取从服务器发来的装备列表中指定ID的装备对象
            equipment = database.GetEquipDataByEquipmentid(ID);//存着真实数据装备数据
            if (equipment != null)//当前装备列表中存在该对象
            {
                // Level 20 is treated as the cap: the counter shows the full text and the bar is
                // emptied instead of filled.
                if (equipment.level == 20)
                {
                    _mCountLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull"); ;
                    _mSlider.value = 0f;
                }
                else
                {
                    // The bar fill is exp divided by the config's exp, so 30 of 120 gives 0.25 and
                    // the text "30/120".
                    _mSlider.value = (float)equipment.exp / (float)config.exp;
                    _mCountLabel.text = string.Format("{0}/{1}  ", equipment.exp, config.exp);
                }
                Level = equipment.level;
                _leveLabel.text = "Lv." + equipment.level;
            }
            else
            {
                // An item the player doesn't own shows zero progress and the config's own level.
                _mSlider.value = (float)0 / config.exp;
                _mCountLabel.text = string.Format("{0}/{1}  ", 0, config.exp);
                _leveLabel.text = "Lv." + config.level;
                Level = config.level;
            }
        }
        Show();
    }

    /// <summary>
    /// 接收消息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 6012)
        {
            // data[0] is read as the config id. The refresh updates the counts and prices and
            // pulses the panel if the level rose.
            ShowInfo(((int)data[0]));
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuyComplted"),260);
        }
    }

    /// <summary>
    /// 武器装备模块通知直接进入显示界面
    /// </summary>
    /// <param name="id"></param>
    private void ShowInfo(int id)
    {
        //根据表id 得到服务器上 装备中的id
        int ID = database.GetEquipid(id);
        //从配置表中得到 装备对象
        EquipmentConfig config = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(id);
        //存着真实数据装备数据
        equipment = database.GetEquipDataByEquipmentid(ID);
        if (equipment != null)
        {
            // The experience target comes from the config of the owned equipment's id, not from
            // the config of the id passed in.
            EquipmentConfig cfg = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(equipment.id);
            if (equipment.level == 20)
            {
                _mCountLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull"); ;
                _mSlider.value = 0f;
            }
            else
            {
                _mCountLabel.text = string.Format("{0}/{1}  ", equipment.exp, cfg.exp);
                _mSlider.value = (float)equipment.exp / (float)cfg.exp;//获取装备对象在配置表中的对应等级的经验值
            }
            // Level was stored by the previous ShowInfo, so a different value means this purchase
            // raised the level.
            if (Level != equipment.level)//装备升级
            {
                Update();//升级界面表现
                Level = equipment.level;
            }
            _leveLabel.text = "Lv." + equipment.level;
        }
        else
        {
            _mSlider.value = (float)0 / config.exp;
            _mCountLabel.text = string.Format("{0}/{1}  ", 0, config.exp);
            _leveLabel.text = "Lv." + config.level;
            Level = config.level;
        }
        cfgs = config;
        Show();
    }

    //装备升级时的界面表现
    private void Update()
    {
        // Plays the container's scale tween forward, then a coroutine on the tween's own component
        // reverses it after 0.1 seconds, which gives a short pulse.
        tweenScale.PlayForward();
        tweenScale.duration = 0.1f;
        tweenScale.StartCoroutine(Open());
    }

    private System.Collections.IEnumerator Open()
    {
        yield return new WaitForSeconds(0.1f);
        tweenScale.PlayReverse();
    }
    /// <summary>
    /// 需要 refine 直接调用显示的
    /// </summary>
    /// <param name="id"></param>
    /// <param name="cfgConfig"></param>
    private void ShowInfo(int id, EquipmentConfig cfgConfig)
    {
        // An id of 0 means the passed config alone drives the display, with zero progress.
        if (id != 0)
        {
            //根据表ID 得到服务器上 装备中的id
            int ID = database.GetEquipid(id);
            //装备数据
            equipment = database.GetEquipDataByEquipmentid(ID);
            if (equipment.level == 20)
            {
                _mCountLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull"); ;
                _mSlider.value = 0f;
            }
            else
            {
                _mCountLabel.text = string.Format("{0}/{1}  ", equipment.exp, cfgConfig.exp);
                _mSlider.value = (float)equipment.exp / (float)cfgConfig.exp;
            }
            Level = equipment.level;
            _leveLabel.text = "Lv." + equipment.level;
        }
        else
        {
            _mSlider.value = (float)0 / cfgConfig.exp;
            _mCountLabel.text = string.Format("{0}/{1}  ", 0, cfgConfig.exp);
            Level = cfgConfig.level;
            _leveLabel.text = "Lv." + cfgConfig.level;
        };
        Show();
    }

    private void Show()
    {
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage(cfgs.name.ToString());

        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfgs.icon);
        if (artsConfig != null)
        {
            _mIconSprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            _mIconSprite.spriteName = artsConfig.pathWithName;
        }
        else
        {
            Debuger.LogError("icon is null  " + cfgs.icon);
        }
        // The frame sprite is picked from cfgs.color cast to an item quality and is used for all
        // four frames.
        string bg = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)cfgs.color);
        _mBgSprite1.spriteName = bg;
        _mBgSprite2.spriteName = bg;
        _mBgSprite3.spriteName = bg;
        _mBgSprite4.spriteName = bg;

        // Each color has its own purchase count n from the database. The single price is computed
        // from n, and allPrice is the sum of the next n single prices, (first + last) * n, halved
        // by the shift. With green and 3 left, price is (100-3+1)*2 = 196 and allPrice is
        // (196+200)*3 >> 1 = 594, which equals 196+198+200. Blue ends at 1000 and violet at 20000
        // in the same way. Any other color leaves these fields as last set.
        if (cfgs.color == 1)
        {
             greenPrice =  (100 - database._mBuyGreenNum + 1) * 2;
            price = greenPrice;
            _mRightNum.text = MathUtil.SetDiamondNum(greenPrice);
            //全部购买价格
            lastCount = database._mBuyGreenNum;
            allPrice = (greenPrice + 200) * (database._mBuyGreenNum) >> 1;
            _mLeftNum.text = MathUtil.SetDiamondNum(allPrice);
            _mCanBuyCountLabel.text = string.Format(LanguageManager.Instance.GetLanguage("CanBuyNumber"), database._mBuyGreenNum);
            _mLeftNumTip.text = string.Format(LanguageManager.Instance.GetLanguage("BuyOtherNumber"), database._mBuyGreenNum);
        }
        else if (cfgs.color == 2)
        {
            bluePrice = (50 - database._mBuyBlueNum + 1) * 20;
            price = bluePrice;
            _mRightNum.text = MathUtil.SetDiamondNum(bluePrice);
            //全部购买价格
            lastCount = database._mBuyBlueNum;
            allPrice = (bluePrice + 1000) * database._mBuyBlueNum >> 1;
            _mLeftNum.text = MathUtil.SetDiamondNum(allPrice);
             _mCanBuyCountLabel.text = string.Format(LanguageManager.Instance.GetLanguage("CanBuyNumber"), database._mBuyBlueNum);
            _mLeftNumTip.text = string.Format(LanguageManager.Instance.GetLanguage("BuyOtherNumber"), database._mBuyBlueNum);
        }
        else if (cfgs.color == 3)
        {
            violetPrice = (10 - database._mBuyVoileNum + 1) * 2000;
            price = violetPrice;
            _mRightNum.text = MathUtil.SetDiamondNum(violetPrice);
            //全部购买价格
            lastCount = database._mBuyVoileNum;
            allPrice = (violetPrice + 20000) * database._mBuyVoileNum >> 1;
            _mLeftNum.text = MathUtil.SetDiamondNum(allPrice);
             _mCanBuyCountLabel.text = string.Format(LanguageManager.Instance.GetLanguage("CanBuyNumber"), database._mBuyVoileNum);
            _mLeftNumTip.text = string.Format(LanguageManager.Instance.GetLanguage("BuyOtherNumber"), database._mBuyVoileNum);
        }

	   //UI文本自适应显示
        int length = price.ToString().Length;
        TransformUtil.SetLabelAnchor(lefTransform, _mLeftNum.transform, -length * 5, (length));
        TransformUtil.SetLabelAnchor(righTransform, _mRightNum.transform, -length, (length * 2));
        _mRightNumTip.text = string.Format(LanguageManager.Instance.GetLanguage("BuyOtherNumber"), 1);
        // The buttons turn gray in the same cases Buy rejects with an alert, but clicks still
        // reach Buy, which shows that alert.
        if (lastCount <= 0 || (equipment != null && equipment.level == 20))
        {
            _Btn_BuyLeft.spriteName = "Btn_gray";
            _Btn_BuyRight.spriteName = "Btn_gray";
        }
        else
        {
            _Btn_BuyLeft.spriteName = "Btn_green";
            _Btn_BuyRight.spriteName = "Btn_blue";
        }
    }
}

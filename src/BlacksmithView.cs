/*
 * Runs the blacksmith screen: the forging value and currency at the top, a grid of pooled
 * SmithItem rows for equipment, a countdown to the next daily refresh, and three box purchase
 * buttons priced from smithy configs 1 to 3. Refresh rebuilds all of this and is called on Enable
 * and again whenever message 6012 or 6060 arrives. A one-second repeating timer keeps the
 * countdown and forging value current while the view is open. Dormancy undoes Enable: it drops the
 * listeners, stops the timer, returns rows to the pool and sends 2013 and 2001. Start must have
 * run Init and created the lists, since Refresh uses the labels, grid and ItemList.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Dragon;
[UIAttribute(Layer = UILayer.Default, IsFull = false)]
public class BlacksmithView : View, IMessage
{
    private UILabel _mTitle;//标题Lbl_Title
    private UILabel _mMySmith;//我的锻造值
    private UILabel _mSmithValue;//锻造值数字
    private UILabel _mRefreshTime;//刷新倒计时
    private UILabel _mPropBox;//道具宝箱
    private UILabel _mBigBox1;//大宝箱1
    private UILabel _mBigBox2;//大宝箱2
    private UILabel _mBigBox3;//大宝箱3
    private UILabel _mBigBox1PriceLabel;//大宝箱1价格
    private UILabel _mBigBox2PriceLabel;//大宝箱2价格
    private UILabel _mBigBox3PriceLabel;//大宝箱3价格
    private UILabel _mDiamondLabel;//钻石的数量Label
    private GameObject _mBackBtn;//返回按钮
    private GameObject _mBuy1;//购买1按钮
    private GameObject _mBuy2;//购买2按钮
    private GameObject _mBuy3;//购买3按钮
    private GameObject _mBuyBox1;//购买宝箱1
    private GameObject _mBuyBox2;//购买宝箱2
    private GameObject _mBuyBox3;//购买宝箱3
    private GameObject _mDiamond; //添加钻石按钮

    private UIPanel mPanel;
    private UIGrid _uiGrid;
    private List<SmithItem> ItemList;
    private List<PBSmithyEquipment> ItemDataList;
    private List<PBEquipment> PBEquipmentlist;
    private GameObject _mStorageBox;//仓库宝箱按钮
    private UILabel _mForgingLabel;//锻造label
    private UILabel _mStorageBoxLabel;//仓库宝箱label
    private GameObject ScrollView;
    private GameObject Container;
    private GameObject Spr_bg;
    /// <summary>
    /// -1 marks that no timer has been added yet; TimerBegin passes it to Remove before the first
    /// Add.
    /// </summary>
    int TimeCode = -1;
    protected override void Adaptive()
    {
        int difHeight = GameMain.deviceHeight - GameMain.designHeight;
        // The clip region grows by the height difference and its centre moves down by half of it.
        // Example: difHeight 200 on a 500 high panel gives 700 high, centred 100 lower.
        mPanel.SetRect(0, -difHeight  * 0.5f, mPanel.width, mPanel.height + difHeight);
    }
    protected override void Start()
    {
        // Init looks up all widgets and wires the clicks before any data is shown.
        Init();
        ItemDataList = new List<PBSmithyEquipment>();
        ItemList = new List<SmithItem>();
        // Starts the equipment database's own timer, which is separate from this view's countdown
        // timer.
        DatabaseManager.EquipmentDatabase.TimerBegin();
    }
    protected override void Enable(params object[] data)
    {
        // Registered on each Enable and removed in Dormancy, so only an open view reacts to these
        // messages.
        Message.instance.Add(6012, this);
        Message.instance.Add(6060, this);
        Refresh();
    }
    private void Refresh()
    {
        SetData();
        SetBoxPrice();
        // Restarts the countdown timer; TimerBegin removes the old one first, so repeated Refresh
        // calls from messages never stack timers.
        TimerBegin();
        _mSmithValue.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.forgingValues);
        _mDiamondLabel.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }
    protected override void Dormancy()
    {
        Message.instance.Remove(6012, this);
        Message.instance.Remove(6060, this);
        // Stops the countdown so its callback no longer writes to this view's labels while the
        // view is hidden.
        TimerManager.instance.Remove(TimeCode);
        ClearItem();
        // Sent only after the rows are cleared, so whatever the view changed is already in place
        // when these notices go out.
        Message.instance.Send(2013);//仓库宝箱红点
        Message.instance.Send(2001);//锻造按钮红点
    }
    void Init()
    {
       
        _mTitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        _mMySmith = GetChild("Top/Spr_bg/Lab_Mysmith").GetComponent<UILabel>();
        _mSmithValue = GetChild("Top/Spr_bg/Lab_value").GetComponent<UILabel>();
        Spr_bg = GetChild("Top/Spr_bg").gameObject;
        _mRefreshTime = GetChild("Top/Sprite/Label").GetComponent<UILabel>();
        _mPropBox = GetChild("Bottom/Spr_Bottom/Label").GetComponent<UILabel>();
        _mBigBox1 = GetChild("Bottom/Spr_Bottom/Container/BOX1/Label").GetComponent<UILabel>();
        _mBigBox2 = GetChild("Bottom/Spr_Bottom/Container/BOX2/Label").GetComponent<UILabel>();
        _mBigBox3 = GetChild("Bottom/Spr_Bottom/Container/BOX3/Label").GetComponent<UILabel>();
        
        _mBigBox1PriceLabel = GetChild("Bottom/Spr_Bottom/Container/BOX1/Btn_Buy1/Lab_Buy").GetComponent<UILabel>();
        _mBigBox2PriceLabel = GetChild("Bottom/Spr_Bottom/Container/BOX2/Btn_Buy2/Lab_Buy").GetComponent<UILabel>();
        _mBigBox3PriceLabel = GetChild("Bottom/Spr_Bottom/Container/BOX3/Btn_Buy3/Lab_Buy").GetComponent<UILabel>();
        _mForgingLabel = GetChild("Bottom/Grid/Btn_Forgoing/Lbl_Backage").GetComponent<UILabel>();
        _mStorageBoxLabel = GetChild("Bottom/Grid/Btn_StorageBox/Lbl_Shop").GetComponent<UILabel>();
        _mDiamondLabel = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();
        
        _mBuy1 = GetChild("Bottom/Spr_Bottom/Container/BOX1/Btn_Buy1");
        _mBuy2 = GetChild("Bottom/Spr_Bottom/Container/BOX2/Btn_Buy2");
        _mBuy3 = GetChild("Bottom/Spr_Bottom/Container/BOX3/Btn_Buy3");
        _mBuyBox1 = GetChild("Bottom/Spr_Bottom/Container/BOX1");
        _mBuyBox2 = GetChild("Bottom/Spr_Bottom/Container/BOX2");
        _mBuyBox3 = GetChild("Bottom/Spr_Bottom/Container/BOX3");
        Container = GetChild("Bottom/Container").gameObject;
        _mDiamond = GetChild("Top/Btn_Diamond");
        _mStorageBox = GetChild("Bottom/Grid/Btn_StorageBox");
        
        _mBackBtn = GetChild("Top/Btn_Back");
        mPanel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        _uiGrid = GetChild("Top/Scroll View/Grid").GetComponent<UIGrid>();

        _mTitle.text = LanguageManager.Instance.GetLanguage("2011001");
        _mMySmith.text = LanguageManager.Instance.GetLanguage("MyForging");
        _mSmithValue.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.forgingValues);
        _mPropBox.text = LanguageManager.Instance.GetLanguage("PropBox");
        _mForgingLabel.text = LanguageManager.Instance.GetLanguage("Forging");
        _mStorageBoxLabel.text = LanguageManager.Instance.GetLanguage("StorageBox");
       
        ScrollView = GetChild("Top/Scroll View");
    
        // The price buttons and the whole box containers all share OnClickBuy, which tells them
        // apart only by GameObject name; renaming these objects in the prefab would make the click
        // do nothing.
        UIEventListener.Get(_mBuy1).onClick = OnClickBuy;
        UIEventListener.Get(_mBuy2).onClick = OnClickBuy;
        UIEventListener.Get(_mBuy3).onClick = OnClickBuy;
        UIEventListener.Get(_mBuyBox1).onClick = OnClickBuy;
        UIEventListener.Get(_mBuyBox2).onClick = OnClickBuy;
        UIEventListener.Get(_mBuyBox3).onClick = OnClickBuy;
        UIEventListener.Get(_mBackBtn).onClick = OnClickBack;
        UIEventListener.Get(_mStorageBox).onClick = OnClickToStorageBox;
        UIEventListener.Get(_mDiamond).onClick = OnClickDiamond;
    }
    void OnClickDiamond(GameObject go)
    {
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }
    /// <summary>
    /// 进入仓库宝箱
    /// </summary>
    /// <param name="go"></param>
    void OnClickToStorageBox(GameObject go)
    {
        // Switches screens by hiding this view by name and showing the other one.
        UIManager.Instance.HideView("BlacksmithView");
        UIManager.Instance.ShowView("StorageBoxView");
    }
    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="go"></param>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("BlacksmithView");
        UIManager.Instance.ShowView("MainUIView");
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    void SetData()
    {
        // Returns the previous rows to the pool before building new ones.
        ClearItem();
        List<int> cfglist = DatabaseManager.EquipmentDatabase.Getcfglist();
        // There are two row sources. With an empty cfglist, rows come straight from
        // GetEquipForSmith. Otherwise each config id makes one row, and the equipment data is
        // found by first mapping the config id to an equipment id.
        if (cfglist.Count == 0)
        {
            ItemDataList = DatabaseManager.EquipmentDatabase.GetEquipForSmith();
            for (int i = 0; i < ItemDataList.Count; i++)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "SmithItem", _uiGrid.transform);
                // The loop index is passed along with the pooled object, so each row knows its
                // position in the grid.
                SmithItem smithItem = new SmithItem(go, i);
                ItemList.Add(smithItem);
                smithItem.SetItem(ItemDataList[i]);
            }
            _uiGrid.Reposition();
        }
        else
        {
          
            for (int i = 0; i < cfglist.Count; i++)
            {
                    // Each config id is looked up twice: once to get the equipment id, and once to
                    // get its EquipmentConfig.
                    int id = DatabaseManager.EquipmentDatabase.GetEquipid(cfglist[i]);
                    EquipmentConfig equipmentConfig = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(cfglist[i]);
                    PBEquipment itemData = DatabaseManager.EquipmentDatabase.GetEquipDataByEquipmentid(id);
                   
                    GameObject go = PoolManager.Instance.GetAtPool("View", "SmithItem", _uiGrid.transform);
                    SmithItem smithItem = new SmithItem(go, i);
                    ItemList.Add(smithItem);
                    smithItem.SetItem(itemData, equipmentConfig);
               
            }
            _uiGrid.Reposition();
        }
    }
    void OnClickBuy(GameObject go)
    {
        // BtnBuyN and BOXN both map to box N; any other name is ignored.
        if (go.name == "Btn_Buy1" || go.name == "BOX1")
        {
            //购买宝箱1的条件
            BuyBox(1);
        }
        else if (go.name == "Btn_Buy2" || go.name == "BOX2")
        {
            //购买宝箱2的条件
            BuyBox(2);
        }
        else if (go.name == "Btn_Buy3" || go.name == "BOX3")
        {
            //购买宝箱3的条件
            BuyBox(3);
        }
    }
    private void BuyBox(int type)
    {
        // The box type 1 to 3 is the same id used for GetSmithyConfig in SetBoxPrice.
        UIManager.Instance.ShowView("UIBuyBoxView", type);
    }
    void ClearItem()
    {
        // The count is read once, before the loop starts.
        for (int i = 0, max = ItemList.Count; i < max; i++)
        {
            ItemList[i].Dispose();
        }
        ItemList.Clear();
    }
    void SetBoxPrice()
    {
        // Smithy configs 1, 2 and 3 supply the price (expend) and a language key (name) for the
        // matching box.
        var cfg = DatabaseManager.EquipmentDatabase.GetSmithyConfig(1);
        _mBigBox1PriceLabel.text = MathUtil.SetDiamondNum(cfg.expend);
        _mBigBox1.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());

        cfg = DatabaseManager.EquipmentDatabase.GetSmithyConfig(2);
        _mBigBox2PriceLabel.text = MathUtil.SetDiamondNum(cfg.expend);
        _mBigBox2.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());

        cfg = DatabaseManager.EquipmentDatabase.GetSmithyConfig(3);
        _mBigBox3PriceLabel.text = MathUtil.SetDiamondNum(cfg.expend);
        _mBigBox3.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
    }
    #region IMessage 成员

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 6012:
                // Both messages lead to the same full Refresh: rows, prices, timer and both top
                // labels.
                Refresh();
                break;
            case 6060:
                Refresh();
                break;

        }
    }
    #endregion
    void TimerBegin()
    {
        TimerManager.instance.Remove(TimeCode);
        // Fires every 1.0 second with a repeat count of int.MaxValue, so it keeps running until
        // Dormancy or the next TimerBegin removes it.
        TimeCode = TimerManager.instance.Add(TimerCallBack, 1.0f, int.MaxValue, true);
    }
    void TimerCallBack(int value)//重复定时器调用的回调
    {
        DateTime dt = DatabaseManager.ServerTime;
        // Counts down to the end of the server day. For example, server time 14:25:10 gives
        // 23-14=9, 59-25=34 and 59-10=49, shown as 09:34:49. nextMoth holds the minutes, and each
        // part is padded to two digits.
        int nextHour = 23 - dt.Hour;
        int nextSec = 59 - dt.Second;
        int nextMoth = 59 - dt.Minute;
        string c = string.Format("{0}:{1}:{2}", nextHour.ToString().PadLeft(2, '0'), nextMoth.ToString().PadLeft(2, '0'), nextSec.ToString().PadLeft(2, '0'));
        // The localized text takes the formatted time as its {0} argument.
        _mRefreshTime.text = string.Format(LanguageManager.Instance.GetLanguage("NewPropRefreshTime"),c);
        //更新锻造值
        _mSmithValue.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.forgingValues);
    }
}

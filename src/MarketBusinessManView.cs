/*
 * Full-screen list of all merchants in rows of three, with a detail panel for the one tapped.
 * Enable registers for messages 2312, 8045 and 8047 and loads the merchant list. Message 2312
 * rebuilds the rows and starts a timer that copies the latest remaining times into the row data
 * and refreshes the scroll. Message 8045, sent by a merchant card, fills and shows the detail
 * panel, whose buy button asks for confirmation before sending a purchase request. Dormancy
 * unregisters, stops the timer and clears the list and rows, so Enable must run before SetData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class MarketBusinessManView : View, IMessage
{
    private UILabel timeLab;
    /// <summary>
    /// Id of the refresh timer, or -1 while none is running; SetData starts a timer only when this
    /// is -1.
    /// </summary>
    private int timeId = -1;

    private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    private GameObject sc;
    private List<ScrollData> scrollDatas;

    /// <summary>
    /// Merchant configs loaded on Enable and set to null on Dormancy; SetData needs it to be
    /// non-null.
    /// </summary>
    private List<MarketConfig> businessManList;

    private GameObject ManPanel;
    private UISprite Tex_Icon;
    private UISprite Img_Bg;
    private UISprite Img_State;
    private UILabel Lbl_Name;
    private UILabel Lbl_Price;
    private UILabel Lbl_Info;

    /// <summary>
    /// Config of the merchant shown in the detail panel, read by the buy button and its confirm
    /// callback.
    /// </summary>
    private MarketConfig mData;
    private MarketDatabase marketDatabase;

    private GameObject Btn_Buy;
    protected override void Start()
    {
        UILabel titleLab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("MarketBusinessManMore");

        timeLab = GetChild("Top/Time/Label").GetComponent<UILabel>();

        sc = GetChild("Top/Scroll");
        scrollPanel = sc.GetComponent<UIPanel>();
        scrollCtl = sc.GetComponent<ScrollController>();
        // The prefab is registered under the same name that every ScrollData built in SetData
        // uses, so each row is created as a MarketBusinessManItem.
        scrollCtl.AddPrefab("MarketBusinessManItem", ResourceManager.instance.GetABResource("View", "MarketBusinessManItem") as GameObject);

        GameObject backBtn = GetChild("Top/BackBtn");
        UIEventListener.Get(backBtn).onClick = OnClickBack;

        scrollDatas = new List<ScrollData>();

        ManPanel = GetChild("Center/ManPanel").gameObject;
        Tex_Icon = GetChild("Center/ManPanel/Tex_Icon").GetComponent<UISprite>();
        Img_Bg = GetChild("Center/ManPanel/Tex_Icon/Img_Bg").GetComponent<UISprite>();
        Img_State = GetChild("Center/ManPanel/State/Img_State").GetComponent<UISprite>();
        Lbl_Name = GetChild("Center/ManPanel/Lbl_Name").GetComponent<UILabel>();
        Lbl_Price = GetChild("Center/ManPanel/Btn_Buy/Lbl_Price").GetComponent<UILabel>();
        Lbl_Info = GetChild("Center/ManPanel/Scroll View/Lbl_Info").GetComponent<UILabel>();
        GameObject pMask = GetChild("Center/ManPanel/Mask").gameObject;
        UIEventListener.Get(pMask).onClick = OnclickClosePanel;
        Btn_Buy = GetChild("Center/ManPanel/Btn_Buy").gameObject;
        UIEventListener.Get(Btn_Buy).onClick = OnBtnClick;

        marketDatabase = DatabaseManager.MarketDatabase;
    }

    protected override void Enable(params object[] data)
    {
        scrollCtl.SetParent(sc);
        Message.instance.Add(2312, this);
        Message.instance.Add(8045, this);
        Message.instance.Add(8047, this);

        businessManList = DatabaseManager.MarketDatabase.GetBusinessManList();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(2312, this);
        Message.instance.Remove(8045, this);
        Message.instance.Remove(8047, this);

        // Stops the refresh timer and resets timeId, so the next SetData starts a new timer.
        TimerManager.instance.Remove(timeId);
        timeId = -1;

        if (null != businessManList)
        {
            businessManList.Clear();
            businessManList = null;
        }
        scrollDatas.Clear();
        scrollCtl.Clear();
    }

    public override void Destroy()
    {
        scrollCtl.Dispose();
        base.Destroy();
    }

    protected override void Adaptive()
    {
        int offsetY = GameMain.deviceHeight - GameMain.designHeight;
        // Grows the scroll panel by the extra device height and moves its centre down by half of
        // the new height. For example, an 800-tall panel on a device 100 taller than the design
        // becomes 900 tall, centred at y -450.
        scrollPanel.SetRect(0.0f, -(offsetY + scrollPanel.height) * 0.5f, scrollPanel.width, scrollPanel.height + offsetY);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2312)
        {
            SetData();
        }
        else if (cmd == 8045)
        {//详情
            SetPanel((MarketConfig)data[0], (string)data[1], (string)data[2], (string)data[3], (string)data[4]);
        }
        else if (cmd == 8047) //关闭
        {
            // While the detail panel is open, 8047 only closes it. Otherwise it leaves this view
            // for MarketView, the same as the back button.
            if (ManPanel.activeSelf)
            {
                ManPanel.SetActive(false);
            }
            else
            {
                UIManager.Instance.RemoveLinkContentByName("MarketBusinessManView");
                UIManager.Instance.ShowView("MarketView");
            }
        }
    }

    private void SetData()
    {
        // Rebuilding closes any open detail panel and empties both the data list and the
        // controller, so rows never accumulate across 2312 messages.
        ManPanel.SetActive(false);

        scrollDatas.Clear();
        scrollCtl.Clear();

        // Groups the list into threes. A full group is flushed only when the next config arrives,
        // so the last group, holding one to three configs, is added after the loop with null in
        // any empty slots. For example, 7 merchants make rows of 3, 3 and 1, the last with two
        // null slots; an empty list makes no rows.
        int count = businessManList.Count;
        List<MarketConfig> list = new List<MarketConfig>();
        for (int i = 0; i < count; ++i)
        {
            if (list.Count == 3)
            {
                // Each merchant starts with its current remaining time from the database when the
                // row is built.
                BussinessManGroup bussiness = new BussinessManGroup(new BussinessMan(list[0], marketDatabase.GetBussinessManTimer(list[0].id)),
                                                                    new BussinessMan(list[1], marketDatabase.GetBussinessManTimer(list[1].id)),
                                                                    new BussinessMan(list[2], marketDatabase.GetBussinessManTimer(list[2].id)));
                // Every row uses the MarketBusinessManItem prefab with size 602 by 266 and offset
                // -301, which is minus half the width.
                scrollDatas.Add(new ScrollData("MarketBusinessManItem", 602, 266, bussiness, -301));
                list.Clear();
                list.Add(businessManList[i]);
            }
            else
            {
                list.Add(businessManList[i]);
            }
        }
        if (list.Count > 0)
        {
            switch (list.Count)
            {
                case 3:
                    scrollDatas.Add(new ScrollData("MarketBusinessManItem", 602, 266, new BussinessManGroup(new BussinessMan(list[0], marketDatabase.GetBussinessManTimer(list[0].id)),
                                                                 new BussinessMan(list[1], marketDatabase.GetBussinessManTimer(list[1].id)),
                                                                 new BussinessMan(list[2], marketDatabase.GetBussinessManTimer(list[2].id))), -301));
                    break;
                case 2:
                    scrollDatas.Add(new ScrollData("MarketBusinessManItem", 602, 266, new BussinessManGroup(new BussinessMan(list[0], marketDatabase.GetBussinessManTimer(list[0].id)),
                                                                 new BussinessMan(list[1], marketDatabase.GetBussinessManTimer(list[1].id)),
                                                                 null), -301));
                    break;
                case 1:
                    scrollDatas.Add(new ScrollData("MarketBusinessManItem", 602, 266, new BussinessManGroup(new BussinessMan(list[0], marketDatabase.GetBussinessManTimer(list[0].id)),
                                                                 null,
                                                                 null), -301));
                    break;
            }
        }
        scrollCtl.SetData(scrollDatas);
        // Repeated 2312 messages reuse the running timer instead of adding another.
        if (-1 == timeId)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, true);
        }
    }

    private void TimerCallBack(int value)
    {
        int time = DatabaseManager.SysTime;
        // A timer of -1 from the database counts as no new value, so that merchant keeps its last
        // durationTimer.
        int timer = -1;
        for (int i = 0; i < scrollDatas.Count; ++i)
        {
            // Updates the same BussinessMan objects the rows were built from, so the following
            // Refresh sees the new times without rebuilding the data.
            BussinessMan man1 = (scrollDatas[i].data as BussinessManGroup).man1;
            if (null != man1)
            {
                timer = marketDatabase.GetBussinessManTimer(man1.config.id);
                if (timer != -1)
                {
                    man1.durationTimer = timer;
                }
            }
            BussinessMan man2 = (scrollDatas[i].data as BussinessManGroup).man2;
            if (null != man2)
            {
                timer = marketDatabase.GetBussinessManTimer(man2.config.id);
                if (timer != -1)
                {
                    man2.durationTimer = timer;
                }
            }
            BussinessMan man3 = (scrollDatas[i].data as BussinessManGroup).man3;
            if (null != man3)
            {
                timer = marketDatabase.GetBussinessManTimer(man3.config.id);
                if (timer != -1)
                {
                    man3.durationTimer = timer;
                }
            }
        }
        scrollCtl.Refresh();
    }

    private void OnClickBack(GameObject go)
    {
        // Removes this view from the UI link content before showing MarketView.
        UIManager.Instance.RemoveLinkContentByName("MarketBusinessManView");
        UIManager.Instance.ShowView("MarketView");
    }
    #region 商人详情
    /// <summary>
    /// 关闭面板
    /// </summary>
    private void OnclickClosePanel(GameObject go)
    {
        ManPanel.SetActive(false);
    }
    /// <summary>
    /// 设置详情
    /// </summary>
    private void SetPanel(MarketConfig config, string iconName, string stateName, string atlasName, string skillName)
    {
        // Stores the config for the buy button, then shows the sprite names sent by the card. The
        // skill atlas is loaded by name because skill icons come from more than one atlas.
        mData = config;

        Tex_Icon.spriteName = iconName;
        Img_Bg.spriteName = stateName;

        Img_State.atlas = ResourceManager.instance.GetAtlas(atlasName, atlasName);
        Img_State.spriteName = skillName;

        Lbl_Name.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        Lbl_Price.text = config.expend.ToString();

        string desc = LanguageManager.Instance.GetLanguage(config.desc.ToString());
        string skill = LanguageManager.Instance.GetLanguage(config.skill.ToString());

        // Description and skill text are joined with a blank line between them.
        Lbl_Info.text = desc + "\n\n" + skill;

        // Uses the same owned test as the cards: the buy button hides for the active trader or any
        // hired one. MarketData must be non-null here.
        if (marketDatabase.MarketData.nTrader == config.id || marketDatabase.MarketData.tTraderList.Contains(config.id))
            Btn_Buy.SetActive(false);
        else
            Btn_Buy.SetActive(true);

        ManPanel.SetActive(true);
    }

    private void OnBtnClick(GameObject obj)
    {
        if (null != mData)
        {
            BuildingData castle = DatabaseManager.BuildingDatabase.CastleBuilding;
            // Buying needs the castle level to be at least the merchant's castleLevel. With no
            // castle data, the limit message with the required level is shown instead.
            if (null != castle && castle.Level >= mData.castleLevel)
            {
                string msg = string.Format(LanguageManager.Instance.GetLanguage("MarketBusinessManBuyMsg"), mData.expend.ToString(), LanguageManager.Instance.GetLanguage(mData.name.ToString()));
                UIManager.Dialog(string.Empty, msg, LanguageManager.Instance.GetLanguage("OK"), BuyCallBack);
            }
            else
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("MarketBusinessManBuyLimit"), mData.castleLevel), 260);
            }
        }
    }

    private void BuyCallBack()
    {
        // The purchase request for the stored merchant id is sent only when CheckUpDiamond returns
        // true for the price.
        if (null != mData && MathUtil.CheckUpDiamond(mData.expend))
        {
            Client.Instance.ClientSender.UserBuyMarketTraderReq(mData.id);
        }
    }
    #endregion
}

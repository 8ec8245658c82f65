/*
 * A popup that shows how many of a mission's required item the player holds, and offers to buy the
 * shortfall with diamonds or to jump to the world map. Enable takes a MissionConfig and a boxed
 * long count, registers for message 6012 and calls SetData. SetData looks up the name, quality
 * color, icon, required count, unit price and shop id through MissionDatabase and
 * ShopItemDataBase. The buy button sends a shop purchase for the missing quantity once the diamond
 * check passes. A 6012 message shows an alert and closes the popup, and Dormancy drops the
 * listener.
 */
using UnityEngine;

using System.Collections.Generic;
[UIAttribute(Layer = UILayer.Pupop, IsFull = false)]
public class UIGetPropView : View, IMessage
{
    private UILabel _mTaskName;                   //名称
    private UILabel _mCount;                      //数量
    private UILabel _mTextOne;                    //使用钻石购买标签        
    private UILabel _mTextTwo;                    //去大地图
    private UILabel _mtitleLabel;
    private UILabel _mprice;                      //钻石价格
    private UILabel _mGoto;                       //前往标签       
    private UILabel _mGetTitle;                   //获取方式
    private GameObject _mBtnOne;                  //钻石购买
    private GameObject _mBtnTwo;                  //去大地图
    private GameObject _mBackBtn;                 //返回按钮
    private UISprite _mSpriteIcon;                //图标
    private UISprite _mSpriteIconBG;              //图标背景
    private GameObject Spr_Diamond;               //钻石Icon

    /// <summary>
    /// number, neednumber, price, shopid, buyCount and needDiamond are all set by SetData and read
    /// by BuyOnClick, so a purchase always uses the values from the latest Enable.
    /// </summary>
    private MissionConfig missionConfig;
    private int number;                           //道具个数
    private int neednumber;                       //需要个数
    private MissionDatabase data;                 
    private int price;
    private int shopid;
    private int needDiamond;                      //需要钻石
    private int buyCount;                         //购买的个数
    protected override void Start()
    {

        _mTaskName = GetChild("Center/Bg/Lab_goodsName").GetComponent<UILabel>();   //初始化各个字段
        _mtitleLabel = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
        _mCount = GetChild("Center/Bg/Lab_Count").GetComponent<UILabel>();
        _mTextOne = GetChild("Center/Bg/Lab_One").GetComponent<UILabel>();
        _mTextTwo = GetChild("Center/Bg/Lab_Two").GetComponent<UILabel>();
        _mprice = GetChild("Center/Btn_Buy/Lab_cost").GetComponent<UILabel>();
        _mGoto = GetChild("Center/Btn_Goto/Lab_Goto").GetComponent<UILabel>();
        _mGetTitle = GetChild("Center/Bg/Lab_Get").GetComponent<UILabel>();
        _mSpriteIcon = GetChild("Center/Bg/Spr_Bg/Spr_Icon").GetComponent<UISprite>();
        _mSpriteIconBG = GetChild("Center/Bg/Spr_Bg/Spr_IconBg").GetComponent<UISprite>();
        _mBtnOne = GetChild("Center/Btn_Buy").gameObject;
        _mBtnTwo = GetChild("Center/Btn_Goto").gameObject;
        _mBackBtn = GetChild("Center/Btn_Back").gameObject;
        Spr_Diamond = GetChild("Center/Btn_Buy/Spr_Diamond").gameObject;
        _mTextOne.text = LanguageManager.Instance.GetLanguage("UseDiamondsBuy");
        _mGoto.text = LanguageManager.Instance.GetLanguage("SKIP");
        _mGetTitle.text = LanguageManager.Instance.GetLanguage("GetMode");


        UIEventListener.Get(_mBtnOne).onClick = BuyOnClick;
        UIEventListener.Get(_mBtnTwo).onClick = GoToOnClick;
        UIEventListener.Get(_mBackBtn).onClick = BackOnClick;
    }

    protected override void Enable(params object[] datas)
    {
        Message.instance.Add(6012, this);
        missionConfig = datas[0] as MissionConfig;
        // The count arrives boxed as a long, so it must be unboxed as long before narrowing,
        // because unboxing a boxed long straight to int throws.
        number = (int)(long)datas[1];
        data = DatabaseManager.MissionDatabase;
        SetData();
    }

    protected override void Dormancy()
    {
         Message.instance.Remove(6012, this);
    }

    private void BackOnClick(GameObject go)     //返回
    {
        UIManager.Instance.HideView("UIGetPropView");
    }

    private void GoToOnClick(GameObject go)     //去大地图
    {
        int _posX = DatabaseManager.PlayerDatabase.Player.posX;
        int _posY = DatabaseManager.PlayerDatabase.Player.posY;
        // Sends message 2008 with the MapPos jump type and the player's own map position.
        Message.instance.Send(2008, JumpType.MapPos,_posX,_posY);
    }

    private void BuyOnClick(GameObject go)
    {
        if(MathUtil.CheckUpDiamond(needDiamond))                //判断钻石是否足够 
        {
        Client.Instance.ClientSender.SendShopBuyReq(shopid, buyCount);
        }
    }

    public void SetData()
    {
        string name = data.GetConditionName(missionConfig.id);
        _mTaskName.text = name;
        _mtitleLabel.text = LanguageManager.Instance.GetLanguage("BarTipName");
      
        Color nameColor = data.GetNameColor((eItemQuality)(byte)DatabaseManager.MissionDatabase.GetMissionQuality(missionConfig.id));
        _mTaskName.color = nameColor;
 
            neednumber = data.GetConditionCount(missionConfig.id);
        
            if (number < neednumber)
            {
                // When the player is short, the owned count is shown in red using NGUI color tags,
                // so 2 of 5 renders a red 2 over a black 5.
                _mCount.text = string.Format("[ff0000]{0}[-][000000]/{1}[-]", number, neednumber);
            }
            else
            {
                _mCount.text = string.Format("{0}/{1}", number, neednumber);
            }
        
        if (data.GetConditionIcon(missionConfig.id) != null)
        {
            _mSpriteIcon.spriteName = data.GetConditionIcon(missionConfig.id);
            _mSpriteIconBG.spriteName = data.GetItemBg((eItemQuality)(byte)data.GetItemQuility(missionConfig.id));
        }
        else
        {
            Debuger.LogError("item_ICon_name  is  null: " + data.GetConditionIcon(missionConfig.id));
        }

        _mTextTwo.text = data.GoToBigMap(missionConfig.id);
        // The unit price and the shop id are both looked up by the mission's condition id.
        price = DatabaseManager.ShopItemDataBase.GetPrice(data.GetConditionid(missionConfig.id));  //获取单价
        shopid = DatabaseManager.ShopItemDataBase.GetShopId(data.GetConditionid(missionConfig.id)); //放置商店ID
        // Buys exactly the missing quantity. Needing 5 with 2 held gives 3 items, and at a unit
        // price of 10 the label shows 30 and the anchor receives 2 digits + 15 = 17.
        buyCount = (int)(neednumber - number);
        needDiamond = buyCount * price;
        _mprice.text = needDiamond.ToString();      
        int Length = needDiamond.ToString().Length + 15; 
        TransformUtil.SetLabelAnchor(Spr_Diamond.transform, _mprice.transform, (0), (Length));  //设置图标钻石显示位置
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 6012)
        {
            BuyComplted();
        }
    }

    private void BuyComplted()
    {
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuyComplted"),260);//提示信息
        UIManager.Instance.HideView("UIGetPropView");
        // Besides hiding, the view is also removed from UIManager's link content by name.
        UIManager.Instance.RemoveLinkContentByName("UIGetPropView");
    }


}

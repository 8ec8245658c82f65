using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Heads-up view of the home city and the world map: resource bars, the lord summary, the bottom
/// bar and a menu that reaches every screen without another opener. It subscribes to game messages
/// while enabled and drops them in Dormancy, so every Add in Enable has a matching Remove there.
/// </summary>
[UIAttribute(Layer = UILayer.Default)]
public class MainUIView : View, IMessage
{
    /// <summary>
    /// Camera point of the world map when the player left it for the city. MapSceneLogic centres on
    /// it once when the map is entered again; ConnectServerLogic clears it on re-login.
    /// </summary>
    public static Vector3 scenePos = Vector3.zero;

    /// <summary>
    /// Views with no other opener in the code, each reached from the button "Menu/Grid/Btn_" + name,
    /// whose label reads the view's own title row (MenuTitles, in the same order).
    /// </summary>
    public static readonly string[] MenuViews = new string[]
    {
        "SearchView", "BlacksmithView", "RaidCardView", "AssistanceView"
    };

    private static readonly string[] MenuTitles = new string[]
    {
        "SearchView_Title", "2011001", "RaidCardSelect", "AssistanceView_Title"
    };

    private GameObject goldObj;
    private GameObject woodObj;
    private GameObject stoneObj;
    private GameObject ironObj;
    private UILabel goldLab;
    private UILabel woodLab;
    private UILabel stoneLab;
    private UILabel ironLab;
    private UILabel fightNumLab;
    private UILabel mLabelDiamondNum;
    private UILabel mLabelPlayerName;
    private UILabel mLabel_Level;
    private UILabel mLabelVip;
    private UISprite mExp;
    private UILabel mFarmerLab;
    private UILabel mLabelMilitary;
    private GameObject mAttackWarn;
    private GameObject menuObj;
    private UILabel mLabelMap;
    private UILabel mLabelQueue;
    private GameObject mBtnMiniMap;
    private GameObject mBtnCollect;
    private GameObject mMapPos;
    private MainUITask mainTask;

    private Dictionary<GameObject, string> menuDic = new Dictionary<GameObject, string>();

    /// <summary>
    /// Looks up every widget by its path in the prefab and wires up the click handlers.
    /// </summary>
    protected override void Start()
    {
        goldObj = GetChild("Top/Resources/Gold");
        goldLab = GetChild("Top/Resources/Gold/Label").GetComponent<UILabel>();
        woodObj = GetChild("Top/Resources/Wood");
        woodLab = GetChild("Top/Resources/Wood/Label").GetComponent<UILabel>();
        stoneObj = GetChild("Top/Resources/Stone");
        stoneLab = GetChild("Top/Resources/Stone/Label").GetComponent<UILabel>();
        ironObj = GetChild("Top/Resources/Iron");
        ironLab = GetChild("Top/Resources/Iron/Label").GetComponent<UILabel>();
        UIEventListener.Get(goldObj).onClick = OnResClick;
        UIEventListener.Get(woodObj).onClick = OnResClick;
        UIEventListener.Get(stoneObj).onClick = OnResClick;
        UIEventListener.Get(ironObj).onClick = OnResClick;

        fightNumLab = GetChild("Top/Fight/Label").GetComponent<UILabel>();
        mLabelDiamondNum = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Top/Btn_Diamond")).onClick = OnClickRecharge;

        GameObject farmer = GetChild("Top/Farmer/bg");
        mFarmerLab = GetChild("Top/Farmer/bg/Label").GetComponent<UILabel>();
        UIEventListener.Get(farmer).onClick = OnClickFarmer;

        UIEventListener.Get(GetChild("TopLeft/Btn_Attributes")).onClick = OnClickOpenThaneDetail;
        mExp = GetChild("TopLeft/Btn_Attributes/Background/Exp").GetComponent<UISprite>();
        // The power and experience effects of a finished building fly to the fight value and the exp bar.
        GameObject fight = GetChild("Top/Fight");
        ExpAndPowerManager.Instance.Init(fight.transform, mExp.transform, fight.transform, fightNumLab,
            GetChild("Top/Fight/Lab_Effect").GetComponent<UILabel>(), fight.GetComponent<TweenScale>());
        mLabel_Level = GetChild("TopLeft/Btn_Attributes/Background/Level/Label_Level").GetComponent<UILabel>();
        mLabelPlayerName = GetChild("TopLeft/Lbl_Name").GetComponent<UILabel>();
        GameObject vip = GetChild("TopLeft/Btn_VIP");
        mLabelVip = GetChild("TopLeft/Btn_VIP/Label").GetComponent<UILabel>();
        UIEventListener.Get(vip).onClick = OnClickVip;

        GameObject task = GetChild("Bottom/Btn_Task");
        task.transform.Find("Label_Task").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Task");
        UIEventListener.Get(task).onClick = OnClickQuest;
        GameObject backpack = GetChild("Bottom/Btn_Item");
        backpack.transform.Find("Label_Item").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BackPackName");
        UIEventListener.Get(backpack).onClick = OnClickOpenBackage;
        GameObject information = GetChild("Bottom/Btn_Mail");
        information.transform.Find("Label_Mail").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("INFO");
        UIEventListener.Get(information).onClick = OnClickOpenInformation;
        GameObject alliance = GetChild("Bottom/Btn_League");
        alliance.transform.Find("Label_League").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        UIEventListener.Get(alliance).onClick = OnClickAlliance;
        UIEventListener.Get(GetChild("Bottom/Chat")).onClick = OnClickChat;

        GameObject military = GetChild("BottomLeft/Btn_Military");
        mLabelMilitary = GetChild("BottomLeft/Btn_Military/Label").GetComponent<UILabel>();
        mAttackWarn = GetChild("BottomLeft/Btn_Military/Warn");
        mAttackWarn.SetActive(false);
        UIEventListener.Get(military).onClick = OnClickMilitary;

        GameObject map = GetChild("BottomLeft/Btn_Map");
        mLabelMap = GetChild("BottomLeft/Btn_Map/Label").GetComponent<UILabel>();
        mLabelQueue = GetChild("BottomLeft/Lbl_Queue").GetComponent<UILabel>();
        UIEventListener.Get(map).onClick = OnClickMap;
        // The march queue count opens the queue, as the map HUD's queue does (CrossServerView).
        UIEventListener.Get(mLabelQueue.gameObject).onClick = go => Client.Instance.ClientSender.UserBattleMarchListReq();
        mBtnMiniMap = GetChild("BottomLeft/Btn_MiniMap");
        UIEventListener.Get(mBtnMiniMap).onClick = OnClickEnterMiniMap;
        mBtnCollect = GetChild("BottomLeft/Btn_Collect");
        UIEventListener.Get(mBtnCollect).onClick = OnClickEnterCollect;
        mMapPos = GetChild("Bottom/MapPos");
        UIEventListener.Get(mMapPos).onClick = OnClickMapFind;

        mainTask = new MainUITask(GetChild("TaskTip"));

        // The menu list starts open; Btn_Menu folds or unfolds it, and each child button opens the
        // view named after it.
        menuObj = GetChild("Menu/Grid");
        UIEventListener.Get(GetChild("Menu/Btn_Menu")).onClick = OnClickMenu;
        for (int i = 0; i < MenuViews.Length; i++)
        {
            GameObject btn = GetChild("Menu/Grid/Btn_" + MenuViews[i]);
            btn.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(MenuTitles[i]);
            menuDic.Add(btn, MenuViews[i]);
            UIEventListener.Get(btn).onClick = OnClickMenuItem;
        }
    }

    /// <summary>
    /// Redraws every value from the databases first, then subscribes, so values that changed while
    /// the view was hidden still appear.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        CheckUpShow();
        ChangeProperty();
        SetFarmerInfo(DatabaseManager.FarmerDatabase.freeFarmerNum, DatabaseManager.FarmerDatabase.allFarmerNum);
        SetMilitary(DatabaseManager.MilitaryDatabase.Alliance_MassNum, DatabaseManager.MilitaryDatabase.Alliance_Reinforce);
        SetMapLabel();
        SetQueueInfo(DatabaseManager.ArmyDatabase.currentTeam, DatabaseManager.ArmyDatabase.maxTeam);
        // Registers this view with FarmerDatabase so it can call SetFarmerInfo directly.
        DatabaseManager.FarmerDatabase.mainUIView = this;
        // Registers with BattleDatabase so the queue-count reply (2507) reaches SetQueueInfo.
        DatabaseManager.BattleDatabase.mainUiView = this;
        mainTask.Enable();
        // A lord level-up that came while another screen was up shows its popup now.
        if (DatabaseManager.PlayerDatabase.isShowLevelupReward)
        {
            DatabaseManager.PlayerDatabase.isShowLevelupReward = false;
            UIManager.Instance.ShowView("ThaneLevelUpRewardView", DatabaseManager.PlayerDatabase.isShowBtn);
        }

        Message.instance.Add(3003, this);
        Message.instance.Add(7134, this);
        Message.instance.Add(9003, this);
        Message.instance.Add((int)MessageID.HideMainUIView, this);
        Message.instance.Add((int)MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Add((int)MessageID.FARMER_CHANGE, this);
        Message.instance.Add((int)MessageID.MN_BuildingStateChange, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(3003, this);
        Message.instance.Remove(7134, this);
        Message.instance.Remove(9003, this);
        Message.instance.Remove((int)MessageID.HideMainUIView, this);
        Message.instance.Remove((int)MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Remove((int)MessageID.FARMER_CHANGE, this);
        Message.instance.Remove((int)MessageID.MN_BuildingStateChange, this);
        mainTask.Dormancy();
        if (DatabaseManager.FarmerDatabase.mainUIView == this)
        {
            DatabaseManager.FarmerDatabase.mainUIView = null;
        }
        if (DatabaseManager.BattleDatabase.mainUiView == this)
        {
            DatabaseManager.BattleDatabase.mainUiView = null;
        }
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            // PlayerDatabase sends this (2014) after resources, level, experience or power change.
            case (int)MessageID.PLAYER_INFO_CHANGE:
                ChangeProperty();
                break;
            case 3003:
                // An alliance member's city is under attack: the military button warns until the
                // list is opened.
                mAttackWarn.SetActive(true);
                break;
            case 7134:
                SetMilitary((int)data[0], (int)data[1]);
                break;
            case 9003:
                SetMilitary(DatabaseManager.MilitaryDatabase.Alliance_MassNum, DatabaseManager.MilitaryDatabase.Alliance_Reinforce);
                break;
            case (int)MessageID.HideMainUIView:
                UIManager.Instance.HideView("MainUIView");
                break;
            case (int)MessageID.FARMER_CHANGE:
                SetFarmerInfo(DatabaseManager.FarmerDatabase.freeFarmerNum, DatabaseManager.FarmerDatabase.allFarmerNum);
                break;
            case (int)MessageID.MN_BuildingStateChange:
                CheckUpShow();
                break;
        }
    }

    /// <summary>
    /// Shown as "free/total", e.g. 2 of 5 farmers idle reads "2/5".
    /// </summary>
    public void SetFarmerInfo(int lastFarmer, int allFarmer)
    {
        mFarmerLab.text = string.Format("{0}/{1}", lastFarmer, allFarmer);
    }

    /// <summary>
    /// Battle queues in use and allowed, shown as "cur/max", e.g. 1 of 2 marching reads "1/2".
    /// </summary>
    public void SetQueueInfo(int cur, int max)
    {
        mLabelQueue.text = string.Format("{0}/{1}", cur, max);
    }

    private void SetMilitary(int massNum, int reinforceNum)
    {
        mLabelMilitary.text = string.Format("{0}/{1}", massNum, reinforceNum);
    }

    private void SetMapLabel()
    {
        // In the city the button leads to the world map, on the map it leads home.
        mLabelMap.text = LanguageManager.Instance.GetLanguage(GameMain.instance.fsm.State == 3 ? "City" : "WorldMap");
        // The mini map and the bookmarks are entered from the world map, as CrossServerView does it on another server's map.
        mBtnMiniMap.SetActive(GameMain.instance.fsm.State == 3);
        mBtnCollect.SetActive(GameMain.instance.fsm.State == 3);
        mMapPos.SetActive(GameMain.instance.fsm.State == 3);
    }

    private void OnClickMapFind(GameObject go)
    {
        UIManager.Instance.HideView("MapOperateView");
        UIManager.Instance.HideView("MapMoveCityView");
        UIManager.Instance.ShowView("MapFindView");
    }

    private void OnClickEnterMiniMap(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        GameMain.instance.fsm.State = (int)GameState.GameState_MiniMap;
    }

    private void OnClickEnterCollect(GameObject go)
    {
        UIManager.Instance.ShowView("CollectionFolderView");
        Client.Instance.ClientSender.FaroriteListRequest(0);
    }

    /// <summary>
    /// Stone purchase is clickable from castle level 10 and iron from level 15. With no castle the
    /// colliders stay as they were.
    /// </summary>
    private void CheckUpShow()
    {
        BuildingData buildingData = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle, false);
        if (buildingData != null)
        {
            stoneObj.GetComponent<BoxCollider>().enabled = buildingData.Level >= 10;
            ironObj.GetComponent<BoxCollider>().enabled = buildingData.Level >= 15;
        }
    }

    /// <summary>
    /// Refreshes resources, diamonds, name, level, VIP level, experience bar and battle power.
    /// </summary>
    private void ChangeProperty()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        goldLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Gold));
        woodLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Wood));
        stoneLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Stone));
        ironLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.IronOre));
        mLabelDiamondNum.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
        fightNumLab.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Battle));
        mLabelPlayerName.text = player.nickName;
        mLabel_Level.text = player.level.ToString();
        mLabelVip.text = "VIP " + DatabaseManager.VIPDatabase.GetCurrentVipLevel();
        // At the top level there is no next config, so the bar keeps its last fill.
        PlayerExpConfig nextExp = DatabaseManager.PlayerDatabase.GetPlayExpCfg(player.level + 1);
        if (nextExp != null && nextExp.exp > 0)
        {
            mExp.fillAmount = (float)player.GetPropertyValue(eProperty.Exp) / (float)nextExp.exp;
        }
    }

    #region 按钮
    private void OnClickOpenThaneDetail(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.ShowView("ThaneDetailView");
    }

    private void OnClickVip(GameObject go)
    {
        UIManager.Instance.ShowView("VIPView");
        // VIPView draws itself when 8021 arrives.
        Message.instance.Send(MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
    }

    private void OnClickRecharge(GameObject go)
    {
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.HideMapOperate();
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }

    private void OnClickFarmer(GameObject go)
    {
        Client.Instance.ClientSender.UserFarmerWorkReq();
        UIManager.Instance.ShowView("FarmerWorkView");
    }

    private void OnClickQuest(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.ShowView("TaskView");
    }

    private void OnClickOpenBackage(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.ShowView("BackageView");
    }

    private void OnClickOpenInformation(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.ShowView("InformationView");
    }

    private void OnClickAlliance(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.GotoAllianceView();
    }

    private void OnClickChat(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        DatabaseManager.ChatDatabase.nowType = DatabaseManager.ChatDatabase.LockType;
        UIManager.Instance.ShowView("ChatView");
    }

    private void OnClickMilitary(GameObject go)
    {
        mAttackWarn.SetActive(false);
        UIManager.Instance.ShowView("MilitaryInfoView");
    }

    /// <summary>
    /// Leaving the map keeps its camera point, so the next visit starts where the player left it.
    /// </summary>
    private void OnClickMap(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView("BuildingView");
        if (GameMain.instance.fsm.State == 3)
        {
            if (GameMain.instance.SceneCtl != null)
            {
                scenePos = GameMain.instance.SceneCtl.Point;
                MapDatabase.sceneIsChanged = true;
            }
            GameMain.instance.fsm.State = 2;
        }
        else
        {
            GameMain.instance.fsm.State = 3;
        }
    }

    /// <summary>
    /// Opens the quick-buy shop for the tapped resource.
    /// </summary>
    private void OnResClick(GameObject go)
    {
        eShopType shopType = eShopType.FastShopGold;
        if (go == woodObj)
        {
            shopType = eShopType.FastShopWood;
        }
        else if (go == stoneObj)
        {
            shopType = eShopType.FastShopStone;
        }
        else if (go == ironObj)
        {
            shopType = eShopType.FastShopIronOre;
        }
        ShopItemDataBase.NumList.Clear();
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.ShowView("FastShopView", shopType, 0L, 0, true, true);
        UIManager.Instance.HideView("MainUIView");
    }

    private void OnClickMenu(GameObject go)
    {
        menuObj.SetActive(!menuObj.activeSelf);
    }

    /// <summary>
    /// Opens the view the button is named after; the search asks for its searches left first, and
    /// the raid card and assistance dialogs are sent what fills them.
    /// </summary>
    private void OnClickMenuItem(GameObject go)
    {
        string viewName;
        if (!menuDic.TryGetValue(go, out viewName))
        {
            return;
        }
        UIManager.Instance.HideMapOperate();
        switch (viewName)
        {
            case "SearchView":
                // The search opens with the searches left (2533).
                Client.Instance.ClientSender.MapSearchTimeReq();
                break;
            case "RaidCardView":
                // The dialog fills its monster list on 7148, heard once it is shown.
                UIManager.Instance.ShowView(viewName);
                Message.instance.Send(7148);
                break;
            case "AssistanceView":
                // The checklist fills its rows on 8038, heard once it is shown.
                UIManager.Instance.ShowView(viewName);
                Message.instance.Send(8038);
                break;
            default:
                UIManager.Instance.ShowView(viewName);
                break;
        }
    }
    #endregion
}

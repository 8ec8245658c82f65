/*
 * Runs the heads-up display for the cross-server world map: resources, diamonds, power, level and
 * experience, the last two world and alliance chat lines, map coordinates, farmer and march-queue
 * counts, and an arrow pointing back to the player's transfer door. Start looks up every child
 * widget and binds click handlers once. Each Enable refreshes all displays, subscribes to seven
 * message IDs and starts two repeating timers, and Dormancy undoes each of those steps. RecvMsg
 * sends each message to the matching refresh method. The 0.1 s CheckBuilding timer caches a queue
 * entry in buildQueueData, and FarmerCallBack later reads it to ask for a free finish.
 */
using cmd;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default)]
public class CrossServerView : View, IMessage
{
    /// <summary>
    /// Index of the chat page last shown: 0 for world, 1 for alliance. It starts at -1 so the first
    /// ChatLockTypeUpdate call always sets the scroll position, whichever type it gets.
    /// </summary>
    private int chatIndex = -1;
    private GameObject goldObj;
    private GameObject woodObj;
    private GameObject stoneObj;
    private GameObject ironObj;
    private GameObject resNumObj;
    /// <summary>
    /// Handle of the 0.5 s queue-refresh timer. It is -1 until TimerBegin runs from Enable, and
    /// Dormancy passes it to TimerManager.Remove.
    /// </summary>
    private int timeCode = -1;
    /// <summary>
    /// Handle of the 0.1 s CheckBuilding timer, set in Enable and removed in Dormancy together with
    /// timeCode.
    /// </summary>
    private int checkTimeCode = -1;
    private UILabel resNumLab;
    private UILabel goldLab;
    private UILabel woodLab;
    private UILabel stoneLab;
    private UILabel ironLab;
    private UILabel fightNumLab;
    private UILabel lbl_CloneFight;
    private UILabel mLabelLog;
    private UILabel mLabelPlayerName;
    private UILabel mLabelLevel;
    private UILabel mLabelDiamondNum;
    private UISprite mExp;
    private UILabel mLabel_Level;
    private UISprite chatTypeSp;
    private GameObject chatHint1;
    private GameObject chatHint2;
    private UIScrollView chatScrollView;
    private UILabel chatWorldItem1;
    private UILabel chatWorldItem2;
    private UILabel chatAllianceItem1;
    private UILabel chatAllianceItem2;
    private GameObject chatWorldItem1Point;
    private GameObject chatWorldItem2Point;
    private GameObject chatAllianceItem1Point;
    private GameObject chatAllianceItem2Point;
    private GameObject chatNotice;


    private UISprite mBtnTransfer;
    private GameObject mBtnMiniMap;
    private GameObject mBtnCollect;
    private GameObject mBtnSearch;
    private UILabel mLabZone;




    private GameObject mapBackBtnObj;
    private Transform mapBackPic;
    private UILabel mapBackDistanceLab;
    private GameObject Farmer;
    private UILabel mFarmerLab;
    private UILabel buildingFreeLabel;
    private GameObject Queue;
    private UILabel mQueueLab;
    /// <summary>
    /// The queue entry that CheckBuilding last found within the free-finish window, or null when
    /// none was found. FarmerCallBack reads it, and it is cleared here on FARMER_CHANGE and by
    /// CheckBuilding when nothing qualifies.
    /// </summary>
    private BuildQueueData buildQueueData;

    private GameObject mapPosObj;
    private UILabel mapPosXLab;
    private UILabel mapPosYLab;

    #region Head
    private GameObject _newHead;
    #endregion
    #region 轨迹点
    /// <summary>
    /// Three slots, filled in Start in this order: task, alliance, mail. Enable passes the whole
    /// array to TrackPointDatabase.SetPointsEnable, so every slot must be filled before the first
    /// Enable.
    /// </summary>
    private TrackPoint[] trackPoints = new TrackPoint[3];
    #endregion

    #region 钻石增加特效
    private Transform diamondEftParent;
    private ParticleEntity eftDiamond;
    #endregion






    #region 初始化
    /// <summary>
    /// Runs once. It resolves child objects by hierarchy path and wires click listeners. Every path
    /// must exist in the prefab, because the GetComponent calls on the results are not
    /// null-checked.
    /// </summary>
    protected override void Start()
    {

        resNumObj = GetChild("Top/Resources/ResNum");
        resNumLab = GetChild("Top/Resources/ResNum/Label").GetComponent<UILabel>();

        goldObj = GetChild("Top/Resources/Gold");
        UIEventListener.Get(goldObj).onClick = OnResClick;
        goldLab = GetChild("Top/Resources/Gold/Label").GetComponent<UILabel>();

        woodObj = GetChild("Top/Resources/Wood");
        UIEventListener.Get(woodObj).onClick = OnResClick;
        woodLab = GetChild("Top/Resources/Wood/Label").GetComponent<UILabel>();

        stoneObj = GetChild("Top/Resources/Stone");
        UIEventListener.Get(stoneObj).onClick = OnResClick;
        stoneLab = GetChild("Top/Resources/Stone/Label").GetComponent<UILabel>();

        ironObj = GetChild("Top/Resources/Iron");
        UIEventListener.Get(ironObj).onClick = OnResClick;
        ironLab = GetChild("Top/Resources/Iron/Label").GetComponent<UILabel>();
        fightNumLab = GetChild("Top/Fight/Label").GetComponent<UILabel>();

        _newHead = GetChild("TopLeft/Btn_Attributes/Background/icon");

        mLabelDiamondNum = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();
        GameObject goAction = GetChild("TopLeft/Btn_Attributes");
        UIEventListener.Get(goAction).onClick = OnClickOpenThaneDetail;

        mExp = GetChild("TopLeft/Btn_Attributes/Background/Exp").GetComponent<UISprite>();
        mLabel_Level = GetChild("TopLeft/Btn_Attributes/Background/Level/Label_Level").GetComponent<UILabel>();

        chatTypeSp = GetChild("Bottom/Chat/ChatType").GetComponent<UISprite>();
        chatHint1 = GetChild("Bottom/Chat/Hint1");
        chatHint2 = GetChild("Bottom/Chat/Hint2");

        chatNotice = GetChild("Bottom/Chat/Notice");
        chatNotice.SetActive(false);
        chatScrollView = GetChild("Bottom/Chat/ChatScrollView").GetComponent<UIScrollView>();
        chatWorldItem1 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem0/ChatMsg1").GetComponent<UILabel>();
        chatWorldItem2 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem0/ChatMsg2").GetComponent<UILabel>();
        chatAllianceItem1 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem1/ChatMsg1").GetComponent<UILabel>();
        chatAllianceItem2 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem1/ChatMsg2").GetComponent<UILabel>();
        chatWorldItem1Point = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem0/ChatMsgDian1");
        chatWorldItem2Point = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem0/ChatMsgDian2");
        chatAllianceItem1Point = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem1/ChatMsgDian1");
        chatAllianceItem2Point = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem1/ChatMsgDian2");

        GameObject chatCell1 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem0");
        GameObject chatCell2 = GetChild("Bottom/Chat/ChatScrollView/MainChatMsgItem1");
        // The clamp rectangle for the transfer-door arrow is scaled by the UI camera's
        // orthographic size. For example, with zoom 1 on a 1920x1080 screen the rect becomes (0,
        // 90, 1920, 950). It is computed only here, so a later screen or zoom change does not
        // update it.
        float zoom = UIManager.UICamera.orthographicSize;
        rect = new Rect(0, (int)(90 / zoom), Screen.width, Screen.height - (int)(130 / zoom));
        // The scroll view reports the page it snaps to (0 or 1) through this callback, and
        // onChatViewChange turns that page into the locked chat type.
        chatScrollView.onAdsorbNotifiaction = onChatViewChange;
        UIEventListener.Get(chatCell1).onClick = OnClickChat;
        UIEventListener.Get(chatCell2).onClick = OnClickChat;







        mBtnMiniMap = GetChild("BottomLeft/Btn_CrossPVP/Btn_MiniMap");
        UIEventListener.Get(mBtnMiniMap).onClick = OnClickEnterMiniMap;

        mBtnCollect = GetChild("BottomLeft/Btn_CrossPVP/Btn_Collect");
        UIEventListener.Get(mBtnCollect).onClick = OnClickEnterCollect;

        mBtnSearch = GetChild("BottomLeft/Btn_CrossPVP/Btn_Search");
        UIEventListener.Get(mBtnSearch).onClick = OnClickSearch;
        mBtnTransfer = GetChild("BottomLeft/Btn_CrossPVP/Btn_Transfer").GetComponent<UISprite>();
        UIEventListener.Get(mBtnTransfer.gameObject).onClick = OnClickTransfer;


        Farmer = GetChild("Top/Farmer/bg").gameObject;
        UIEventListener.Get(Farmer).onClick = FarmerCallBack;
        mFarmerLab = GetChild("Top/Farmer/bg/Label").GetComponent<UILabel>();
        buildingFreeLabel = GetChild("Top/Farmer/Label").GetComponent<UILabel>();
        buildingFreeLabel.text = string.Empty;

        Queue = GetChild("Top/Queue/bg").gameObject;
        UIEventListener.Get(Queue).onClick = QueueCallBack;
        mQueueLab = GetChild("Top/Queue/bg/Label").GetComponent<UILabel>();

        mLabZone = GetChild("Bottom/Lab_Zone").GetComponent<UILabel>();
        mapBackBtnObj = GetChild("Bottom/MapBackBtn");
        mapBackPic = GetChild("Bottom/MapBackBtn/Spr_Pic_TR").GetComponent<Transform>();
        mapBackDistanceLab = GetChild("Bottom/MapBackBtn/Lab_Distance").GetComponent<UILabel>();
        GameObject backButton = GetChild("Bottom/MapBackBtn/Spr_Pic_TR/Spr_Pic");
        UIEventListener.Get(backButton).onClick = OnClickBackTransferDoor;
        #region 轨迹点
        // Each TrackPoint pairs a point type with the badge sprite on its bottom-bar button, so
        // the database can show or hide that badge.
        GameObject tempPointType = GetChild("Bottom/Btn_Task/Spr_TrackPoint");
        trackPoints[0] = new TrackPoint(ePointType.Task, tempPointType);

        tempPointType = GetChild("Bottom/Btn_League/Spr_TrackPoint");
        trackPoints[1] = new TrackPoint(ePointType.Alliance, tempPointType);

        tempPointType = GetChild("Bottom/Btn_Mail/Spr_TrackPoint");
        trackPoints[2] = new TrackPoint(ePointType.Information, tempPointType);
        #endregion
        //ResourceHarvestManager初始化
        ResourceHarvestManager.Instance.Init(GetChild("Top/Resources/Gold/Icon").transform,
            GetChild("Top/Resources/Wood/Icon").transform,
            GetChild("Top/Resources/Stone/Icon").transform,
            GetChild("Top/Resources/Iron/Icon").transform);

        // The coordinate panel is also a button: further down, a click on it opens MapFindView.
        mapPosObj = GetChild("Bottom/MapPos");
        mapPosXLab = GetChild("Bottom/MapPos/PosX").GetComponent<UILabel>();
        mapPosYLab = GetChild("Bottom/MapPos/PosY").GetComponent<UILabel>();

        GameObject task = GetChild("Bottom/Btn_Task");
        UILabel taskName = task.transform.Find("Label_Task").GetComponent<UILabel>();
        UIEventListener.Get(task).onClick = OnClickQuest;
        taskName.text = LanguageManager.Instance.GetLanguage("Task");
        GameObject backpack = GetChild("Bottom/Btn_Item");
        UILabel backpackName = backpack.transform.Find("Label_Item").GetComponent<UILabel>();
        UIEventListener.Get(backpack).onClick = OnClickOpenBackage;
        backpackName.text = LanguageManager.Instance.GetLanguage("BackPackName");
        GameObject information = GetChild("Bottom/Btn_Mail");
        UILabel informationName = information.transform.Find("Label_Mail").GetComponent<UILabel>();
        UIEventListener.Get(information).onClick = OnClickOpenInformation;
        informationName.text = LanguageManager.Instance.GetLanguage("INFO");
        GameObject alliance = GetChild("Bottom/Btn_League");
        UILabel allianceName = alliance.transform.Find("Label_League").GetComponent<UILabel>();
        UIEventListener.Get(alliance).onClick = OnClickAlliance;
        allianceName.text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        GameObject chat = GetChild("Bottom/Chat");
        UIEventListener.Get(chat).onClick = OnClickChat;
        GameObject pos = GetChild("Bottom/MapPos");
        UIEventListener.Get(pos).onClick = OnClickMapFind;

        GameObject recharge = GetChild("Top/Btn_Diamond");
        UIEventListener.Get(recharge).onClick = OnClickRecharge;

        GameObject back = GetChild("BottomLeft/Btn_Map");
        UIEventListener.Get(back).onClick = OnClickBack;

        #region 钻石增加特效
        diamondEftParent = GetChild("Top/Btn_Diamond/Eft").transform;
        #endregion
        UIAtlas uIAtlas = ResourceManager.instance.GetAtlas("NMain0", "NMain0Grey");
        List<UISprite> spriteList = new List<UISprite>();
        spriteList.Add(GetChild("Bottom/Btn_Task/Spr_Task").GetComponent<UISprite>());
        spriteList.Add(GetChild("Bottom/Btn_Mail/Spr_Mail").GetComponent<UISprite>());
        spriteList.Add(GetChild("Bottom/Btn_Item/Spr_Item").GetComponent<UISprite>());
        spriteList.Add(GetChild("Bottom/Btn_League/Spr_League").GetComponent<UISprite>());
        spriteList.Add(GetChild("Bottom/Background").GetComponent<UISprite>());

    }
    #endregion

    #region 打开界面
    protected override void Enable(params System.Object[] data)
    {

        // The refreshes run before the message subscriptions, so the first frame shows current
        // data even if no message arrives.
        CheckUpShow();
        ChangeProperty();
        SetChatInfo();
        SetHead();
        SetNum();
        SetTransferStatus();
        // A new queue timer is added on every Enable. Its handle replaces timeCode, which Dormancy
        // removes.
        TimerBegin();
        mLabZone.text = DatabaseManager.WorldMapDatabase.GetShowServer(DatabaseManager.WorldMapDatabase.currentCheckServerId);
        // Gives FarmerDatabase a reference to this view, so it can call SetFarmerInfo and
        // SetQueueInfo directly.
        DatabaseManager.FarmerDatabase.crossServerView = this;

        // Each ID added here has a matching Remove in Dormancy. A new ID has to go in both lists
        // and get a case in RecvMsg.
        Message.instance.Add((int)MessageID.CORRECT_LANGUAGE, this);
        Message.instance.Add((int)MessageID.MN_CMD_JUMP_XY, this);
        Message.instance.Add((int)MessageID.MN_BuildingStateChange, this);
        Message.instance.Add((int)MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Add((int)MessageID.FARMER_CHANGE, this);
        Message.instance.Add((int)MessageID.ResList_S2C_ResponseCode, this);
        Message.instance.Add((int)MessageID.S2C_User_TransferDoor, this);
        #region 实例化钻石增加特效
        // The diamond effect is created only when none exists. Dormancy sets the field back to
        // null, so each Enable after a Dormancy creates it again.
        if (eftDiamond == null)
        {
            eftDiamond = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Diamond", -1f, diamondEftParent, false);
        }
        #endregion

        // Checks the build queue every 0.1 s for items within the free-finish window. This timer's
        // handle is kept so Dormancy removes it along with the queue timer.
        checkTimeCode = TimerManager.instance.Add(CheckBuilding, 0.1f, int.MaxValue, true);

        //轨迹点
        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoints, true);
        // The coordinate label and door arrow start from the map's current center, and then follow
        // MN_CMD_JUMP_XY messages.
        SetMapPos(DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY);

    }
    #endregion

    #region 界面关闭
    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.CORRECT_LANGUAGE, this);
        Message.instance.Remove((int)MessageID.MN_CMD_JUMP_XY, this);
        Message.instance.Remove((int)MessageID.MN_BuildingStateChange, this);
        Message.instance.Remove((int)MessageID.PLAYER_INFO_CHANGE, this);
        Message.instance.Remove((int)MessageID.FARMER_CHANGE, this);
        Message.instance.Remove((int)MessageID.ResList_S2C_ResponseCode, this);
        Message.instance.Remove((int)MessageID.S2C_User_TransferDoor, this);
        // Clears the chat scroll view's stored state, so a reopened view starts without leftover
        // scroll or snap state.
        chatScrollView.ClearState();

        #region 删除钻石增加特效
        if (eftDiamond != null)
        {
            ParticleManager.instance.Remove(eftDiamond);
            eftDiamond = null;
        }
        #endregion
        // Both timers are removed here. Without this their callbacks would keep writing to labels
        // while the view is dormant.
        TimerManager.instance.Remove(timeCode);
        TimerManager.instance.Remove(checkTimeCode);


    }
    #endregion

    #region 监听
    /// <summary>
    /// Message dispatcher for the seven IDs subscribed in Enable. IDs not listed fall through and
    /// are ignored.
    /// </summary>
    public void RecvMsg(int cmd, params System.Object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.CORRECT_LANGUAGE:
                SetChatInfo();
                break;
            case (int)MessageID.MN_CMD_JUMP_XY:
                // The payload is read as two boxed ints, X then Y, so any sender of this ID must
                // pass the position in that order and type.
                SetMapPos((int)data[0], (int)data[1]);
                break;
            case (int)MessageID.MN_BuildingStateChange:
                CheckUpShow();
                break;
            case (int)MessageID.PLAYER_INFO_CHANGE:
                ChangeProperty();
                break;
            // A farmer change drops the cached free-finish entry and the FREE label. The next
            // CheckBuilding tick, within 0.1 s, sets them again if an item still qualifies.
            case (int)MessageID.FARMER_CHANGE:
                buildingFreeLabel.text = string.Empty;
                buildQueueData = null;
                UIManager.Instance.ReDraw(UILayer.Default);
                break;
            case (int)MessageID.ResList_S2C_ResponseCode:
                SetNum();
                break;
            case (int)MessageID.S2C_User_TransferDoor:
                SetTransferStatus();
                break;
        }
    }
    #endregion
    /// <summary>
    /// The same transfer button sprite is drawn from the normal atlas when a door exists and from
    /// the grey atlas when it does not. The click handler checks the door itself, so the grey look
    /// is only visual.
    /// </summary>
    void SetTransferStatus()
    {
        if (DatabaseManager.MapDatabase.IsHasTransterDoor)
        {
            mBtnTransfer.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
        }
        else
        {
            mBtnTransfer.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4Grey");
        }
    }

    /// <summary>
    /// After the shared head widget is built, its texture collider is turned off, so clicks fall
    /// through to the Btn_Attributes listener that opens ThaneDetailView.
    /// </summary>
    void SetHead()
    {
        int icon = DatabaseManager.PlayerDatabase.Player.icon;
        long uid = DatabaseManager.PlayerDatabase.Player.uid;

        GameUtils.SetHead(icon, uid, _newHead, 85, false, 118, 0, false);

        BoxCollider collider = _newHead.transform.Find("CommonHeadItem/Texture").GetComponent<BoxCollider>();
        collider.enabled = false;
    }
    public void SetFarmerInfo(int lastFarmer, int allFarmer)
    {
        mFarmerLab.text = string.Format("{0}/{1}", lastFarmer, allFarmer);
    }
    public void SetQueueInfo(int freeQueue, int allQueue)
    {
        mQueueLab.text = string.Format("{0}/{1}", freeQueue, allQueue);
    }
    /// <summary>
    /// Turns the stone and iron quick-buy buttons on by castle level: stone at level 10 or higher,
    /// iron at level 15 or higher. If no castle data is found, the colliders keep their current
    /// state.
    /// </summary>
    private void CheckUpShow()
    {
        BuildingData buildingData = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle, false);
        if (buildingData != null)
        {
            stoneObj.GetComponent<BoxCollider>().enabled = buildingData.Level >= 10 ? true : false;
            ironObj.GetComponent<BoxCollider>().enabled = buildingData.Level >= 15 ? true : false;
        }
    }

    /// <summary>
    /// Refreshes all player-number labels and the experience bar from the Player property values.
    /// It is called on Enable and on every PLAYER_INFO_CHANGE.
    /// </summary>
    private void ChangeProperty()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        goldLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Gold));
        woodLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Wood));
        stoneLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.Stone));
        ironLab.text = MathUtil.ResourceCountConversion(player.GetPropertyValue(eProperty.IronOre));
        mLabelDiamondNum.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
        int level = DatabaseManager.PlayerDatabase.Player.level;
        // The bar is measured against the experience needed for the next level. When there is no
        // config for level + 1, the fill is left as it was.
        PlayerExpConfig nexrPlayExp = DatabaseManager.PlayerDatabase.GetPlayExpCfg(level + 1);
        if (nexrPlayExp != null)
        {
            // Float division gives the fill fraction. For example, 500 experience against a
            // next-level requirement of 2000 gives 0.25.
            float value = (float)player.GetPropertyValue(eProperty.Exp) / (float)nexrPlayExp.exp;
            mExp.fillAmount = value;
        }

        mLabel_Level.text = level.ToString();
        fightNumLab.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Battle));
    }

    #region 打开玩家详情
    private void OnClickOpenThaneDetail(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.ShowView("ThaneDetailView");
        UIManager.Instance.HideView("BuildingView");
        SoundManager.instance.Play((int)SoundIdType.THANE_HEAD_CLICK);
    }
    #endregion

    #region 打开充值界面
    private void OnClickRecharge(GameObject go)
    {
        UIManager.Instance.HideView("BuildingView");
        UIManager.Instance.HideMapOperate();
        DatabaseManager.RechargeDatabase.ShowRecharge();
        Client.Instance.ClientSender.UserMonthCard();
    }
    #endregion

    #region 聊天为主
    private void OnClickChat(GameObject obj)
    {
        UIManager.Instance.HideMapOperate();
        DatabaseManager.ChatDatabase.nowType = DatabaseManager.ChatDatabase.LockType;
        UIManager.Instance.ShowView("ChatView");
        UIManager.Instance.HideView("BuildingView");
        SoundManager.instance.Play((int)SoundIdType.UI_CHAT_CLICK);
    }
    /// <summary>
    /// Matches the chat header to the locked chat type. World uses page 0 at scroll X 0, and
    /// alliance uses page 1 at scroll X -350. The scroll view moves only when the page actually
    /// changes, so repeated calls do not jump it. Other chat types change nothing.
    /// </summary>
    private void ChatLockTypeUpdate(ChatType type)
    {
        if (type == ChatType.World)
        {
            chatTypeSp.spriteName = "worldchat";
            chatHint1.SetActive(true);
            chatHint2.SetActive(false);
            // Checking the stored index first avoids resetting the position while the user is
            // already on this page.
            if (chatIndex != 0)
            {
                chatScrollView.SetViewPositionX(0);
            }
            chatIndex = 0;
        }
        else if (type == ChatType.Alliance)
        {
            chatTypeSp.spriteName = "lianmengchat";
            chatHint1.SetActive(false);
            chatHint2.SetActive(true);
            if (chatIndex != 1)
            {
                chatScrollView.SetViewPositionX(-350);
            }
            chatIndex = 1;
        }
    }
    /// <summary>
    /// Rebuilds the four chat preview rows. It first blanks every row and overflow dot, then fills
    /// the rows from the last two world and alliance messages. Without an alliance, the first
    /// alliance row shows a hint text instead.
    /// </summary>
    private void SetChatInfo()
    {
        chatWorldItem1.text = string.Empty;
        chatWorldItem2.text = string.Empty;
        chatWorldItem1Point.SetActive(false);
        chatWorldItem2Point.SetActive(false);
        chatAllianceItem1.text = string.Empty;
        chatAllianceItem2.text = string.Empty;
        chatAllianceItem1Point.SetActive(false);
        chatAllianceItem2Point.SetActive(false);
        ChatType type = DatabaseManager.ChatDatabase.LockType;
        ChatLockTypeUpdate(type);
        // Index -2 fills row 1 and -1 fills row 2, so the newer of the two messages is shown
        // second. A null result leaves that row blank.
        for (int i = -2; i <= -1; ++i)
        {
            ChatData chatBaseData = DatabaseManager.ChatDatabase.GetMsgData(ChatType.World, i, 0);
            if (chatBaseData != null)
            {
                string msgStr = string.Empty;
                if (chatBaseData.chatFace != null)
                {
                    msgStr = chatBaseData.chatFace.text;
                }
                else if (chatBaseData.extType == ChatExtType.Def || chatBaseData.extType == ChatExtType.SysNotice0 || chatBaseData.extType == ChatExtType.SysNotice1 || chatBaseData.extType == ChatExtType.WarInfoShared)
                {
                    msgStr = chatBaseData.messagecolor;
                    // A null messagecolor returns from the whole method. Any rows not filled yet
                    // stay blank from the clearing above.
                    if (msgStr == null) { return; }
                    // Only the text before the first newline is kept, so a multi-line message fits
                    // the one-line preview.
                    int indexOfNewLint = msgStr.IndexOf('\n');
                    if (indexOfNewLint >= 0)
                    {
                        msgStr = msgStr.Substring(0, indexOfNewLint);
                    }
                }
                else
                {
                    ChatExtendConfig chatExtendConfig = DatabaseManager.ChatDatabase.GetChatExtendConfig(chatBaseData.extType);
                    if (chatExtendConfig != null)
                    {
                        msgStr = chatExtendConfig.text;
                    }
                }

                string str = chatBaseData.nickName + " :" + msgStr;
                // A message whose nickname equals "[SYS]" plus language entry "1000" is shown
                // under the fixed "[System]" prefix instead of that nickname.
                if (chatBaseData.nickName == "[SYS]" + LanguageManager.Instance.GetLanguage("1000"))
                {
                    str = "[System] :" + msgStr;
                }
                GameUtils.SetStringColor(ref str, "f1e7c8");
                if (i == -2)
                {
                    chatWorldItem1.text = str;
                    // The overflow dot appears when the rendered text is wider than 321 units. For
                    // example, a printed width of 340 turns the dot on and 300 turns it off.
                    if (chatWorldItem1.printedSize.x > 321f)
                    {
                        chatWorldItem1Point.SetActive(true);
                    }
                    else
                    {
                        chatWorldItem1Point.SetActive(false);
                    }
                }
                else if (i == -1)
                {
                    chatWorldItem2.text = str;
                    if (chatWorldItem2.printedSize.x > 321f)
                    {
                        chatWorldItem2Point.SetActive(true);
                    }
                    else
                    {
                        chatWorldItem2Point.SetActive(false);
                    }
                }
            }
        }
        // The alliance rows are filled only when the player has an alliance ID. They follow the
        // same rules as the world rows, except that the alliance name in brackets is added before
        // the nickname.
        if (!String.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            for (int i = -2; i <= -1; ++i)
            {
                ChatData chatAllianceData = DatabaseManager.ChatDatabase.GetMsgData(ChatType.Alliance, i, 0);
                if (chatAllianceData != null)
                {
                    string msgStr = string.Empty;
                    if (chatAllianceData.chatFace != null)
                    {
                        msgStr = chatAllianceData.chatFace.text;
                    }
                    else if (chatAllianceData.extType == ChatExtType.Def || chatAllianceData.extType == ChatExtType.SysNotice0 || chatAllianceData.extType == ChatExtType.SysNotice1 || chatAllianceData.extType == ChatExtType.WarInfoShared)
                    {
                        msgStr = chatAllianceData.messagecolor;
                        if (msgStr == null) { return; }
                        int indexOfNewLint = msgStr.IndexOf('\n');
                        if (indexOfNewLint >= 0)
                        {
                            msgStr = msgStr.Substring(0, indexOfNewLint);
                        }
                    }
                    else
                    {
                        ChatExtendConfig chatExtendConfig = DatabaseManager.ChatDatabase.GetChatExtendConfig(chatAllianceData.extType);
                        if (chatExtendConfig != null)
                        {
                            msgStr = chatExtendConfig.text;
                        }
                    }
                    string str = "[" + chatAllianceData.allianceName + "]" + chatAllianceData.nickName + " :" + msgStr;
                    if (chatAllianceData.nickName == "[SYS]" + LanguageManager.Instance.GetLanguage("1000"))
                    {
                        str = "[System] :" + msgStr;
                    }
                    GameUtils.SetStringColor(ref str, "f1e7c8");
                    if (i == -2)
                    {
                        chatAllianceItem1.text = str;
                        if (chatAllianceItem1.printedSize.x > 321f)
                        {
                            chatAllianceItem1Point.SetActive(true);
                        }
                        else
                        {
                            chatAllianceItem1Point.SetActive(false);
                        }
                    }
                    else if (i == -1)
                    {
                        chatAllianceItem2.text = str;
                        if (chatAllianceItem2.printedSize.x > 321f)
                        {
                            chatAllianceItem2Point.SetActive(true);
                        }
                        else
                        {
                            chatAllianceItem2Point.SetActive(false);
                        }
                    }
                }
            }
        }
        else
        {
            // Without an alliance, only row 1 is used, and it shows the localized not-joined hint.
            chatAllianceItem1.text = LanguageManager.Instance.GetLanguage("NotJoinAlliance");
            chatAllianceItem2.text = string.Empty;
            chatAllianceItem1Point.SetActive(false);
            chatAllianceItem2Point.SetActive(false);
        }
    }
    /// <summary>
    /// Called by the scroll view when it snaps to a page. Page 0 locks world chat. Page 1 locks
    /// alliance chat only if the player has an alliance. Otherwise the lock type stays as it was,
    /// and only the header and notice are updated.
    /// </summary>
    private void onChatViewChange(int index)
    {
        chatIndex = index;
        if (index == 0)
        {
            DatabaseManager.ChatDatabase.LockType = ChatType.World;
        }
        else if (index == 1)
        {
            if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
            {
                DatabaseManager.ChatDatabase.LockType = ChatType.Alliance;
            }
            else
            {
                ChatLockTypeUpdate(ChatType.Alliance);
                NoticeChatUpdate(ChatType.Alliance, false);
            }
        }
    }
    /// <summary>
    /// Only the alliance type drives the notice object. Calls with any other type have no effect.
    /// </summary>
    private void NoticeChatUpdate(ChatType type, bool isShow)
    {
        if (type == ChatType.Alliance)
        {
            if (isShow)
            {
                chatNotice.SetActive(true);
            }
            else
            {
                chatNotice.SetActive(false);
            }
        }
    }

    #endregion


    /// <summary>
    /// Clamps both coordinates into 0 to MaxPos before display. For example, X -5 shows as "X: 0",
    /// and a value above MapDatabase.MaxPosX shows as MaxPosX. The arrow back to the door is placed
    /// only when a door exists, and is hidden otherwise.
    /// </summary>
    private void SetMapPos(int posX, int posY)
    {
        posX = posX < 0 ? 0 : posX;
        posX = posX > MapDatabase.MaxPosX ? MapDatabase.MaxPosX : posX;
        posY = posY < 0 ? 0 : posY;
        posY = posY > MapDatabase.MaxPosY ? MapDatabase.MaxPosY : posY;
        mapPosXLab.text = "X: " + posX;
        mapPosYLab.text = "Y: " + posY;
        if (DatabaseManager.MapDatabase.IsHasTransterDoor)
        {
            SetBackBtn(posX, posY);
        }
        else
        {
            mapBackBtnObj.SetActive(false);
        }
    }
    /// <summary>
    /// Screen-space bounds used to clamp the door arrow, set once in Start. Its width and height
    /// act as the maximum X and Y screen values.
    /// </summary>
    Rect rect;
    /// <summary>
    /// Reusable buffer for the door's world position. GridToWorld writes its X and Z, and Y stays
    /// 0.
    /// </summary>
    Vector3 myPos = Vector3.zero;
    /// <summary>
    /// Shows the distance from the door to the given cell. It rotates the arrow by the direction
    /// between the door and the scene controller's point, then pins the button to the screen edge.
    /// The button stays active only when the door's screen position fell outside the rect, meaning
    /// the door is off-screen.
    /// </summary>
    private void SetBackBtn(int posX, int posY)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        int distance = MathUtil.GetMapDistance(player.crossDoor.x, player.crossDoor.y, posX, posY);
        mapBackDistanceLab.text = distance + "km";
        // Converts the door's grid cell to world X and Z, written straight into myPos.
        HexUtils.GridToWorld(player.crossDoor.x, player.crossDoor.y, out myPos.x, out myPos.z);
        bool visible = false;
        float angle = 0;
        Vector3 target = Vector3.zero;
        if (GameMain.instance.SceneCtl != null)
        {
            // The direction runs from the door to the scene point. With no scene controller it
            // stays zero, and the arrow is skipped and hidden.
            target = GameMain.instance.SceneCtl.Point - myPos;
        }
        if (target != Vector3.zero)
        {
            // The world yaw around the up axis becomes a negative Z roll, so the arrow turns in
            // the flat UI plane. For example, a yaw of 90 degrees sets a local Z rotation of -90.
            UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation(target, UnityEngine.Vector3.up);
            UnityEngine.Vector3 eul = rotation.eulerAngles;
            angle = eul.y;
            eul.z = -angle;
            eul.x = 0;
            eul.y = 0;

            rotation.eulerAngles = eul;
            mapBackPic.localRotation = rotation;

            UnityEngine.Vector3 mPosition = GameUtils.World2UIPosition(myPos);
            UnityEngine.Vector3 uiPoint = UIManager.UICamera.WorldToScreenPoint(mPosition);
            // Each axis is clamped separately. With rect (0, 90, 1920, 950), a door at screen Y
            // 1000 is pinned to 950 and counts as visible, while a point inside all bounds leaves
            // visible false.
            if (uiPoint.x < rect.x)
            {
                uiPoint.x = rect.x;
                visible = true;
            }
            else if (uiPoint.x > rect.width)
            {
                uiPoint.x = rect.width;
                visible = true;
            }

            if (uiPoint.y < rect.y)
            {
                uiPoint.y = rect.y;
                visible = true;
            }
            else if (uiPoint.y > rect.height)
            {
                uiPoint.y = rect.height;
                visible = true;
            }
            mapBackBtnObj.transform.position = UIManager.UICamera.ScreenToWorldPoint(uiPoint);
        }

        // The button shows only when the door's point had to be clamped into the rect.
        mapBackBtnObj.SetActive(visible);
    }

    #region 地图定位
    private void OnClickMapFind(GameObject obj)
    {
        UIManager.Instance.HideView("MapOperateView");
        UIManager.Instance.HideView("MapMoveCityView");
        UIManager.Instance.ShowView("MapFindView");
    }
    #endregion

    #region 礼包
    private void OnClickmGift(GameObject go)
    {
        DatabaseManager.GiftDatabase.OpenGiftDetailsView();
    }
    #endregion

    #region 日常任务
    private void OnClickQuest(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.ShowView<TaskView>("TaskView");
        UIManager.Instance.HideView<BuildingView>("BuildingView");
        SoundManager.instance.Play((int)SoundIdType.UI_TASK_CLICK);
    }
    #endregion

    #region 背包
    private void OnClickOpenBackage(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.ShowView("ShopView");
        UIManager.Instance.HideView<BuildingView>("BuildingView");
        SoundManager.instance.Play((int)SoundIdType.UI_BACKPACK_CLICK);
    }
    #endregion

    #region 打开信息界面
    /// <summary>
    /// Removes guide step 402, then chooses the window. During any guide, or while alliance-invite
    /// points exist, InformationView opens. Otherwise WarInfoView opens if war-info points exist.
    /// In all other cases InformationView opens.
    /// </summary>
    private void OnClickOpenInformation(GameObject go)
    {
        GuideManager.instance.Remove(402);
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.HideView<BuildingView>("BuildingView");
        TrackPointDatabase trackPointData = DatabaseManager.TrackPointDatabase;
        // Invites take priority over war reports, so WarInfoView opens only when no guide is
        // running and the invite count is zero.
        if (GuideManager.instance.IsGuide || GuideManager.instance.IsOtherGuide)
        {
            UIManager.Instance.ShowView("InformationView");
        }
        else if (trackPointData.GetPoint(ePointType.AllianceInvite) > 0)
        {
            UIManager.Instance.ShowView("InformationView");
        }
        else if (trackPointData.GetPoint(ePointType.WarInfo) > 0)
        {
            UIManager.Instance.ShowView("WarInfoView");
        }
        else
        {
            UIManager.Instance.ShowView("InformationView");
        }
        SoundManager.instance.Play((int)SoundIdType.UI_ALLIANCE_CLICK);
    }
    #endregion

    #region 打开联盟界面
    /// <summary>
    /// The first-join window opens only when the first-join flag is 0 and the player has no
    /// alliance. Every other case goes to the alliance view.
    /// </summary>
    private void OnClickAlliance(GameObject go)
    {
        UIManager.Instance.HideMapOperate();
        if (DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance == 0 && string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.Instance.ShowView("FristJoinAllianceView");
        }
        else
        {
            UIManager.Instance.GotoAllianceView();
            UIManager.Instance.HideMapOperate();
            UIManager.Instance.HideView("BuildingView");
        }
        SoundManager.instance.Play((int)SoundIdType.UI_RESEARCH_CLICK);
    }
    #endregion                

    #region 打小地图
    private void OnClickEnterMiniMap(GameObject go)
    {
        DatabaseManager.WorldMapDatabase.isEnterMiniMapByOther = true;
        GameMain.instance.fsm.State = (int)GameState.GameState_MiniMap;
        SoundManager.instance.Play((int)SoundIdType.UI_BUTTON_CLICK_DEFAULT);
    }
    #endregion

    #region 打开收藏
    private void OnClickEnterCollect(GameObject go)
    {
        UIManager.Instance.ShowView("CollectionFolderView");
        Client.Instance.ClientSender.FaroriteListRequest(0);
    }
    #endregion

    #region 搜索
    private void OnClickSearch(GameObject go)
    {
        long fightNum = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle);
        Client.Instance.ClientSender.SearchUserByBattleReq(fightNum);
    }
    #endregion

    #region 界面传送
    /// <summary>
    /// The checks run in this order: PVP activity open, then door exists. Each failure shows an
    /// alert and stops. A door on the server being viewed is reached by a local jump message. A
    /// door on another server goes through MapDatabase.JumpOtherServerMap.
    /// </summary>
    void OnClickTransfer(GameObject go)
    {
        if (!DatabaseManager.ActivityDatabase.isOpenPVP)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ActivityNotopen"), 260);
            return;
        }
        if (!DatabaseManager.MapDatabase.IsHasTransterDoor)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoTransDoorTip"), 260);
            return;
        }
        if (UIManager.Instance.IsShowView("MapOperateView"))
        {
            UIManager.Instance.HideView("MapOperateView");
        }
        CrossDoor door = DatabaseManager.PlayerDatabase.Player.crossDoor;
        // Compares the door's server with the server being viewed, not the player's home server.
        if (door.serverid == DatabaseManager.WorldMapDatabase.currentCheckServerId)
        {
            Message.instance.Send((int)MessageID.MN_CMD_JUMP_XY, JumpType.MapPos, door.x, door.y);
        }
        else
        {
            DatabaseManager.MapDatabase.JumpOtherServerMap(door.serverid, door.x, door.y);
        }

    }
    #endregion

    #region 农民回调
    /// <summary>
    /// Acts on the entry that CheckBuilding cached. If it is still within the free-finish window, a
    /// building entry gets a free-finish request. An entry with no matching building ID is treated
    /// as laboratory work: the acceleration request depends on the current technology type. Guides,
    /// no cached entry, or an expired window fall through to the farmer work view.
    /// </summary>
    private void FarmerCallBack(GameObject go)
    {
        if (!GuideManager.instance.IsOtherGuide)
        {
            buildingFreeLabel.text = string.Empty;
            // The remaining time is measured again here, because the cached entry may have moved
            // out of the window since the last 0.1 s tick.
            if (buildQueueData != null && (buildQueueData.endTime - DatabaseManager.SysTime <= DatabaseManager.PlayerDatabase.freeTime))
            {
                BuildingData buildData = DatabaseManager.BuildingDatabase.GetBuilding(buildQueueData.areaId);
                if (buildData != null)
                {
                    Message.instance.Send((int)MessageID.MN_CMD_CITYMAIN_VIEW_2, buildQueueData.areaId, false);
                    DatabaseManager.BuildingDatabase.ReqsBuildFree(buildData);
                    return;
                }
                else
                {
                    // This branch is taken when no building matches the entry's areaId, as with
                    // the laboratory timer that CheckBuilding may cache.
                    buildData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Laboratory);

                    Message.instance.Send((int)MessageID.MN_CMD_CITYMAIN_VIEW_2, buildData.ID, false);
                    if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Logistic)
                    {
                        Client.Instance.ClientSender.TechnologyAccUpgrade(1);
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
                    {
                        Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1);
                    }
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1);
                    }

                    // The cache is cleared after the acceleration request so that a second click
                    // goes to the farmer view instead of sending again.
                    buildQueueData = null;
                    return;
                }
            }
        }
        // Asks the server for farmer work data and opens the window that shows it.
        Client.Instance.ClientSender.UserFarmerWorkReq();
        UIManager.Instance.ShowView("FarmerWorkView");
    }
    #endregion

    #region 队列回调
    private void QueueCallBack(GameObject go)
    {
        Client.Instance.ClientSender.UserBattleMarchListReq();
    }
    #endregion
    /// <summary>
    /// Centers the map position on the player's door, closes any open map operation panel, and then
    /// sends the cross-server jump message.
    /// </summary>
    private void OnClickBackTransferDoor(GameObject go)
    {
        DatabaseManager.MapDatabase.mapPosX = DatabaseManager.PlayerDatabase.Player.crossDoor.x;
        DatabaseManager.MapDatabase.mapPosY = DatabaseManager.PlayerDatabase.Player.crossDoor.y;
        if (UIManager.Instance.IsShowView("MapOperateView"))
        {
            UIManager.Instance.HideView("MapOperateView");
        }
        Message.instance.Send((int)MessageID.MN_CMD_JUMP_CROSS_SERVER_VIEW);
    }

    #region 打开快捷资源购买界面
    /// <summary>
    /// Maps the clicked resource button to its property and fast-shop type. An object that matches
    /// none of the four opens the shop with Gold and eShopType.None. The shared NumList is cleared
    /// before the shop opens.
    /// </summary>
    private void OnResClick(GameObject go)
    {
        eProperty propertyType = eProperty.Gold;
        eShopType shopType = eShopType.None;

        if (go == goldObj)
        {
            propertyType = eProperty.Gold;
            shopType = eShopType.FastShopGold;
        }
        else if (go == woodObj)
        {
            propertyType = eProperty.Wood;
            shopType = eShopType.FastShopWood;
        }
        else if (go == stoneObj)
        {
            propertyType = eProperty.Stone;
            shopType = eShopType.FastShopStone;
        }
        else if (go == ironObj)
        {
            propertyType = eProperty.IronOre;
            shopType = eShopType.FastShopIronOre;
        }

        ShopItemDataBase.NumList.Clear();
        UIManager.Instance.HideMapOperate();
        UIManager.Instance.ShowView("FastShopView", shopType, 0L, 0, true, true);
        UIManager.Instance.HideView("MainUIView");
        // Release builds return here. Other builds also write the raw resource value into the
        // ResNum label.
        if (GameMain.instance.isRelease)
        {
            return;
        }
        Player player = DatabaseManager.PlayerDatabase.Player;
        long propertyValue = player.GetPropertyValue(propertyType);
        resNumLab.text = propertyValue.ToString();
        Vector2 localPos2 = resNumObj.transform.localPosition;
        localPos2.x = go.transform.localPosition.x;
    }
    #endregion

    /// <summary>
    /// Runs every 0.1 s. Each queue entry with 1 to freeTime seconds left sets the FREE label and
    /// replaces the cache, so the last such entry in the list wins. The laboratory timer is checked
    /// after the queue, so it overrides any queue match. When nothing qualifies, the label and
    /// cache are cleared.
    /// </summary>
    private void CheckBuilding(int value)
    {
        bool isHas = true;
        List<BuildQueueData> queue = DatabaseManager.BuildQueueDatabase.GetQueue();
        int count = queue.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // Remaining seconds are found from the end time and the shared system time. For
                // example, endTime 1000 with SysTime 880 and freeTime 300 gives 120, which
                // qualifies.
                int currTime = queue[i].endTime - DatabaseManager.SysTime;
                if (currTime > 0 && currTime <= DatabaseManager.PlayerDatabase.freeTime && currTime > 0)
                {
                    buildingFreeLabel.text = LanguageManager.Instance.GetLanguage("FREE");
                    buildQueueData = queue[i];
                    isHas = false;
                }
            }
        }

        #region
        BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
        // The laboratory check has no lower bound, so an end time already in the past also counts
        // as within the window.
        if (buildingDatabase.laboratoryTime != null && buildingDatabase.laboratoryTime.endTime - DatabaseManager.SysTime <= DatabaseManager.PlayerDatabase.freeTime)
        {
            buildingFreeLabel.text = LanguageManager.Instance.GetLanguage("FREE");
            buildQueueData = DatabaseManager.BuildingDatabase.laboratoryTime;
            isHas = false;
        }
        #endregion

        // isHas stays true only when neither the queue nor the laboratory matched, and then the
        // stale FREE state is cleared.
        if (isHas)
        {
            buildingFreeLabel.text = string.Empty;
            buildQueueData = null;
        }
    }
    #region 定时器
    /// <summary>
    /// Starts the repeating 0.5 s refresh of the march-queue counter. The handle goes to timeCode
    /// for Dormancy.
    /// </summary>
    private void TimerBegin()
    {
        timeCode = TimerManager.instance.Add(TimerCallBack, 0.5f, int.MaxValue, true);
    }
    private void SetNum()
    {
        FarmerDatabase farmerDatabase = DatabaseManager.FarmerDatabase;
        SetFarmerInfo(farmerDatabase.freeFarmerNum, farmerDatabase.allFarmerNum);
    }
    private void TimerCallBack(int value)
    {
        RefreshQueue();
    }
    #endregion
    #region 刷新队列
    /// <summary>
    /// Shows the count from GetQueueNum against GetMaxQueue in the "a/b" queue label.
    /// </summary>
    private void RefreshQueue()
    {
        BattleDatabase battleDatabase = DatabaseManager.BattleDatabase;
        int num = battleDatabase.GetQueueNum();
        SetQueueInfo(num, battleDatabase.GetMaxQueue());
    }
    #endregion
    #region 采集按钮图片判断
    private void CollectPageShow()
    {

    }
    #endregion

    #region 回到主城
    /// <summary>
    /// Leaves the cross-server map. The last server ID is saved and the map connection dropped
    /// before the state machine switches to the city. The viewed server is reset to the player's
    /// own server last.
    /// </summary>
    private void OnClickBack(GameObject go)
    {
        // SetLastId runs before currentCheckServerId is overwritten below.
        DatabaseManager.WorldMapDatabase.SetLastId();
        GameMain.instance.connectMapLogic.DisconnectCurrent();
        GameMain.instance.fsm.State = (int)GameState.GameState_CITY;
        DatabaseManager.WorldMapDatabase.currentCheckServerId = DatabaseManager.WorldMapDatabase.myServerId;
    }
    #endregion

}

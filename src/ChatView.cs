/*
 * Full-screen chat window for the World, Alliance and Private channels. Enable registers the
 * Message listeners, asks the server for history of the current type, paints the channel tabs and
 * fills the ScrollController through SetData. Dormancy undoes all of this. Server pushes reach
 * RecvMsg, pass through CheckData's channel filter and reach AddData. AddData picks a row prefab
 * and measures its height. The face panel, extension panel, roll-call strip, channel bar and
 * keyboard each record how much height they take, and Adaptive subtracts these from the screen to
 * size the message panel. Dragging past the top asks for messages older than the earliest one
 * loaded.
 */
using System.Text.RegularExpressions;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class ChatView : View, IMessage
{
    /// <summary>
    /// Dormancy removes both ids from TimerManager and resets them to these starting values.
    /// </summary>
    private int timeId = -1;
    private int reTimeId = -2;
    private UILabel titleLab;
    /// <summary>
    /// Used only as a measuring label: AddData writes message text into it and reads printedSize to
    /// work out row heights. testRollCallLab below does the same for roll-call summaries.
    /// </summary>
    private UILabel testMsgLab;
    private Transform chatBgTf;
    private Transform msgBgTf;
    private UISprite msgBgSp;

    private UIPanel chatPanel;           //聊天记录
    private Transform scrollTf;           //聊天记录
    private ScrollController scrollCtl;

    private Transform chatInput;
    private UIInput msgInput;

    private GameObject channelObj;
    private Transform channelTf;
    private UILabel worldLab;
    private UISprite worldLight;
    private UILabel allianceLab;
    private UISprite allianceLight;

    private GameObject facePageObj;
    private ChatFaceView chatFace;

    private GameObject pageDragObj;
    private PageDrag pageDrag;

    private GameObject chatExtObj;
    private ChatExtView chatExt;

    private ChatRollCallView chatRollCall;
    private UILabel testRollCallLab;

    /// <summary>
    /// Vertical space currently taken by the keyboard, the face or extension panel, the roll-call
    /// strip and the channel bar. Adaptive subtracts every one of them from the panel height.
    /// </summary>
    private int keyboardHeight = 0;
    private int offsetHeight = 0;
    private int rollCallHeight = 0;
    private int channelHeight = 0;
    private int msgHeight = 0;
    private ChatDatabase chatDatabase;
    private string nickName;

    /// <summary>
    /// Channel the tabs were last painted for. The tab clicks compare it with nowType to decide
    /// whether the list must be rebuilt.
    /// </summary>
    private ChatType selectType;
    private bool isShowFace = false;

    private System.Collections.Generic.List<ChatMsgItem> msgList;
    private InformationData mData;
    /// <summary>
    /// Set by the tab clicks, and consumed by the next Adaptive call, which then returns without
    /// resizing.
    /// </summary>
    private bool isTrue;

    protected override void Start()
    {
        titleLab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        testMsgLab = GetChild("Top/TestMsg").GetComponent<UILabel>();
        testRollCallLab = GetChild("Top/TestRollCall").GetComponent<UILabel>();
        chatBgTf = GetChild("Top/ChatBg").transform;
        msgBgTf = GetChild("Top/MsgBg").transform;
        msgBgSp = msgBgTf.GetComponent<UISprite>();

        channelTf = FindChild("Top/Channel");
        channelObj = channelTf.gameObject;
        worldLab = FindChild("Top/Channel/World").GetComponent<UILabel>();
        worldLab.text = LanguageManager.Instance.GetLanguage("ChatWorld");
        worldLight = GetChild("Top/Channel/World/Light").GetComponent<UISprite>();
        allianceLab = FindChild("Top/Channel/Alliance").GetComponent<UILabel>();
        allianceLab.text = LanguageManager.Instance.GetLanguage("ChatAlliance");
        allianceLight = GetChild("Top/Channel/Alliance/Light").GetComponent<UISprite>();

        scrollTf = GetChild("Top/ChatScroll").transform;
        chatPanel = scrollTf.GetComponent<UIPanel>();
        scrollCtl = scrollTf.GetComponent<ScrollController>();
        // These prefab keys must match the item names AddData puts into ScrollData, or rows of
        // that kind cannot be created.
        scrollCtl.AddPrefab("ChatMsgItem",
                                         (Object)ResourceManager.instance.GetABResource("View", "ChatMsgItem"));
        scrollCtl.AddPrefab("ChatFaceItem",
                                         (Object)ResourceManager.instance.GetABResource("View", "ChatFaceItem"));
        scrollCtl.AddPrefab("ChatShowItem",
                                         (Object)ResourceManager.instance.GetABResource("View", "ChatShowItem"));
        scrollCtl.AddPrefab("ChatExtMsgItem",
                                         (Object)ResourceManager.instance.
                                         GetABResource("View", "ChatExtMsgItem"));
        scrollCtl.AddPrefab("ChatArmyHelpItem",
                                         (Object)ResourceManager.instance.
                                         GetABResource("View", "ChatArmyHelpItem"));
        scrollCtl.AddPrefab("ChatMassItem",
                                         (Object)ResourceManager.instance.
                                         GetABResource("View", "ChatMassItem"));
        scrollCtl.AddPrefab("ChatRollCallOverItem",
                                         (Object)ResourceManager.instance.
                                         GetABResource("View", "ChatRollCallOverItem"));
        UILabel connectLab = GetChild("Bottom/ChatInput/Input/Label").GetComponent<UILabel>();
        connectLab.text = LanguageManager.Instance.GetLanguage("ChatConnet");
        facePageObj = GetChild("Bottom/FacePage");
        facePageObj.SetActive(false);
        pageDragObj = GetChild("Bottom/PageDrag");
        pageDrag = pageDragObj.GetComponent<PageDrag>();
        // The face view and the page dragger share one PageDrag. Enable resets it to page 0 each
        // time the view opens.
        chatFace = new ChatFaceView(facePageObj.transform, pageDrag);
        pageDragObj.SetActive(false);

        chatExtObj = GetChild("Bottom/ChatExt");
        chatExtObj.SetActive(false);
        chatExt = new ChatExtView(chatExtObj);

        GameObject rollCallObj = GetChild("Top/RollCall");
        rollCallObj.SetActive(false);
        chatRollCall = new ChatRollCallView(rollCallObj);

        GameObject inputObj = GetChild("Bottom/ChatInput");
        chatInput = GetChild("Bottom/ChatInput").transform;
        msgInput = chatInput.Find("Input").GetComponent<UIInput>();
        UIEventListener.Get(msgInput.gameObject).onClick = OnClickInput;
        UIEventListener.Get(worldLab.gameObject).onClick = OnClickWorld;
        UIEventListener.Get(allianceLab.gameObject).onClick = OnClickAlliance;
        inputObj = GetChild("Bottom/ChatInput/FaceBtn");
        UIEventListener.Get(inputObj).onClick = OnClickFace;
        inputObj = GetChild("Bottom/ChatInput/PlusBtn");
        UIEventListener.Get(inputObj).onClick = OnClickPlus;
        inputObj = GetChild("Top/Btn_Back");
        UIEventListener.Get(inputObj).onClick = OnClickBack;

        // Pulling the list down past its top calls DragRequestCallBack to load older history. The
        // down button is handed to ScrollController, starts hidden, and scrolls to the bottom when
        // clicked.
        scrollCtl.DragUpRequestCallBack = DragRequestCallBack;
        GameObject downObj = GetChild("Top/ChatScroll/Sprite");
        scrollCtl.SetDownButton(downObj);
        UIEventListener.Get(downObj).onClick += OnClickScrollDownButton;
        downObj.SetActive(false);

        msgList = new System.Collections.Generic.List<ChatMsgItem>();

        // Each scroll movement triggers a redraw of the whole Default UI layer.
        scrollCtl.MoveCallBack = MoveCallBacks;
    }

    private void MoveCallBacks()
    {
        UIManager.Instance.ReDraw(UILayer.Default);
    }

    private void OnClickScrollDownButton(GameObject go)
    {
        scrollCtl.MoveToBottom(false);
    }

    /// <summary>
    /// Uses the msgId of the earliest loaded message as the paging cursor, so nothing is requested
    /// while the channel holds no messages. The first argument is 1 for world and 0 for alliance,
    /// the same codes Enable uses.
    /// </summary>
    private void DragRequestCallBack()
    {
        Debuger.Log("下拉请求聊天数据");
        ChatData data = null;
        if (selectType == ChatType.Private)
        {
            data = DatabaseManager.ChatDatabase.GetFirstData(ChatType.Private,
                                                            chatDatabase.privateUid);
            if (data != null)
            {
                DatabaseManager.ChatDatabase.
                    ReqsChatPrivate(chatDatabase.privateUid, data.msgId);
            }
        }
        else if (selectType == ChatType.World)
        {
            data = DatabaseManager.ChatDatabase.GetFirstData(ChatType.World, 0);
            if (data != null)
            {
                Client.Instance.ClientSender.WorldOrAllianceMsgListReq(1, data.msgId);
            }
        }
        else if (selectType == ChatType.Alliance)
        {
            data = DatabaseManager.ChatDatabase.GetFirstData(ChatType.Alliance, 0);
            if (data != null)
            {
                Client.Instance.ClientSender.WorldOrAllianceMsgListReq(0, data.msgId);
            }
        }
    }

    /// <summary>
    /// The listeners are added first because the REQ_PRIVATE_OK sent below is handled by this
    /// view's own RecvMsg, which stores the uid and nickname in mData. For private chat, data[0] is
    /// the partner uid as a long and data[1] is the nickname as a string.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        //注册事件
        Message.instance.Add(MessageID.SHOW_PRIVATE_CHAT, this);
        Message.instance.Add(MessageID.SHOW_WORLD_OR_ALLIL_ANCE, this);
        Message.instance.Add(MessageID.REFRESH_CHAT_PANEL, this);
        Message.instance.Add(MessageID.ROLLCALL_PANEL, this);
        Message.instance.Add(MessageID.CLEAR_INPUT_TEXT, this);
        Message.instance.Add(MessageID.REQ_PRIVATE_TIP, this);
        Message.instance.Add(MessageID.REQ_PRIVATE_OK, this);
        Message.instance.Add(MessageID.REQ_PRIVATE_VIEW, this);
        Message.instance.Add(MessageID.SHOW_CHAT_FACE_PANEL, this);
        EventDelegate.Add(msgInput.onSubmit, SendMsg);

        chatDatabase = DatabaseManager.ChatDatabase;
        if (chatDatabase.nowType == ChatType.Private)
        {
            // With no arguments, the privateUid already on the database is kept. Dormancy resets
            // that uid to 0, so a private chat opened again needs the uid passed in.
            if (data.Length > 0)
                chatDatabase.privateUid = (long)data[0];
            if (data.Length == 2)
                nickName = (string)data[1];
            // Passes 0 here, where DragRequestCallBack passes the earliest loaded msgId.
            DatabaseManager.ChatDatabase.ReqsChatPrivate(chatDatabase.privateUid, 0);
            Message.instance.Send(MessageID.REQ_PRIVATE_OK,
                                  chatDatabase.privateUid, nickName);
        }
        if (chatDatabase.nowType == ChatType.World)
        {
            Client.Instance.ClientSender.WorldOrAllianceMsgListReq(1, 0);
        }
        if (chatDatabase.nowType == ChatType.Alliance)
        {
            Client.Instance.ClientSender.WorldOrAllianceMsgListReq(0, 0);
        }
        selectType = chatDatabase.nowType;
        SetChannel();
        SetData();

        pageDrag.SetPage(0);
    }

    /// <summary>
    /// Private chat is not remembered between openings: privateUid is cleared, and a private
    /// nowType falls back to World, with LockType updated to match. The height fields are zeroed
    /// before the panels close, so the next Enable starts from a full-height layout.
    /// </summary>
    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        TimerManager.instance.Remove(reTimeId);
        reTimeId = -2;
        if (chatDatabase != null)
        {
            chatDatabase.privateUid = 0;
            if (chatDatabase.nowType == ChatType.Private)
            {
                chatDatabase.nowType = ChatType.World;
                DatabaseManager.ChatDatabase.LockType = ChatType.World;
            }
            chatDatabase = null;
        }
        keyboardHeight = 0;
        offsetHeight = 0;
        rollCallHeight = 0;
        channelHeight = 0;
        SetFacePage(false);
        SetExtPage(false);
        SetRollCallPage(false, false);

        Message.instance.Remove(MessageID.SHOW_PRIVATE_CHAT, this);
        Message.instance.Remove(MessageID.SHOW_WORLD_OR_ALLIL_ANCE, this);
        Message.instance.Remove(MessageID.REFRESH_CHAT_PANEL, this);
        Message.instance.Remove(MessageID.ROLLCALL_PANEL, this);
        Message.instance.Remove(MessageID.CLEAR_INPUT_TEXT, this);
        Message.instance.Remove(MessageID.REQ_PRIVATE_TIP, this);
        Message.instance.Remove(MessageID.REQ_PRIVATE_OK, this);
        Message.instance.Remove(MessageID.REQ_PRIVATE_VIEW, this);
        Message.instance.Remove(MessageID.SHOW_CHAT_FACE_PANEL, this);
        // The onSubmit delegate must be removed here, since Enable adds it again on every opening.
        EventDelegate.Remove(msgInput.onSubmit, SendMsg);
        scrollCtl.Clear();
    }

    public override void Destroy()
    {
        scrollCtl.Dispose();
        if (chatFace != null)
        {
            chatFace.Dispose();
            chatFace = null;
        }
        if (chatExt != null)
        {
            chatExt.Dispose();
            chatExt = null;
        }
        base.Destroy();
    }

    /// <summary>
    /// Panel height is 710 plus the spare screen height. For example, with deviceHeight -
    /// designHeight = 200, the face page open (320) and the channel bar (56): adaptiveHeight = 200
    /// - 320 - 56 = -176. The panel is then 534 tall, centred at y -267, and msgHeight becomes 564.
    /// </summary>
    protected override void Adaptive()
    {
        if (isTrue)
        {
            isTrue = false;
            return;
        }
        int height = 710;
        int adaptiveHeight = GameMain.deviceHeight - GameMain.designHeight - 
            keyboardHeight - offsetHeight - rollCallHeight - channelHeight;
        // Centring at minus half the height keeps the panel's top edge at y 0 and grows or shrinks
        // it only downward.
        chatPanel.SetRect(0, -(adaptiveHeight + height) * 0.5f, chatPanel.width,
                                     height + adaptiveHeight);
        msgHeight = 740 + adaptiveHeight;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.SHOW_WORLD_OR_ALLIL_ANCE)
        {
            // data is (ChatType, ChatData[, bool]). Without the third value, the new row is
            // scrolled into view.
            bool isMyTalk = true;
            if (data.Length > 2)
            {
                isMyTalk = (bool)data[2];
            }
            CheckData((ChatType)data[0], (ChatData)data[1], isMyTalk);

            // Deactivating and reactivating the scroll object makes Unity run its components'
            // OnDisable and OnEnable.
            scrollCtl.gameObject.SetActive(false);
            scrollCtl.gameObject.SetActive(true);
        }
        else if (cmd == MessageID.CLEAR_INPUT_TEXT)
        {
            msgInput.value = string.Empty;
        }
        else if (cmd == MessageID.ROLLCALL_PANEL)
        {
            SetRollCallPage((bool)data[0], true);
        }
        else if (cmd == MessageID.SHOW_PRIVATE_CHAT)
        {
            // data is (partner uid, ChatType, long cursor). The list is rebuilt from the stored
            // private history without per-row scrolling, and a non-zero cursor moves it to the
            // top.
            scrollCtl.Clear();
            ChatPrivateData tempData = DatabaseManager.ChatDatabase.
                GetChatPrivateData((long)data[0]);
            for (int i = 0; i < tempData.list.Count; i++)
            {
                CheckData((ChatType)data[1], tempData.list[i], false);
            }
            if ((long)data[2] != 0)
            {
                scrollCtl.MoveToTop(false);
            }
        }
        else if (cmd == MessageID.REFRESH_CHAT_PANEL)
        {
            // data is (List<ChatData>, ChatType, long cursor). After the rebuild, a non-zero
            // cursor shows the top of the list and zero shows the bottom.
            scrollCtl.Clear();
            System.Collections.Generic.List<ChatData> tempData =
                (System.Collections.Generic.List<ChatData>)data[0];
            for (int i = 0; i < tempData.Count; i++)
            {
                CheckData((ChatType)data[1], tempData[i], false);
            }
            if ((long)data[2] != 0)
            {
                scrollCtl.MoveToTop(false);
            }
            else
            {
                scrollCtl.MoveToBottom(false);
            }
        }
        else if (cmd == MessageID.REQ_PRIVATE_TIP)
        {
            chatDatabase.SendChat((string)data[0]);
        }
        else if (cmd == MessageID.REQ_PRIVATE_OK)
        {
            // Keeps the partner uid and title so that a later REQ_PRIVATE_VIEW can reopen ChatView
            // in private mode with them.
            mData = new InformationData(false, true);
            mData.data = data[0];
            mData.title = data[1] as string;
            chatDatabase.isOtherToPrChat = true;
        }
        else if (cmd == MessageID.REQ_PRIVATE_VIEW)
        {
            DatabaseManager.ChatDatabase.nowType = ChatType.Private;
            UIManager.Instance.ShowView("ChatView", mData.data, mData.title);
            chatDatabase.isOtherToPrChat = false;
        }
        else if (cmd == MessageID.SHOW_CHAT_FACE_PANEL)
        {
            // SendMsg broadcasts this after every send, so both input panels close once a message
            // goes out.
            SetFacePage(false);
            SetExtPage(false);
        }
    }

    /// <summary>
    /// The roll-call strip is shown only in the alliance channel while generalendTime is still
    /// ahead of the server time. It is set before Adaptive, so its 115 is part of the resize. Rows
    /// are added without per-row scrolling, then the list jumps once to the last row and to the
    /// bottom.
    /// </summary>
    private void SetData()
    {
        scrollCtl.Clear();
        ChatType type = chatDatabase.nowType;
        SetRollCallPage(
            type == ChatType.Alliance && chatDatabase.generalendTime > DatabaseManager.SysTime,
            false);
        Adaptive();
        scrollCtl.SetParent(scrollCtl.gameObject);
        System.Collections.Generic.List<ChatData> data = null;
        // In private chat the title is the partner's nickname even when no history is stored yet.
        if (type == ChatType.Private)
        {
            ChatPrivateData tempData = chatDatabase.GetChatPrivateData(chatDatabase.privateUid);
            if (tempData != null)
            {
                data = tempData.list;
                titleLab.text = nickName;
            }
            else
            {
                titleLab.text = nickName;
            }
        }
        else
        {
            if (type == ChatType.World)
            {
                titleLab.text = LanguageManager.Instance.GetLanguage("WorldChatTittle");
            }
            else if (type == ChatType.Alliance)
            {
                titleLab.text = DatabaseManager.PlayerDatabase.Player.allianceName;
            }
            data = chatDatabase.GetChatData(type);
        }
        if (data != null)
        {
            int length = data.Count;
            for (int i = 0; i < length; i++)
            {
                AddData(data[i], false);
            }
            if (length > 0)
                scrollCtl.MoveTo(scrollCtl.GetData(length - 1), false, true, true);
            scrollCtl.MoveToBottom(false);
        }
    }

    /// <summary>
    /// Drops pushes for a channel other than the one shown, and private messages from a
    /// conversation other than privateUid. Sound 40 plays only for messages from someone else.
    /// </summary>
    private void CheckData(ChatType chatType, ChatData chatData, bool isMyTalk)
    {
        if (chatType == chatDatabase.nowType)
        {
            if (chatData != null)
            {
                if (chatType == ChatType.Private)
                {
                    long _uid = chatDatabase.GetChatPrivateUid(chatData);
                    if (chatDatabase.privateUid != _uid)
                        return;
                }
                if (chatData.uid != DatabaseManager.PlayerDatabase.Player.uid)
                {
                    SoundManager.instance.Play(40);
                }
                AddData(chatData, isMyTalk);
            }
        }
    }

    /// <summary>
    /// Row height depends on kind. A face row is 195. A text row is measured through testMsgLab. An
    /// extension row is 170, except that roll-call summaries use the measured text height plus 70.
    /// Each loses 25 when no name line is drawn (own message or private chat). For example, a
    /// roll-call summary printed 40 high gives 110, or 85 for one's own.
    /// </summary>
    private void AddData(ChatData data, bool isMoveTo)
    {
        ScrollData scroll;
        if (data.chatFace != null)
        {
            int height = 195;
            if (data.uid == DatabaseManager.PlayerDatabase.Player.uid ||
                chatDatabase.nowType == ChatType.Private)
                height -= 25;
            scroll = new ScrollData("ChatFaceItem", 560, height, data, -280);
        }
        else if (data.extType == ChatExtType.Normal ||
                   data.extType == ChatExtType.SysNotice0 ||
                   data.extType == ChatExtType.SysNotice1 ||
                   data.extType == ChatExtType.WarInfoShared)
        {
            string lanTemp = "SendPrivateMsg";
            // Text rows with a null message are not added at all.
            if (data.message == null)
                return;
            // Rewrites the shared ChatData itself, so later redraws of this message show the
            // localized text directly.
            if (data.message.Contains(lanTemp))
            {
                data.message = LanguageManager.Instance.GetLanguage(lanTemp);
            }
            testMsgLab.text = data.message;
            Vector2 size = testMsgLab.printedSize;
            GetMsgHeight(ref size, data);
            scroll = new ScrollData("ChatMsgItem", size.x, size.y, data, -280);
        }
        else
        {
            string itemName = string.Empty;
            int hh = 170;
            if (data.extType == ChatExtType.Power ||
                data.extType == ChatExtType.Activity ||
                data.extType == ChatExtType.Alliance)
            {
                itemName = "ChatShowItem";
            }
            else if (data.extType == ChatExtType.Notice ||
                       data.extType == ChatExtType.AllianceInvite ||
                       data.extType == ChatExtType.RollCall)
            {
                itemName = "ChatExtMsgItem";
            }
            else if (data.extType == ChatExtType.ArmyHelp)
            {
                itemName = "ChatArmyHelpItem";
            }
            else if (data.extType == ChatExtType.Mass)
            {
                itemName = "ChatMassItem";
            }
            else if (data.extType == ChatExtType.RollCallOver)
            {
                itemName = "ChatRollCallOverItem";
                testRollCallLab.text = data.message;
                hh = (int)testRollCallLab.printedSize.y;
                hh += 70;
            }
            if (data.uid == DatabaseManager.PlayerDatabase.Player.uid ||
                chatDatabase.nowType == ChatType.Private)
                hh -= 25;
            scroll = new ScrollData(itemName, 560, hh, data, -280);
        }
        scrollCtl.Add(scroll);
        if (isMoveTo)
            scrollCtl.MoveTo(scroll, false, false, true);
    }

    /// <summary>
    /// Width is fixed at 560. Height is the printed height plus 63 (with 63 as the floor), minus 25
    /// without a name line, plus 20. For example, printed 30 gives 93, so 113 in world chat or 88
    /// for one's own message.
    /// </summary>
    private void GetMsgHeight(ref Vector2 size, ChatData data)
    {
        size.x = 560;
        size.y += 63;
        if (size.y < 63)
            size.y = 63;
        if (data.uid == DatabaseManager.PlayerDatabase.Player.uid ||
            chatDatabase.nowType == ChatType.Private)
            size.y -= 25;
        size.y += 20;
    }

    private void SendMsg()
    {
        string value = msgInput.value;
        int len = value.Length;
        if (len > 0)
        {
            // \p{Cs} matches UTF-16 surrogate code units, so characters outside the Basic
            // Multilingual Plane, such as many emoji, are removed. An empty input is still passed
            // to SendChat.
            value = Regex.Replace(value, @"\p{Cs}", string.Empty);
        }
        chatDatabase.SendChat(value);
        Message.instance.Send(MessageID.SHOW_CHAT_FACE_PANEL);
    }

    private void ChangeHeight()
    {
        Adaptive();
        scrollCtl.SetParent(scrollCtl.gameObject);
        System.Collections.Generic.List<ChatData> data = null;
        ChatType type = chatDatabase.nowType;
        if (type == ChatType.Private)
        {
            ChatPrivateData tempData = chatDatabase.GetChatPrivateData(chatDatabase.privateUid);
            if (tempData != null)
            {
                data = tempData.list;
                Debug.LogError("privateData高度改变" + tempData.uid);
            }
        }
        else
        {
            data = chatDatabase.GetChatData(type);
            Debug.LogError("ChatData高度改变" + data.Count);
        }
        if (data != null)
        {
            int length = data.Count;
            if (length > 0)
                scrollCtl.MoveTo(scrollCtl.GetData(length - 1), false, false, true);
        }
        scrollCtl.Refresh();
    }

    private void TimerCallBack(int value)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //iphone
            float screenScale = TouchScreenKeyboard.area.height /
                UnityEngine.Screen.height;
            int height = Mathf.CeilToInt(screenScale * GameMain.deviceHeight);
            height = TouchScreenKeyboard.visible ? height : 0;
            height -= Mathf.CeilToInt(screenScale * 108);
            if (keyboardHeight != height)
            {
                keyboardHeight = height;
                ChangeHeight();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            //android
            ExtendManager.instance.Call("GetKeyboardHeight");
            int height = chatDatabase.keyboardHeight;
            height = TouchScreenKeyboard.visible ? height : 0;
            if (keyboardHeight != height)
            {
                keyboardHeight = height;
                ChangeHeight();
            }
        }
    }

    private void OnClickInput(GameObject obj)
    {
    }

    /// <summary>
    /// LockType is set on the same ChatDatabase through two references and also reported to the
    /// server. The list is rebuilt only when nowType differs from the channel last painted.
    /// </summary>
    private void OnClickWorld(GameObject obj)
    {
        isTrue = true;
        chatDatabase.LockType = ChatType.World;
        DatabaseManager.ChatDatabase.LockType = ChatType.World;
        Client.Instance.ClientSender.SetMsgLock(ChatType.World);
        if (selectType != chatDatabase.nowType)
        {
            SetChannel();
            SetData();
            chatExt.Close();
            SetExtPage(false);
            SetFacePage(false);
        }
    }

    private void OnClickAlliance(GameObject obj)
    {
        // Players without an allianceId get the AllianceChatTip alert, and the lock stays
        // unchanged.
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            isTrue = true;
            chatDatabase.LockType = ChatType.Alliance;
            if (selectType != chatDatabase.nowType)
            {
                SetChannel();
                SetData();
                chatExt.Close();
                SetExtPage(false);
                SetFacePage(false);
            }
            DatabaseManager.ChatDatabase.LockType = ChatType.Alliance;
            Client.Instance.ClientSender.SetMsgLock(ChatType.Alliance);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.
                                GetLanguage("AllianceChatTip"), 260);
        }
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Back();
    }

    /// <summary>
    /// Toggles the face page from its current visibility.
    /// </summary>
    private void OnClickFace(GameObject obj)
    {
        isShowFace = !facePageObj.activeSelf;
        SetFacePage(!facePageObj.activeSelf);
    }

    private void OnClickPlus(GameObject obj)
    {
        isShowFace = false;
        SetExtPage(!chatExtObj.activeSelf);
    }

    /// <summary>
    /// Opening raises the input bar to y 360 and reserves 320 for the face page. It also closes the
    /// extension panel, which shares offsetHeight with this page, so only one of them counts at a
    /// time.
    /// </summary>
    private void SetFacePage(bool state)
    {
        Vector2 localPosition = Vector2.zero;
        if (state)
        {
            localPosition.y = 360;
            offsetHeight = 320;
            chatExt.Close();
        }
        else
        {
            localPosition.y = 40;
            offsetHeight = 0;
        }
        facePageObj.SetActive(state);
        pageDragObj.SetActive(state);
        chatInput.localPosition = localPosition;
        SetMsgBg();
    }

    /// <summary>
    /// Opening raises the input bar to 220 with an offset of 180, hiding the face page and pager
    /// directly instead of through SetFacePage.
    /// </summary>
    private void SetExtPage(bool state)
    {
        Vector2 localPosition = Vector2.zero;
        if (state)
        {
            localPosition.y = 220;
            offsetHeight = 180;
            facePageObj.SetActive(false);
            pageDragObj.SetActive(false);
            chatExt.Show();
        }
        else
        {
            localPosition.y = 40;
            offsetHeight = 0;
            chatExt.Close();
        }
        chatInput.localPosition = localPosition;
        SetMsgBg();
    }

    /// <summary>
    /// Closing the strip also clears hassign on the chat database.
    /// </summary>
    private void SetRollCallPage(bool state, bool isChange)
    {
        if (state)
        {
            rollCallHeight = 115;
            chatRollCall.Show();
        }
        else
        {
            rollCallHeight = 0;
            chatRollCall.Close();
            DatabaseManager.ChatDatabase.hassign = false;
        }
    }

    private void SetChatBg()
    {
        Vector2 localPosition = chatBgTf.localPosition;
        localPosition.y = -600 - rollCallHeight - channelHeight;
        chatBgTf.localPosition = localPosition;
    }

    /// <summary>
    /// Moves the message background down by the strip and bar heights. For example, with roll-call
    /// 115 and channel 56, y = -130 - 115 - 56 = -301.
    /// </summary>
    private void SetMsgBg()
    {
        Vector2 localPosition = msgBgTf.localPosition;
        localPosition.y = -130 - rollCallHeight - channelHeight;
        msgBgTf.localPosition = localPosition;
    }

    private void SetScroll()
    {
        Vector2 localPosition = Vector2.zero;
        localPosition.y = rollCallHeight == 0 ? -143 : -255;
        localPosition.y -= channelHeight == 0 ? 0 : 56;
        scrollTf.localPosition = localPosition;
        scrollCtl.Refresh();
    }

    /// <summary>
    /// The selected tab gets the bright colour and sprite, and unselected tabs get the dark ones.
    /// The alliance tab shows the grey sprite when the player has no allianceId. The tab bar is
    /// hidden in private chat, and channelHeight is 56 in either case.
    /// </summary>
    private void SetChannel()
    {
        selectType = chatDatabase.nowType;
        if (selectType == ChatType.World)
        {
            worldLab.color = new Color(255 / 255f, 253 / 255f, 198 / 255f, 1f);
            worldLight.spriteName = "tabup2bright";
        }
        else
        {
            worldLab.color = new Color(210 / 255f, 165 / 255f, 78 / 255f, 1f);
            worldLight.spriteName = "tabup2dark";
        }

        if (selectType == ChatType.Alliance)
        {
            allianceLab.color = new Color(255 / 255f, 253 / 255f, 198 / 255f, 1f);
            allianceLight.spriteName = "tabup2bright";
        }
        else
        {
            allianceLab.color = string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)
                ? new Color(210 / 255f, 165 / 255f, 78 / 255f, 1f)
                : new Color(255 / 255f, 253 / 255f, 198 / 255f, 1f);
            if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
            {
                allianceLight.spriteName = "tabup2dark";
            }
            else
            {
                allianceLight.spriteName = "tabup2darkgrey";
            }
        }

        if (selectType == ChatType.Private)
        {
            channelHeight = 56;
            channelObj.SetActive(false);
        }
        else
        {
            channelHeight = 56;
            channelObj.SetActive(true);
        }
    }
}

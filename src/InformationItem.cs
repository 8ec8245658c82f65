/*
 * Fills one recycled row of a scrolling message list from one of three data kinds the scroll
 * controller passes in: an InformationData chat or info entry, a SystemItemConfig mail, or an
 * AllianceInvite. Awake caches the child widgets once and Init wires the ItemDrag component. After
 * that, SetData runs for each row it shows and Clear runs before the row is reused, nulling the
 * data fields and pooling any head child. Click handlers choose their action from whichever data
 * field is non-null, checking the chat entry first, then the mail, then the invite. Selection is
 * mirrored into lists on DatabaseManager.InformationDatabase, and drag or select mode is shown by
 * shifting the Item child sideways.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class InformationItem : ScrollItem
{
    private GameObject mGameObject; //ui实例

    private GameObject iconBgObj;
    private Transform iconBgTf;
    private UISprite iconBgSp;

    private GameObject iconObj;
    private Transform iconTf;
    private UISprite iconSp;

    private UILabel titleLab;

    private GameObject timeObj;
    private UILabel timeLab;

    private UILabel msgLab;

    private GameObject numObj;
    private UILabel numLab;

    private GameObject tipObj;
    private UILabel tipLab;

    private UISprite btnSp;
    private UILabel btnLab;

    private GameObject giftObj;
    private GameObject newObj;

    private ItemDrag itemDrag;

    private GameObject Img_SelectIcon;
    private UISpriteAnimation iconAni;

    //数据
    private InformationData mData;
    /// <summary>
    /// Mail payload taken from systemItemConfig.data, kept so that clicks, deletion and Clear can
    /// read the mail's id, type, read flag and reward state.
    /// </summary>
    private SystemInfoData systemData;
    private SystemItemConfig systemItemConfig;

    /// <summary>
    /// Set only when the row shows an alliance invite; the Join, delete and select handlers all act
    /// on its aid.
    /// </summary>
    private AllianceInvite inviteData;
    /// <summary>
    /// Sideways shift of the Item child in select mode, set in Awake to the Select sprite's width
    /// plus 5, so a 40-pixel sprite gives 45.
    /// </summary>
    private float selectPixelX;
    /// <summary>
    /// The sliding part of the row. Select and Button are looked up on the root instead, so they
    /// stay in place when this child is offset.
    /// </summary>
    private Transform transItem;
    private GameObject btnJoin;

    /// <summary>
    /// 初始化ui资源
    /// </summary>
    private void Awake()
    {
        mGameObject = gameObject;

        transItem = transform.Find("Item");
        // Join sits under Item, so it moves with the content when the row enters select mode.
        btnJoin = transItem.Find("btn_Join").gameObject;

        itemDrag = mGameObject.GetComponent<ItemDrag>();

        iconBgTf = transItem.Find("IconBg");
        iconBgObj = iconBgTf.gameObject;
        iconBgSp = iconBgTf.GetComponent<UISprite>();

        iconTf = transItem.Find("Icon");
        iconObj = iconTf.gameObject;
        iconSp = iconTf.GetComponent<UISprite>();

        GameObject selectbtn = transform.Find("Select").gameObject;
        Img_SelectIcon = transform.Find("Select/Img_SelectIcon").gameObject;
        // Read once here. Resizing the Select sprite later does not change the offset used by
        // SetData.
        selectPixelX = selectbtn.GetComponent<UISprite>().width + 5;
        // Tapping Select toggles this row's selection through OnClickSelected.
        UIEventListener.Get(selectbtn).onClick = OnClickSelected;
        newObj = transItem.Find("New").gameObject;
        titleLab = transItem.Find("Title").GetComponent<UILabel>();
        timeObj = transItem.Find("Time").gameObject;
        timeLab = timeObj.GetComponent<UILabel>();

        msgLab = transItem.Find("Msg").GetComponent<UILabel>();

        numObj = transItem.Find("Num").gameObject;
        numLab = transItem.Find("Num/Label").GetComponent<UILabel>();

        tipObj = transItem.Find("NewTip").gameObject;
        tipLab = transItem.Find("NewTip/Lbl_Tip").GetComponent<UILabel>();

        giftObj = transItem.Find("Gift").gameObject;

        btnSp = transform.Find("Button").GetComponent<UISprite>();
        btnLab = transform.Find("Button/Label").GetComponent<UILabel>();
        // The single Button deletes, locks a chat channel or refuses an invite, depending on which
        // data kind the row holds; see OnBtnClick.
        UIEventListener.Get(btnSp.gameObject).onClick = OnBtnClick;
        UIEventListener.Get(btnJoin).onClick = OnBtnJoin;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="scrollCtl"></param>
    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);
        // Dictionary.Add throws on a duplicate key, and every row of this list runs Init, so the
        // entry is added only the first time.
        if (!ItemDrag.dictCommonTween.ContainsKey(DragItemType.Information))
            ItemDrag.dictCommonTween.Add(DragItemType.Information, null);
        // OnItemClick becomes the tap callback, so a tap on the row opens the view that matches
        // its data.
        itemDrag.Init(DragItemType.Information, 106f, scrollCtl, mGameObject, OnItemClick);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public override void SetData(ScrollData data)
    {
        // Rows are recycled, so Join is hidden here and only the invite branch shows it again.
        btnJoin.SetActive(false);
        // Resets the atlas because the invite branch switches iconSp to the alliance atlas, which
        // a reused row would otherwise keep.
        iconSp.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        // Restores the red Delete look on every fill so that each row starts from the same button
        // style.
        SetBtnState();

        //title消息（发给谁的）
        //msg内容
        //时间
        //num
        mData = data.data as InformationData;

        // The as casts choose the branch. A non-InformationData payload falls through to the mail
        // test, then the invite test. If none matches, only the resets above and the final
        // SetActive take effect.
        if (mData != null)
        {
            titleLab.text = mData.title;
            SetIcon();
            SetMsgTime();
            SetNum();
            SetDrag();
            newObj.SetActive(false);
            giftObj.SetActive(mData.isGift);

            // Selection key built from the chat sides, for example recvuid 12 and senduid 34 give
            // "12,34". OnClickSelected builds the same string, so the two must stay in step.
            string key = mData.chatSide.recvuid + "," + mData.chatSide.senduid;
            // Copies the entry's own isSelected flag into the shared list, so a selection made
            // earlier survives the row being recycled and refilled.
            if (mData.isSelected)
            {
                Img_SelectIcon.SetActive(true);
                if (!DatabaseManager.InformationDatabase.infoSelecteIdList.Contains(key))
                    DatabaseManager.InformationDatabase.infoSelecteIdList.Add(key);
            }
            else
            {
                Img_SelectIcon.SetActive(false);
                if (DatabaseManager.InformationDatabase.infoSelecteIdList.Contains(key))
                    DatabaseManager.InformationDatabase.infoSelecteIdList.Remove(key);
            }
            //侦察和医院信息不能删除
            if (mData.type == InformationType.InvestigationInfo || mData.type == InformationType.HospitalInfo)
                btnSp.gameObject.SetActive(false);
            else
                btnSp.gameObject.SetActive(true);

            // Drag mode puts the content at x 0 with no collider offset. Select mode resets the
            // drag, moves the content right by selectPixelX to uncover Select, and stops dragging.
            // For these types this overwrites the isDrag value SetDrag chose. Investigation and
            // hospital rows skip both branches and keep SetDrag's result.
            if (mData.isCanDrag && (mData.type != InformationType.InvestigationInfo && mData.type != InformationType.HospitalInfo))
            {
                itemDrag.isDrag = true;
                transItem.localPosition = Vector3.zero;
                itemDrag.SetCollider(0);
            }
            else if (!mData.isCanDrag && (mData.type != InformationType.InvestigationInfo && mData.type != InformationType.HospitalInfo))
            {
                // ResetPosition runs before the content is moved, so the fixed offset is applied
                // to a settled row rather than to one already partly dragged.
                itemDrag.ResetPosition();
                transItem.localPosition = new Vector3(selectPixelX, 0, 0);
                itemDrag.SetCollider(selectPixelX);
                itemDrag.isDrag = false;
            }
        }
        else
        {
            // Mail rows always show the delete button and the announcement icon, whatever the
            // earlier row used.
            systemItemConfig = data.data as SystemItemConfig;
            if (systemItemConfig != null)
            {
                btnSp.gameObject.SetActive(true);
                systemData = systemItemConfig.data;
                iconSp.spriteName = "ico_chat_gonggao";
                //系统信息,存在type对于消息的处理
                titleLab.text = LanguageManager.Instance.GetLanguage(systemData.title);
                DatabaseManager.ChatDatabase.SetOrnitMsg(titleLab.text, titleLab, 10, 326);
                // Type 6 mails carry their text in content and show it as is. Other types look
                // desc up as a language key.
                if (systemData.type == 6)
                {
                    //邮件特殊处理 配置表没有存储
                    msgLab.text = systemData.content;
                }
                else
                {
                    msgLab.text = LanguageManager.Instance.GetLanguage(systemData.desc);
                }
                //去掉文本中的回车键和\t 和 \r
                msgLab.text = msgLab.text.Replace("\n", "  ").Replace("\t", " ").Replace("\r", " ");
                DatabaseManager.ChatDatabase.SetOrnitMsg(msgLab.text, msgLab, 10, 395);

                // Elapsed value is current server time minus the mail time, for example 1000 - 400
                // passes 600 to the formatter.
                timeLab.text = TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - systemData.time);
                numObj.SetActive(false);
                tipObj.SetActive(false);
                newObj.SetActive(!systemData.isRead);
                // The gift marker needs both an attached reward and that reward not yet received.
                giftObj.SetActive(!systemData.isRecv && systemData.reward != null);
                iconSp.enabled = true;

                // Same mirroring as for chat entries, but keyed by the mail's byte-array id in
                // selectedIdList.
                if (systemItemConfig.isSelected)
                {
                    Img_SelectIcon.SetActive(true);
                    if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(systemData.id))
                        DatabaseManager.InformationDatabase.selectedIdList.Add(systemData.id);
                }
                else
                {
                    Img_SelectIcon.SetActive(false);
                    if (DatabaseManager.InformationDatabase.selectedIdList.Contains(systemData.id))
                        DatabaseManager.InformationDatabase.selectedIdList.Remove(systemData.id);
                }

                if (systemItemConfig.isCanDrag)
                {
                    itemDrag.isDrag = true;
                    transItem.localPosition = Vector3.zero;
                    itemDrag.SetCollider(0);
                }
                else
                {
                    itemDrag.ResetPosition();
                    transItem.localPosition = new Vector3(selectPixelX, 0, 0);
                    itemDrag.SetCollider(selectPixelX);
                    itemDrag.isDrag = false;
                }

                // For type 5 mails, while a guide is running, this item is registered as guide
                // step 404.
                if (systemData.type == 5 && GuideManager.instance.IsOtherGuide)//联盟帮助
                {
                    // Clear and OnItemClick remove step 404 under the same type and guide test, so
                    // the step never outlives the row.
                    GuideManager.instance.Add(404, mGameObject);
                }
            }
            else
            {
                // Invites hide gift, count and tip and show Join next to the delete button, which
                // refuses the invite here.
                inviteData = data.data as AllianceInvite;
                if (inviteData != null)
                {
                    btnSp.gameObject.SetActive(true);
                    giftObj.SetActive(false);
                    numObj.SetActive(false);
                    tipObj.SetActive(false);

                    btnJoin.SetActive(true);

                    // Alliance and leader names arrive as byte arrays and are converted before
                    // display.
                    titleLab.text = GameUtils.BytesToString(inviteData.aname);
                    msgLab.text = string.Format(LanguageManager.Instance.GetLanguage("InformationAllianceInviteMsg"), GameUtils.BytesToString(inviteData.leadername));
                    //邀请图标
                    iconSp.atlas = ResourceManager.instance.GetAtlas("NAlliance", "NAlliance");
                    // The icon number is used directly as the sprite name in the alliance atlas,
                    // for example icon 12 selects sprite "12".
                    iconSp.spriteName = inviteData.icon.ToString();

                    timeLab.text = TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - inviteData.xt);

                    // Invite selection reads one isSelected flag on InformationDatabase instead of
                    // a flag per invite, so every invite row shows the same state.
                    if (DatabaseManager.InformationDatabase.isSelected)
                    {
                        Img_SelectIcon.SetActive(true);
                        if (!DatabaseManager.InformationDatabase.allianceInviteList.Contains(inviteData.aid))
                            DatabaseManager.InformationDatabase.allianceInviteList.Add(inviteData.aid);
                    }
                    else
                    {
                        Img_SelectIcon.SetActive(false);
                        if (DatabaseManager.InformationDatabase.allianceInviteList.Contains(inviteData.aid))
                            DatabaseManager.InformationDatabase.allianceInviteList.Remove(inviteData.aid);
                    }

                    if (DatabaseManager.InformationDatabase.isCanDrag)
                    {
                        itemDrag.isDrag = true;
                        transItem.localPosition = Vector3.zero;
                        itemDrag.SetCollider(0);
                    }
                    else
                    {
                        itemDrag.ResetPosition();
                        transItem.localPosition = new Vector3(selectPixelX, 0, 0);
                        itemDrag.SetCollider(selectPixelX);
                        itemDrag.isDrag = false;
                    }
                }
            }
        }
        // Rows are shown only after filling, matching Clear, which hides them.
        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        //清空之后,刷新信息引导监听会重新生成,重新新一次添加引导
        if (mData != null)
        {
            // Removes guide step 403 when a system info row leaves, so the refreshed list can
            // register it again, as the comment above explains.
            if (mData.type == InformationType.SystemInfo)
            {
                GuideManager.instance.Remove(403);
            }
        }
        if (systemData != null)
        {
            // Only removes 404 while the guide test still holds, mirroring the condition SetData
            // used to add it.
            if (systemData.type == 5 && GuideManager.instance.IsOtherGuide)
            {
                GuideManager.instance.Remove(404);
            }
        }

        //回收头像
        Transform headTf = iconTf.Find("CommonHeadItem");
        // A head widget left under the icon, such as one placed for a private chat row, is handed
        // back to the pool so the next fill starts empty.
        if (headTf != null)
            PoolManager.Instance.AddToPool("CommonHeadItem", headTf.gameObject);
        // Stops any icon animation and drops the reference, so the next SetIcon starts without
        // one.
        if (iconAni != null)
        {
            iconAni.enabled = false;
            iconAni = null;
        }

        // Nulling all four data fields makes the click handlers do nothing until the next SetData.
        mData = null;
        systemData = null;
        systemItemConfig = null;
        inviteData = null;
        mGameObject.SetActive(false);
    }

    /// <summary>
    /// 设置显示的头像
    /// </summary>
    private void SetIcon()
    {
        //联盟,角色没有联盟...此时还能打开联盟界面
        if (mData.type == InformationType.AllianceInfo)
        {
            iconSp.enabled = true;
            Player player = DatabaseManager.PlayerDatabase.Player;

            // With no alliance id the row shows a fixed invitation icon at 90 by 90 and hides the
            // flag background.
            if (string.IsNullOrEmpty(player.allianceId))
            {
                //角色没有联盟..走默认位置添加头像框  说明没有联盟..只是邀请..
                if (iconAni != null)
                {
                    iconAni.enabled = false;
                    iconAni = null;
                }
                iconBgObj.SetActive(false);
                iconObj.SetActive(true);
                iconSp.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                iconSp.spriteName = "ico_chat_lianmengyaoqinghan";

                UIWidget wg = iconSp.GetComponent<UIWidget>();
                wg.width = 90;
                wg.height = 90;
                iconBgTf.localScale = Vector2.one;
            }
            else
            {
                //联盟头像
                int index = DatabaseManager.AllianceDatabase.getFlagIdx(player.allianceFlag);
                AllianceFlagConfig allFlagConfig;
                // If the flag index has no config, nothing changes here, so the icon objects keep
                // whatever state the previous fill left.
                if (DatabaseManager.AllianceDatabase.AllianceFlagConfig.TryGetValue(index, out allFlagConfig))
                {
                    iconBgObj.SetActive(true);
                    iconBgSp.spriteName = allFlagConfig.icon.ToString();

                    iconObj.SetActive(false);
                }
            }

        }
        else if (mData.type == InformationType.PrivateInfo)
        {
            iconBgObj.SetActive(false);
            iconObj.SetActive(true);
            iconSp.enabled = false;
            // int.Parse throws on a non-numeric icon, and the cast needs mData.data to hold a
            // boxed long. The plain sprite is disabled because the head is drawn by the helper.
            GameUtils.SetHead(int.Parse(mData.icon), (long)mData.data, iconSp.gameObject, 86);
        }
        else
        {
            //头像
            iconBgObj.SetActive(false);
            iconObj.SetActive(true);
            iconSp.enabled = true;
            iconSp.spriteName = mData.icon;
        }
    }

    /// <summary>
    /// 设置消息和时间
    /// </summary>
    private void SetMsgTime()
    {
        //最后一条消息
        //时间
        bool showTime = false;
        // An empty message clears the label and hides the time, whatever time value the entry
        // holds.
        if (!string.IsNullOrEmpty(mData.msg))
        {
            // A negative time hides the time label while the message still shows. Zero or more
            // shows elapsed time as in the mail branch.
            if (mData.time >= 0)
            {
                timeLab.text = TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - mData.time);
                showTime = true;
            }
            string tempmsg = "SendPrivateMsg";
            // Any message that contains the text SendPrivateMsg is replaced as a whole by that
            // key's localized text.
            if (mData.msg.Contains(tempmsg))
                DatabaseManager.ChatDatabase.SetOrnitMsg(LanguageManager.Instance.GetLanguage(tempmsg), msgLab, 10, 400);
            else
                DatabaseManager.ChatDatabase.SetOrnitMsg(mData.msg, msgLab, 10, 400);
        }
        else
        {
            msgLab.text = string.Empty;
        }
        // Time visibility is set only here, after both branches, so a reused row never keeps an
        // old timestamp visible.
        timeObj.SetActive(showTime);
    }
    /// <summary>
    /// 设置数量
    /// </summary>
    private void SetNum()
    {
        // Investigation rows ignore mData.num and show the database's unread spy count in the red
        // tip, hiding it at 0.
        if (mData.type == InformationType.InvestigationInfo)
        {

            int tempNum = DatabaseManager.InformationDatabase.UnReadSpyInfoNum;
            tipLab.text = tempNum.ToString();
            tipObj.SetActive(tempNum > 0);
            numObj.SetActive(false);
        }
        else if (mData.type == InformationType.HospitalInfo)
        {
            // Hospital rows use the tip badge too, while other types use the plain number badge.
            // For example num 3 shows "3", and 0 hides it.
            tipLab.text = mData.num.ToString();
            tipObj.SetActive(mData.num > 0);
            numObj.SetActive(false);
        }
        else
        {
            tipObj.SetActive(false);
            numLab.text = mData.num.ToString();
            numObj.SetActive(mData.num > 0);
        }
    }
    //设置btn样式
    private void SetBtnState()
    {
        // The colour, text and sprite together make up the delete style that SetData resets before
        // each fill.
        btnLab.color = ColorWordData.InformationRed;
        btnLab.text = LanguageManager.Instance.GetLanguage("DELETE");
        btnSp.spriteName = "btn_red";
    }
    /// <summary>
    /// 设置能否拖拽
    /// </summary>
    private void SetDrag()
    {
        // Rows are draggable by default. System, alliance and world rows are not.
        bool flag = true;
        //以下情况不能拖拽
        if (mData.type == InformationType.SystemInfo || mData.type == InformationType.AllianceInfo || mData.type == InformationType.World)
        {
            //1,系统信息
            //2,没有联盟
            //3,世界聊天
            flag = false;
        }
        else if (mData.type == InformationType.AllianceInfo && string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            flag = false;
        }
        else if(mData.type == InformationType.InvestigationInfo || mData.type == InformationType.HospitalInfo)
        {
            flag = false;
            // Investigation and hospital rows also zero the drag offset, and SetData's later
            // branches leave them untouched.
            itemDrag.SetDragOffset(0);
        }
        itemDrag.isDrag = flag;
    }

    /// <summary>
    /// 查看信息
    /// </summary>
    private void OnItemClick()
    {
        if (mData != null)
        {
            // Each info type opens its own view. World, alliance and private chat set
            // ChatDatabase.nowType first so ChatView opens on that channel.
            if (mData.type == InformationType.World)
            {
                //显示世界聊天
                DatabaseManager.ChatDatabase.nowType = ChatType.World;
                UIManager.Instance.ShowView("ChatView");
            }
            else if (mData.type == InformationType.AllianceInfo)
            {
                //显示联盟聊天
                if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
                {
                    // Without an alliance, pending invites open the invite list. With none, the
                    // general alliance view opens instead.
                    if (DatabaseManager.AllianceDatabase.GetInviteList().Count > 0)
                    {
                        UIManager.Instance.ShowView("InfoAlliInviteView");
                        return;
                    }
                    UIManager.Instance.GotoAllianceView();
                }
                else
                {
                    DatabaseManager.ChatDatabase.nowType = ChatType.Alliance;
                    UIManager.Instance.ShowView("ChatView");
                }
            }
            else if (mData.type == InformationType.InvestigationInfo)
            {
                //查看侦查
                UIManager.Instance.ShowView("InvestigationView");
            }
            else if (mData.type == InformationType.SystemInfo)
            {
                //查看系统
                UIManager.Instance.ShowView("SystemInfoView");
                // Opening system info ends guide step 403, which Clear also removes.
                GuideManager.instance.Remove(403);
            }
            else if (mData.type == InformationType.AllianceMailInfo)
            {
                UIManager.Instance.ShowView("AllianceMailInfoView");
            }
            else if (mData.type == InformationType.PrivateInfo)
            {
                DatabaseManager.ChatDatabase.nowType = ChatType.Private;
                UIManager.Instance.ShowView("ChatView", mData.data, mData.title);
            }
            else if (mData.type == InformationType.HospitalInfo)
            {
                UIManager.Instance.ShowView("HospitalInfoView");
            }
        }
        else if (systemData != null)//mail
        {
            // Mail taps are handled only when no chat entry is set, because the mData test comes
            // first.
            if (systemData.type == 5 && GuideManager.instance.IsOtherGuide)
            {
                GuideManager.instance.Remove(404);
            }
            // An unread mail is marked read locally and on the server before its view opens, so
            // the row's new marker can clear on the next fill.
            if (!systemData.isRead)
            {
                DatabaseManager.InformationDatabase.ReadSystemInfo(GameUtils.BytesToString(systemData.id));
                Client.Instance.ClientSender.UserReadMailReq(GameUtils.BytesToString(systemData.id));
            }
            // Type 6 mails open in the alliance mail view and return early. Every other type opens
            // the detail view.
            if (systemData.type == 6)
            {
                UIManager.Instance.ShowView("AllianceMailInfoView", systemData);
                return;
            }
            UIManager.Instance.ShowView("SystemInfoDetailsView", systemData);
        }
    }

    /// <summary>
    /// 信息删除或设置全局聊天按钮点击回调
    /// </summary>
    private void OnBtnClick(GameObject obj)
    {
        if (mData != null)
        {
            if (mData.type == InformationType.World)
            {
                // For world and alliance rows the button sends a lock request for that channel,
                // and only when it is not already the locked type, then resets the drag.
                if (DatabaseManager.ChatDatabase.LockType != ChatType.World)
                {
                    //请求设置世界聊天0
                    Client.Instance.ClientSender.SetMsgLock(ChatType.World);
                    itemDrag.Reset();
                }
            }
            else if (mData.type == InformationType.AllianceInfo)
            {
                if (DatabaseManager.ChatDatabase.LockType != ChatType.Alliance)
                {
                    //请求设置联盟聊天1
                    Client.Instance.ClientSender.SetMsgLock(ChatType.Alliance);
                    itemDrag.Reset();
                }
            }
            else if (mData.type == InformationType.PrivateInfo)
            {
                //请求删除聊天消息
                Player player = DatabaseManager.PlayerDatabase.Player;
                long uid = player.uid;
                // Picks the other party. With player uid 7, sendUid 7 and accUid 9 this gives 9.
                // With sendUid 5 it gives 5.
                long toUid = mData.sendUid == player.uid ? mData.accUid : mData.sendUid;
                // The server request, the local chat removal and message 2300 run in that order
                // within the same click.
                Client.Instance.ClientSender.DeleteMessageReq(uid, toUid);
                //聊天数据库删除
                DatabaseManager.ChatDatabase.RemoveChat(ChatType.Private, (long)mData.data);
                //信息界面个人聊天条目减少
                Message.instance.Send(2300, ChatType.Private);
            }
        }
        else if (systemData != null)//mail
        {
            // A mail with a reward not yet received cannot be deleted. The alert shows and the
            // method returns before any dialog.
            if (systemData.reward != null && !systemData.isRecv)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg"), 260);
                return;
            }
            // Deletion only happens if the dialog's confirm button calls DeleteCallBack.
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg2"), LanguageManager.Instance.GetLanguage("OK"), DeleteCallBack);
        }
        else if (inviteData != null)
        {
            Client.Instance.ClientSender.SendRefuseInvite(inviteData.aid);
        }
    }

    //加入
    private void OnBtnJoin(GameObject go)
    {
        if (inviteData != null)
        {
            // Join sends the accept request for this invite's alliance id.
            Client.Instance.ClientSender.SendAcceptInvite(inviteData.aid);
        }
    }

    /// <summary>
    /// 删除的回调
    /// </summary>
    private void DeleteCallBack()
    {
        if (systemData != null)
        {
            // The delete request takes a list of ids, so a single mail is sent as a one-item list.
            List<byte[]> ids = new List<byte[]>();
            ids.Add(systemData.id);
            Client.Instance.ClientSender.UserDelMailReq(ids);
        }
    }

    private void OnClickSelected(GameObject go)
    {
        if (mData != null)
        {
            // Same key format as in SetData, so the list entries added or removed here match the
            // ones SetData adds or removes.
            string key = mData.chatSide.recvuid + "," + mData.chatSide.senduid;
            if (mData.isSelected)
            {
                mData.isSelected = false;
                Img_SelectIcon.SetActive(false);
                if (DatabaseManager.InformationDatabase.infoSelecteIdList.Contains(key))
                    DatabaseManager.InformationDatabase.infoSelecteIdList.Remove(key);
            }
            else
            {
                mData.isSelected = true;
                Img_SelectIcon.SetActive(true);
                if (!DatabaseManager.InformationDatabase.infoSelecteIdList.Contains(key))
                    DatabaseManager.InformationDatabase.infoSelecteIdList.Add(key);
            }
        }
        else if (systemItemConfig != null)
        {
            if (systemItemConfig.isSelected)
            {
                systemItemConfig.isSelected = false;
                Img_SelectIcon.SetActive(false);
                if (DatabaseManager.InformationDatabase.selectedIdList.Contains(systemData.id))
                    DatabaseManager.InformationDatabase.selectedIdList.Remove(systemData.id);
            }
            else
            {
                systemItemConfig.isSelected = true;
                Img_SelectIcon.SetActive(true);
                if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(systemData.id))
                    DatabaseManager.InformationDatabase.selectedIdList.Add(systemData.id);
            }
        }
        else if (inviteData != null)
        {
            // Toggling any invite row flips the shared flag and adds or removes only that row's
            // aid in allianceInviteList.
            if (DatabaseManager.InformationDatabase.isSelected)
            {
                DatabaseManager.InformationDatabase.isSelected = false;
                Img_SelectIcon.SetActive(false);
                if (DatabaseManager.InformationDatabase.allianceInviteList.Contains(inviteData.aid))
                    DatabaseManager.InformationDatabase.allianceInviteList.Remove(inviteData.aid);
            }
            else
            {
                DatabaseManager.InformationDatabase.isSelected = true;
                Img_SelectIcon.SetActive(true);
                if (!DatabaseManager.InformationDatabase.allianceInviteList.Contains(inviteData.aid))
                    DatabaseManager.InformationDatabase.allianceInviteList.Add(inviteData.aid);
            }
        }
    }
}

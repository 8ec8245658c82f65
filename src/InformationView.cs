/*
 * Shows one scrolling list that merges system mails, alliance invites and private chat
 * conversations, and adds a selection mode for claiming mail rewards or deleting entries in bulk.
 * Start wires widgets and buttons, Enable subscribes to server messages and sends the data
 * requests, and every matching reply rebuilds the list through SetPersonalInfo. Selection state is
 * shared with InformationDatabase: SelectAllItem fills its id lists, and OnClickGet and
 * OnClickDelete read them, send them and then clear them. Dormancy undoes Enable's subscriptions
 * and empties the local pools. InvestigationItem is a separate scroll row for spy reports that
 * mirrors its selection into WarInfoDatabase.investigationList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dragon;
/// <summary>
/// Registered as a full-screen view on the default layer; implementing IMessage is what lets
/// RecvMsg receive the message IDs that Enable subscribes to.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class InformationView : View, IMessage
{
    /// <summary>
    /// Combined display list, rebuilt on every SetPersonalInfo in a fixed order: system mails
    /// first, then alliance invites, then private conversations.
    /// </summary>
    private List<ScrollData> scrollDatas = new List<ScrollData>();
    /// <summary>
    /// Pool of private-chat entries reused by index, so each InformationData object survives
    /// rebuilds; it only grows here and is emptied only by Dormancy.
    /// </summary>
    private List<ScrollData> privateDatas = new List<ScrollData>();
    /// <summary>
    /// Pool of system-mail entries reused by index; SetSystemInfo trims it to the current mail
    /// count.
    /// </summary>
    private List<ScrollData> systemDatas = new List<ScrollData>();
	private ScrollData systemData;

	/// <summary>
	/// -1 means no timer is registered; Enable and SetSystemInfo add one only in that state, and
	/// Dormancy sets it back to -1.
	/// </summary>
	private int timeId = -1;
	private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    /// <summary>
    /// Bottom action bar holding All, Get and Delete; it is visible only while selection mode is
    /// on.
    /// </summary>
    private GameObject Panel;
	/// <summary>
	/// Scroll panel height used by Adaptive; selection mode lowers it by 20 from
	/// orignalPanelHeight, and closing the mode restores it.
	/// </summary>
	private float panelHeight;
    private float orignalPanelHeight;
    /// <summary>
    /// Toggled by SelectAllItem on every call. OnClickMore sets it to false before opening
    /// selection mode, so the toggle that follows selects every entry.
    /// </summary>
    private bool isAllSelect;
    
    /// <summary>
    /// Red-dot indicators for the four bottom tabs, in this order: war, friend, military, info.
    /// Enable turns them on and Dormancy turns them off.
    /// </summary>
    private TrackPoint[] trackPoints = new TrackPoint[4];

	public InformationView()
    {
    }

	/// <summary>
	/// Caches the scroll panel, scroll controller, action panel and track points. Enable, Adaptive
	/// and the click handlers all depend on these fields.
	/// </summary>
	protected override void Start ()
    {
        UILabel label = GetChild("Top/Title/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("INFO");

		// The prefab is registered under "InformationItem", the key that every ScrollData built in
		// this view passes, so the two strings must stay the same.
		UnityEngine.Object prefab = ResourceManager.instance.GetABResource("View", "InformationItem");
		GameObject scroll = GetChild("Top/InfoScroll");
		scrollPanel = scroll.GetComponent<UIPanel>();
		scrollCtl = scroll.GetComponent<ScrollController>();
		scrollCtl.AddPrefab("InformationItem", prefab);

        label = GetChild("Bottom/Grid/Btn_Info/Lbl_Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("INFO");

        label = GetChild("Bottom/Grid/Btn_Friend/Lbl_Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("FriendInfo");

        label = GetChild("Bottom/Grid/Btn_WarInfo/Lbl_Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("WAR_INFO");

        label = GetChild("Bottom/Grid/Btn_MilitaryInfo/Lbl_Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MILITARY");

		Panel =  GetChild("Bottom/Panel");
		GameObject btn = GetChild("Top/Btn_Back");
        UIEventListener.Get(btn).onClick = OnClickBack;

		btn = GetChild("Bottom/Grid/Btn_WarInfo");
		UIEventListener.Get(btn).onClick = OnclickWarInfo;

		btn = GetChild("Bottom/Grid/Btn_Friend");
		UIEventListener.Get(btn).onClick = OnclickFriend;

		btn = GetChild("Bottom/Grid/Btn_MilitaryInfo");
		UIEventListener.Get(btn).onClick = OnclickMilitaryInfo;

        GameObject go = GetChild("Bottom/Grid/Btn_WarInfo/Spr_TrackPoint");
        trackPoints[0] = new TrackPoint(ePointType.WarInfo, go);

        go = GetChild("Bottom/Grid/Btn_Friend/Spr_TrackPoint");
        trackPoints[1] = new TrackPoint(ePointType.FriendInfo, go);

        go = GetChild("Bottom/Grid/Btn_MilitaryInfo/Spr_TrackPoint");
        trackPoints[2] = new TrackPoint(ePointType.Military, go);

        go = GetChild("Bottom/Grid/Btn_Info/Spr_TrackPoint");
        trackPoints[3] = new TrackPoint(ePointType.Info, go);

        // Records the panel's design height before Adaptive adds the extra device height, so later
        // resizes start from the unadjusted value.
        panelHeight = scrollPanel.height;
        orignalPanelHeight = panelHeight;
        // Dragging down sends a mail-list request with flag true. ReqsSystemInfo sends false
        // instead, and RecvMsg scrolls to the bottom only when a UserMailList message carries
        // true.
        scrollCtl.DragDownRequestCallBack = DragDownRequestCallBack;

        UIEventListener.Get(GetChild("Top/Btn_More")).onClick = OnClickMore;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_All")).onClick = OnClickAll;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_Get")).onClick = OnClickGet;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_Delete")).onClick = OnClickDelete;
    }

	private void DragDownRequestCallBack()
	{
		Client.Instance.ClientSender.UserMailListReq(true);
	}

	/// <summary>
	/// Each activation subscribes to six message IDs, closes the action panel so the view opens
	/// outside selection mode, and requests fresh data.
	/// </summary>
	protected override void Enable(params object[] data)
	{
		scrollCtl.SetParent (scrollCtl.gameObject);
        Message.instance.Add((int)MessageID.AllianceInfoSync, this);
        Message.instance.Add((int)MessageID.TrackPointInvite, this);
        Message.instance.Add((int)MessageID.ClearInvite, this);
		Message.instance.Add((int)MessageID.UserMailList, this);
	    Message.instance.Add((int)MessageID.TrackPointSysInfo, this);
        Message.instance.Add((int)MessageID.TrackPointUpdate, this);

        Panel.SetActive(false);
        // The guard stops a timer from being registered twice when the view is enabled again. The
        // timer ticks every second for int.MaxValue repeats.
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(
                new TimerManager.TimerCallBack(TimerCallBack), 1f, int.MaxValue, true);
        }

        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoints, true);

        // The replies to these requests arrive later as messages, and those messages trigger the
        // actual list rebuild.
        RequestInfo();
	}


    private void RequestInfo()
    {
        // Sends the server request only when the alliance-invite track point is above zero;
        // otherwise ShowInvite reads the invites already held in AllianceDatabase.
        SendRequestInvite();
        SendRequestFriend();
        ReqsSystemInfo();
    }

	/// <summary>
	/// Mirrors Enable: it removes the timer and the six subscriptions, so a hidden view gets no
	/// rebuild messages. It then empties the pools so the next Enable starts from new entries.
	/// </summary>
	protected override void Dormancy()
    {
		TimerManager.instance.Remove (timeId);
		timeId = -1;

        Message.instance.Remove((int)MessageID.AllianceInfoSync, this);
        Message.instance.Remove((int)MessageID.TrackPointInvite, this);
        Message.instance.Remove((int)MessageID.UserMailList, this);
        Message.instance.Remove((int)MessageID.ClearInvite, this);
        Message.instance.Remove((int)MessageID.TrackPointSysInfo, this);
        Message.instance.Remove((int)MessageID.TrackPointUpdate, this);

        privateDatas.Clear();
        systemDatas.Clear();
        scrollDatas.Clear();
        scrollCtl.Clear(true);

        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoints, false);
    }

    public override void Destroy()
    {
        // The scroll controller is released before the base view is destroyed.
        scrollCtl.Dispose();
        base.Destroy();
    }

	/// <summary>
	/// Stretches the scroll panel by the amount the device is taller than the design height and
	/// moves its centre down by half of the new height. Example: device 1334, design 1136 and
	/// panelHeight 900 give space 198, a height of 1098 and a y offset of -549.
	/// </summary>
	protected override void Adaptive ()
	{
		int space = GameMain.deviceHeight - GameMain.designHeight;
		scrollPanel.SetRect (0, -(space + panelHeight) * 0.5f, (float)scrollPanel.width, panelHeight + space);
	}

	/// <summary>
	/// TrackPointSysInfo, AllianceInfoSync, UserMailList and TrackPointUpdate rebuild the list from
	/// cached data. TrackPointInvite and ClearInvite send new requests instead, and their replies
	/// cause the rebuild.
	/// </summary>
	public void RecvMsg (int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.TrackPointSysInfo)
        {
            SetPersonalInfo();
        }
		else if(cmd == (int)MessageID.AllianceInfoSync)
        {
			SetPersonalInfo();
		}
        else if (cmd == (int)MessageID.TrackPointInvite)
        {
            // data[0] is cast to ePointType. Only the invite and system-info types cause a
            // request; any other point type is ignored.
            if ((ePointType)data[0] == ePointType.AllianceInvite)
            {
                SendRequestInvite();
            }
            else if ((ePointType)data[0] == ePointType.SystemInfo)
            {
                ReqsSystemInfo();
            }
        }
        else if (cmd == (int)MessageID.UserMailList)
        {
            SetPersonalInfo();
            // The length check lets UserMailList messages that carry no payload still rebuild the
            // list without scrolling.
            if (data.Length > 0 && (bool)data[0])
            {
                scrollCtl.MoveToBottom(false);
            }
        }
        else if (cmd == (int)MessageID.TrackPointUpdate)
        {
            SetPersonalInfo();
        }
        else if (cmd == (int)MessageID.ClearInvite)   //忽略邀请
        {
            RequestInfo();
        }
	}

    #region 盟邀请
    private void SendRequestInvite()
    {
        if (DatabaseManager.TrackPointDatabase.GetPoint(ePointType.AllianceInvite) > 0)
        {
            Client.Instance.ClientSender.SendRequestInvite();
        }
    }

    private List<AllianceInvite> InviteList = new List<AllianceInvite>();
    /// <summary>
    /// Adds each cached invite with the raw AllianceInvite object as its data. Invites have no
    /// per-row flags, so all invites share the single isCanDrag and isSelected pair in
    /// InformationDatabase.
    /// </summary>
    private void ShowInvite()
    {
        InviteList = DatabaseManager.AllianceDatabase.GetInviteList();

        for (int i = 0; i < InviteList.Count; i++)
        {
            scrollDatas.Add(new ScrollData("InformationItem", 602, 108, InviteList[i], -301));

            DatabaseManager.InformationDatabase.isCanDrag = true;
            DatabaseManager.InformationDatabase.isSelected = false;
        }
    }
    #endregion

    #region 好友
    private void SendRequestFriend()
    {
        Client.Instance.ClientSender.UserPrivateListReq();
    }
    #endregion
    #region 侦查
    private void ReqsSpyInfo()
    {
        // Requests spy reports when the investigation track point is above zero, or when no
        // reports are cached yet.
        if (DatabaseManager.TrackPointDatabase.GetPoint(ePointType.Investigation) > 0 || DatabaseManager.InformationDatabase.SpyInfos.Count <= 0)
        {
            Client.Instance.ClientSender.SpyInfoReq();
        }
    }
    #endregion

    #region 系统消息
    private void ReqsSystemInfo()
    {
            Client.Instance.ClientSender.UserMailListReq(false);
    }
    #endregion

	/// <summary>
	/// Rebuilds from scratch in display order. System mails must be added first because
	/// SetSystemInfo checks scrollDatas.Count to decide on the timer. Every rebuild also closes the
	/// action panel.
	/// </summary>
	private void SetPersonalInfo()
    {
        scrollDatas.Clear();
        SetSystemInfo();
        ShowInvite();
        SetPrivateInfo();

        if (Panel.activeSelf) Panel.SetActive(false);

        if (scrollDatas.Count > 0)
        {
            // An empty result clears the scroll instead of passing an empty list to SetData.
            scrollCtl.SetData(scrollDatas, true);
        }
        else
        {
            scrollCtl.Clear(true);
        }
	}

    /// <summary>
    /// Reuses pooled entries by index and gives each one a new SystemItemConfig, so the previous
    /// selection state is dropped. Example: 5 mails with 8 pooled entries reuse entries 0 to 4 and
    /// remove 3. With 2 pooled entries, both are reused and 3 are created.
    /// </summary>
    private void SetSystemInfo()
    {
        List<SystemInfoData> SystemInfos = DatabaseManager.InformationDatabase.SystemInfos;
        if (SystemInfos != null)
        {
            int count = SystemInfos.Count, i = 0;
            while (i < count)
            {
                ScrollData data;
                if (i < systemDatas.Count)
                {
                    data = systemDatas[i];
                }
                else
                {
                    data = new ScrollData("InformationItem", 602, 108, null, -301);
                    systemDatas.Add(data);
                }

                data.data = new SystemItemConfig(SystemInfos[i], false, true);
                // The id is the position in SystemInfos, not the mail's own id; the mail ids used
                // for selection come from SystemInfos[i].id in SelectAllItem.
                data.id = i;
                scrollDatas.Add(data);
                i++;
            }

            int dragDelCount = systemDatas.Count - i;
            if (dragDelCount > 0)
            {
                systemDatas.RemoveRange(i, dragDelCount);
            }
            
            // At this point scrollDatas holds only system entries, so the timer is re-added only
            // when at least one system mail exists.
            if (timeId == -1 && scrollDatas.Count > 0)
            {
                timeId = TimerManager.instance.Add(new TimerManager.TimerCallBack(TimerCallBack), 1f, int.MaxValue, false);
            }
        }
        else
        {
            // A null mail list clears the scroll here, but SetPersonalInfo still goes on to add
            // invites and chats and then calls SetData if any exist.
            scrollCtl.Clear(true);
        }
    }

    /// <summary>
    /// Builds one entry per private conversation by reusing pooled InformationData objects. Title,
    /// icon, message, time and uids are written only when the conversation has a last message;
    /// otherwise a reused entry keeps its earlier values and only num is updated.
    /// </summary>
    private void SetPrivateInfo()
    {
        List<ChatPrivateInfoData> infos = DatabaseManager.ChatDatabase.GetPrivateInfo();
        int count = infos.Count;
        for (int i = 0; i < count; ++i)
        {
            ChatPrivateInfoData info = infos[i];
            ScrollData data;
            if (i < privateDatas.Count)
            {
                data = privateDatas[i];
            }
            else
            {
                data = new ScrollData("InformationItem", 602, 108, new InformationData(false, true), -301);
                privateDatas.Add(data);
            }

            InformationData infData = (InformationData)data.data;
            infData.isCanDrag = true;
            infData.type = InformationType.PrivateInfo;
            ChatData last = info.data;
            if (last != null)
            {
                // alliance name
                string semu = DatabaseManager.ChatDatabase.GetChatAllianceName(last) == string.Empty ? string.Empty : 
                                '(' + DatabaseManager.ChatDatabase.GetChatAllianceName(last) + ')';
                // The title is the alliance name in parentheses followed by the nickname. Example:
                // alliance "Wolves" and nickname "Kai" give "(Wolves)Kai"; an empty alliance name
                // gives just "Kai".
                infData.title = semu + DatabaseManager.ChatDatabase.GetChatPrivateNickname(last);

                // icon
                infData.icon = DatabaseManager.ChatDatabase.GetChatPrivateIcon(last).ToString();

                // message
                string msg= string.Empty;
				string view="SendPrivateMsg";
                // Preview priority is face text first, then the first line of a plain message,
                // then the extension config text. Example: "hi\nthere" becomes "hi". A missing
                // extension config leaves the preview empty.
                if( last.chatFace != null )
                {
                    msg = last.chatFace.text;
                }
                else if( last.extType == 0 )
                {
                    msg = last.message;
                    int idx = msg.IndexOf('\n');
                    if( idx >= 0 )
                    {
                        msg = msg.Substring(0, idx);
                    }
                }
                else
                {
                    ChatExtendConfig extCfg = DatabaseManager.ChatDatabase.GetChatExtendConfig(last.extType);
                    if( extCfg != null )
                    	msg = extCfg.text;  
                }
                infData.msg = msg;

                // time
                infData.time = last.timestamp;

                // uid
                infData.data = info.uid;
				// accUid is the receiving side and sendUid the sending side of the last message.
				infData.accUid = info.data.accpUid;
				infData.sendUid = info.data.uid;

				// recvuid is always the other party. Example: local uid 100, accpUid 100 and uid
				// 200 give recvuid 200; the local player is always recorded as senduid.
				infData.chatSide.recvuid = infData.accUid == DatabaseManager.PlayerDatabase.Player.uid?infData.sendUid:infData.accUid;
				infData.chatSide.senduid = DatabaseManager.PlayerDatabase.Player.uid;
            }

            // The unread count is narrowed to int by the cast.
            infData.num = (int)info.count;

            scrollDatas.Add(data);
        }
    }

	/// <summary>
	/// Comparer that puts the newest entries first and nulls last. Both entries must carry
	/// InformationData, because the cast fails on SystemItemConfig or AllianceInvite data.
	/// </summary>
	private int PersonalSort(ScrollData a, ScrollData b)
	{
		if( a == null )
		{
			if( b == null )
			{
				return 0;
			}
			else{
				return 1;
			}
		}
				
		if( b == null )
			return -1;

		InformationData ad = (InformationData)a.data;
		InformationData bd = (InformationData)b.data;
		if( ad.time > bd.time )
			return -1;
		else if( ad.time < bd.time )
			return 1;
		return 0;
	}

    private void TimerCallBack(int value)
    {
    }

	/// <summary>
	/// Closing returns to the cross-server view when the world map is in cross-server mode, and to
	/// the main UI otherwise.
	/// </summary>
	private void OnClickBack( GameObject go )
    {
		UIManager.Instance.HideView("InformationView");

        if( DatabaseManager.WorldMapDatabase.isCrossServer )
        {
            UIManager.Instance.ShowView("CrossServerView");
        }
        else{
            UIManager.Instance.ShowView("MainUIView");
        }

	}
    
    /// <summary>
    /// Toggles selection mode. Closing restores the height and re-enables dragging for every entry
    /// type. Opening works only when the list is non-empty: it shrinks the panel, disables
    /// dragging, clears every selection flag and the three database id lists, and shows the action
    /// bar.
    /// </summary>
    private void OnClickMore(GameObject go)
    {
        if (Panel.activeSelf)
        {
            panelHeight = orignalPanelHeight;
            if (scrollDatas != null && scrollDatas.Count > 0)
            {
                for (int i = 0; i < scrollDatas.Count; i++)
                {
                    SystemItemConfig systemInfo = scrollDatas[i].data as SystemItemConfig;
                    if (systemInfo != null)
                    {
                        systemInfo.isCanDrag = true;
                    }
                    else
                    {
                        InformationData infoData = scrollDatas[i].data as InformationData;

                        if (infoData != null)
                        {
                            infoData.isCanDrag = true;
                        }
                        else
                        {
							AllianceInvite invene = scrollDatas[i].data as AllianceInvite;

                            // Invite rows have no flag of their own, so the shared database flag
                            // is set instead.
                            DatabaseManager.InformationDatabase.isCanDrag = true;
                        }
                    }
                }
            }
            Panel.SetActive(false);
        }
        else
        {
            if (scrollDatas != null && scrollDatas.Count > 0)
            {
                isAllSelect = false;

                // Example: an original height of 900 becomes 880, leaving room for the action bar
                // once Adaptive applies it.
                panelHeight = orignalPanelHeight - 20;
                for (int i = 0; i < scrollDatas.Count; i++)
                {
                    SystemItemConfig systemInfo = scrollDatas[i].data as SystemItemConfig;
                    if (systemInfo != null)
                    {
                        systemInfo.isCanDrag = false;
                        systemInfo.isSelected = false;
                    }
                    else
                    {
                        InformationData infoData = scrollDatas[i].data as InformationData;

                        if (infoData != null)
                        {
                            infoData.isCanDrag = false;
                            infoData.isSelected = false;
                        }
                        else
                        {
                            DatabaseManager.InformationDatabase.isCanDrag = false;
                            DatabaseManager.InformationDatabase.isSelected = false;
                        }
                    }
                }
                if (DatabaseManager.InformationDatabase.selectedIdList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.selectedIdList.Clear();
                }
                if (DatabaseManager.InformationDatabase.infoSelectedIdList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.infoSelectedIdList.Clear();
                }
                if (DatabaseManager.InformationDatabase.allianceInviteList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.allianceInviteList.Clear();
                }
                Panel.SetActive(true);
            }
        }
        // These calls run in both directions. On opening, isAllSelect is false, so SelectAllItem
        // flips it to true and every entry starts selected. On closing, SelectAllItem flips
        // whatever value isAllSelect held at that moment.
        Adaptive();
        scrollCtl.SetParent(scrollCtl.gameObject);
        scrollCtl.Refresh();
        SelectAllItem();
    }

    /// <summary>
    /// Flips isAllSelect and applies the result to each row's data. When selecting, it fills the
    /// database lists: system mail ids go into selectedIdList, "recvuid,senduid" strings into
    /// infoSelecteIdList, and invite aids into allianceInviteList. When deselecting, it clears all
    /// of them.
    /// </summary>
    private void SelectAllItem()
    {
        if (scrollDatas != null && scrollDatas.Count > 0)
        {
            isAllSelect = !isAllSelect;

            for (int i = 0; i < scrollDatas.Count; i++)
            {
                SystemItemConfig systemInfo = scrollDatas[i].data as SystemItemConfig;
                if (systemInfo != null)
                {
                    if (isAllSelect)
                    {
                        systemInfo.isSelected = true;
                    }
                    else
                    {
                        systemInfo.isSelected = false;
                    }
                }
                else
                {
                    InformationData infoData = scrollDatas[i].data as InformationData;

                    if (infoData != null)
                    {
                        if (isAllSelect)
                        {
                            infoData.isSelected = true;
                        }
                        else
                        {
                            infoData.isSelected = false;
                        }
                    }
                    else
                    {
                        AllianceInvite invene = scrollDatas[i].data as AllianceInvite;
                        if (invene != null)
                        {
                            if (isAllSelect)
                            {
                                DatabaseManager.InformationDatabase.isSelected = true;
                            }
                            else
                            {
                                DatabaseManager.InformationDatabase.isSelected = false;
                            }
                        }
                    }
                }
            }
            if (isAllSelect)
            {
                List<SystemInfoData> SystemInfos = DatabaseManager.InformationDatabase.SystemInfos;
                // The fill is skipped when the selected list already holds at least as many ids as
                // there are mails. Contains prevents duplicates when the fill does run. Example:
                // with 3 mails and 2 selected ids, only the missing id is added.
                if (SystemInfos.Count > DatabaseManager.InformationDatabase.selectedIdList.Count)
                {
                    for (int i = 0; i < SystemInfos.Count; i++)
                    {
                        if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(SystemInfos[i].id))
                        {
                            DatabaseManager.InformationDatabase.selectedIdList.Add(SystemInfos[i].id);
                        }
                    }
                }
                List<ChatPrivateInfoData> infosData = DatabaseManager.ChatDatabase.GetPrivateInfo();
                if (infosData.Count > DatabaseManager.InformationDatabase.infoSelectedIdList.Count)
                {
                    for (int i = 0; i < infosData.Count; i++)
                    {
                        // The key has the form "200,100". OnClickDelete later splits it on the
                        // comma and parses both halves back into uids.
                        string privateData = infosData[i].data.chatSides.recvuid+","+infosData[i].data.chatSides.senduid;
                        if (!DatabaseManager.InformationDatabase.infoSelecteIdList.Contains(privateData))
                        {
                            DatabaseManager.InformationDatabase.infoSelecteIdList.Add(privateData);
                        }
                    }
                }
                List<AllianceInvite> allianceInfos = DatabaseManager.AllianceDatabase.GetInviteList();
                if (allianceInfos.Count > DatabaseManager.InformationDatabase.allianceInviteList.Count)
                {
                    for (int i = 0; i < allianceInfos.Count; i++)
                    {
                        if (!DatabaseManager.InformationDatabase.allianceInviteList.Contains(allianceInfos[i].aid))
                        {
                            DatabaseManager.InformationDatabase.allianceInviteList.Add(allianceInfos[i].aid);
                        }
                    }
                }
            }
            else
            {
                // The string key list is cleared without a count check, unlike the three lists
                // below it.
                DatabaseManager.InformationDatabase.infoSelecteIdList.Clear();
                if (DatabaseManager.InformationDatabase.selectedIdList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.selectedIdList.Clear();
                }
                if (DatabaseManager.InformationDatabase.infoSelectedIdList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.infoSelectedIdList.Clear();
                }
                if (DatabaseManager.InformationDatabase.allianceInviteList.Count > 0)
                {
                    DatabaseManager.InformationDatabase.allianceInviteList.Clear();
                }
            }
            scrollCtl.Refresh();
        }
    }

    private void OnClickAll(GameObject go)
    {
        SelectAllItem();

    }
      
    /// <summary>
    /// Claims rewards for the selected system mails. Each selected id is looked up by its string
    /// form, and only mails that have a reward and are not yet received go into the request. The
    /// request is still sent if no mail qualifies.
    /// </summary>
    private void OnClickGet(GameObject go)
    {
        // Alerts instead of sending when nothing is selected.
        if (DatabaseManager.InformationDatabase.selectedIdList.Count == 0)
        {
			UIManager.AlertView( LanguageManager.Instance.GetLanguage("SelectEmptyTip"), 260);
            return;
        }
        if (DatabaseManager.InformationDatabase.SystemInfos.Count > 0)
        {
            Dictionary<string, SystemInfoData> mSystemInfoDict = DatabaseManager.InformationDatabase.DictSystemInfos;
            List<byte[]> idList = new List<byte[]>();
            for (int i = 0; i < DatabaseManager.InformationDatabase.selectedIdList.Count; i++)
            {
                if (mSystemInfoDict.ContainsKey(GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])))
                {
                    SystemInfoData info = mSystemInfoDict[GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])];
                    if (info.reward != null && info.isRecv == false)
                    {
                        idList.Add(GameUtils.StringToBytes(GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])));
                    }
                }
            }
            Client.Instance.ClientSender.UserGiveMailRewardReq(idList);
	        scrollCtl.Refresh();

		}
		else
		{
			// Reached when mails are selected but the cached mail list is empty.
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectTip"), 260);
		}
    }

    /// <summary>
    /// Turns each "recvuid,senduid" key into a UserChatTwoSidesUid and appends it to
    /// infoSelectedIdList. It then sends one delete request covering mails, conversations and
    /// invites, clears all four selection lists and resets every row's selection flag.
    /// </summary>
    private void OnClickDelete(GameObject go)
    {
        for (int i = 0; i < DatabaseManager.InformationDatabase.infoSelecteIdList.Count; i++)
        {
            string[] splits = DatabaseManager.InformationDatabase.infoSelecteIdList[i].Split(',');

            UserChatTwoSidesUid data = new UserChatTwoSidesUid();
            // Each key must be two integers separated by a comma, as SelectAllItem builds them;
            // Int64.Parse throws on any other format.
            data.recvuid = Int64.Parse(splits[0]);
            data.senduid = Int64.Parse(splits[1]);

            DatabaseManager.InformationDatabase.infoSelectedIdList.Add(data);
        }
        // The conversion above runs first, so a view with only conversations selected still passes
        // this emptiness check.
        if (DatabaseManager.InformationDatabase.selectedIdList.Count == 0 && DatabaseManager.InformationDatabase.infoSelectedIdList.Count == 0 && DatabaseManager.InformationDatabase.allianceInviteList.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectEmptyTip"), 260);
            return;
        }
        Client.Instance.ClientSender.UserDelMailReq(DatabaseManager.InformationDatabase.selectedIdList, DatabaseManager.InformationDatabase.infoSelectedIdList, DatabaseManager.InformationDatabase.allianceInviteList);
        DatabaseManager.InformationDatabase.selectedIdList.Clear();
        DatabaseManager.InformationDatabase.infoSelectedIdList.Clear();
        DatabaseManager.InformationDatabase.allianceInviteList.Clear();
        DatabaseManager.InformationDatabase.infoSelecteIdList.Clear();
        isAllSelect = false;

        // The item flags are reset after the request is sent. The alert in the else branch covers
        // an empty row list.
        if (scrollDatas != null && scrollDatas.Count > 0)
        {
            for (int i = 0; i < scrollDatas.Count; i++)
            {
                SystemItemConfig systemInfo = scrollDatas[i].data as SystemItemConfig;
                if (systemInfo != null)
                {
                    systemInfo.isSelected = false;
                }
                else
                {
					InformationData infoData = scrollDatas[i].data as InformationData;

                    if (infoData != null)
                    {
                        infoData.isSelected = false;
                    }
                    else
                    {
						AllianceInvite invene = scrollDatas[i].data as AllianceInvite;
						if (invene != null)
						{
							DatabaseManager.InformationDatabase.isSelected = false;
						}
                    }
                }
            }
        }
		else
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectTip"), 260);
		}
	}

	/// <summary>
	/// Opens the war info view and records it as the current tab selection in UIManager; the friend
	/// and military handlers follow the same pattern.
	/// </summary>
	private void OnclickWarInfo( GameObject go )
	{
		UIManager.Instance.ShowView("WarInfoView");

		UIManager.Instance.crtSelectView = "WarInfoView";
	}

	private void OnclickMilitaryInfo( GameObject go )
	{
		UIManager.Instance.ShowView("MilitaryInfoView");

		UIManager.Instance.crtSelectView = "MilitaryInfoView";
	}

	private void OnclickFriend( GameObject go )
	{
		UIManager.Instance.ShowView("FriendView");

		UIManager.Instance.crtSelectView = "FriendView";
	}

}


/// <summary>
/// Scroll row for one spy report. Its selection lives in the row's InvestigationItemConfig and is
/// mirrored by spy_id into WarInfoDatabase.investigationList, which SetData re-syncs whenever a
/// pooled row is bound to new data.
/// </summary>
public class InvestigationItem : ScrollItem {
    private GameObject mGameObject;
    private UISprite iconSp;
    private UILabel titleLab;
    private GameObject timeObj;
    private UILabel timeLab;
    private UILabel msgLab;
    private GameObject newObj;
    private ItemDrag itemDrag;

    private SpyInfo mData;
    private Transform transItem;
    private GameObject img_selectIcon;
    private int selectPixelX;
    private InvestigationItemConfig itemConfig;
    /// <summary>
    /// Caches child widgets once. selectPixelX is the checkbox width plus 5 (example: a 40-pixel
    /// sprite gives 45), the distance the row content moves right in selection mode.
    /// </summary>
    void Awake()
    {
        mGameObject = this.gameObject;
        transItem = this.transform.Find("Item");
        itemDrag = mGameObject.GetComponent<ItemDrag>();
        iconSp = transItem.Find("Icon").GetComponent<UISprite>();
        titleLab = transItem.Find("Title").GetComponent<UILabel>();
        timeObj = transItem.Find("Time").gameObject;
        timeLab = timeObj.GetComponent<UILabel>();
        msgLab = transItem.Find("Msg").GetComponent<UILabel>();
        newObj = transItem.Find("New").gameObject;

        GameObject btnObj = this.transform.Find("Button").gameObject;
        UILabel btnLabel = this.transform.Find("Button/Label").GetComponent<UILabel>();
        btnLabel.text = LanguageManager.Instance.GetLanguage("DELETE");
        UIEventListener.Get(btnObj).onClick = OnBtnClick;

        GameObject selectObj = this.transform.Find("Select").gameObject;
        img_selectIcon = this.transform.Find("Select/Img_SelectIcon").gameObject;
        selectPixelX = selectObj.GetComponent<UISprite>().width + 5;
        UIEventListener.Get(selectObj).onClick = OnClickSelected;
    }


    /// <summary>
    /// Registers the Investigation key in the shared tween dictionary only once, because
    /// Dictionary.Add throws on a duplicate key. It then sets up dragging with OnItemClick as the
    /// tap action.
    /// </summary>
    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);

        if (ItemDrag.dictCommonTween.ContainsKey(DragItemType.Investigation) == false)
        {
            ItemDrag.dictCommonTween.Add(DragItemType.Investigation, null);
        }
        itemDrag.Init(DragItemType.Investigation, 106, scrollCtl, mGameObject, OnItemClick);
    }

    /// <summary>
    /// Flips the row's selection and keeps investigationList in step; the Contains checks stop
    /// duplicates or missing-item removals.
    /// </summary>
    private void OnClickSelected(GameObject go)
    {
        if (itemConfig.isSelected)
        {
            itemConfig.isSelected = false;
            img_selectIcon.SetActive(false);

            if (DatabaseManager.WarInfoDatabase.investigationList.Contains(mData.spy_id))
            {
                DatabaseManager.WarInfoDatabase.investigationList.Remove(mData.spy_id);
            }
        }
        else
        {
            itemConfig.isSelected = true;
            img_selectIcon.SetActive(true);

            if (!DatabaseManager.WarInfoDatabase.investigationList.Contains(mData.spy_id))
            {
                DatabaseManager.WarInfoDatabase.investigationList.Add(mData.spy_id);
            }
        }
    }

    /// <summary>
    /// data.data must be an InvestigationItemConfig, because the `as` cast returns null on any
    /// other type and the next line would then throw. The icon and label are chosen by spy_type 1
    /// to 4; any other value leaves the icon name and label unchanged.
    /// </summary>
    public override void SetData(ScrollData data)
    {
        itemConfig = data.data as InvestigationItemConfig;
        mData = itemConfig.mData;

        string temp = string.Empty;
        // The atlas is reset on every bind because type 4 switches to another atlas and rows are
        // reused.
        iconSp.atlas = ResourceManager.instance.GetAtlas("NMain3", "NMain3");
        if (mData.spy_type == 1)
        {
            iconSp.spriteName = "icon_succ";
            temp = LanguageManager.Instance.GetLanguage("2010101");
        }
        else if (mData.spy_type == 2)
        {
            iconSp.spriteName = GetResIcon((eProperty)mData.resource_type);
            temp = DatabaseManager.MapDatabase.GetMapFieldName(mData.resource_type);
        }
        else if (mData.spy_type == 3)
        {
            iconSp.spriteName = "icon_ail_succ";
            AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(mData.iBuildID);
            if (config != null)
            {
                temp = LanguageManager.Instance.GetLanguage(config.name.ToString());
            }
        }
        else if (mData.spy_type == 4)
        {
            iconSp.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
            iconSp.spriteName = "ico_gcqx1";
            temp = LanguageManager.Instance.GetLanguage("BattleSiegeScTitle");
        }

        // Type 3 reports name the alliance. Other types depend on whether the local player was the
        // spy or the target; if the player was neither, the title and message keep the row's
        // previous text.
        if (mData.spy_type == 3)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage(mData.is_success ? "ReconSuccess" : "ReconFail");
            msgLab.text = string.Format(LanguageManager.Instance.GetLanguage("InvestigationMsg"), GameUtils.BytesToString(mData.sAllianceName), temp);
        }
        else
        {
            Player player = DatabaseManager.PlayerDatabase.Player;
            if (player.uid == mData.spyer.uid)
            {
                titleLab.text = LanguageManager.Instance.GetLanguage(mData.is_success ? "ReconSuccess" : "ReconFail");
                string name = DatabaseManager.BattleDatabase.GetWarPlayerName(mData.spieder);
                msgLab.text = string.Format(LanguageManager.Instance.GetLanguage("InvestigationMsg"), name, temp);
            }
            else if (player.uid == mData.spieder.uid)
            {
                titleLab.text = DatabaseManager.BattleDatabase.GetWarPlayerName(mData.spyer);
                msgLab.text = string.Format(LanguageManager.Instance.GetLanguage("ReconWarning"), temp);
            }
        }

        // Binding re-applies the stored selection to investigationList, so a recycled row cannot
        // leave a stale id behind or drop a selected one.
        if (itemConfig.isSelected)
        {
            img_selectIcon.SetActive(true);

            if (!DatabaseManager.WarInfoDatabase.investigationList.Contains(mData.spy_id))
            {
                DatabaseManager.WarInfoDatabase.investigationList.Add(mData.spy_id);
            }
        }
        else
        {
            img_selectIcon.SetActive(false);

            if (DatabaseManager.WarInfoDatabase.investigationList.Contains(mData.spy_id))
            {
                DatabaseManager.WarInfoDatabase.investigationList.Remove(mData.spy_id);
            }
        }

        // In drag mode the content sits at x 0 with no collider offset. In selection mode it is
        // shifted right by selectPixelX, dragging is disabled, and the collider is offset to
        // match.
        if (itemConfig.isCanDrag)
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

        // Shows the time elapsed between the report's timestamp and the current system time.
        timeLab.text = TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - mData.time_stamp);
        newObj.SetActive(!mData.is_read);
        mGameObject.SetActive(true);
    }

    /// <summary>
    /// Nulling mData makes the tap, delete and confirm handlers do nothing on a hidden, recycled
    /// row.
    /// </summary>
    public override void Clear()
    {
        mData = null;
        mGameObject.SetActive(false);
    }

    /// <summary>
    /// Maps the five known resource types to icon names; any other value returns an empty sprite
    /// name.
    /// </summary>
    private string GetResIcon(eProperty property)
    {
        string res = string.Empty;
        switch (property)
        {
            case eProperty.Gold:
                res = "icon_gold_succ";
                break;
            case eProperty.Wood:
                res = "icon_wood_succ";
                break;
            case eProperty.Stone:
                res = "icon_stone_succ";
                break;
            case eProperty.IronOre:
                res = "icon_iorn_succ";
                break;
            case eProperty.Currency:
                res = "icon_dia_succ";
                break;
        }
        return res;
    }

    /// <summary>
    /// An unread report is marked read on the server before the detail view opens. The report is
    /// then delivered to that view as a SpyInfoDetailShow message.
    /// </summary>
    private void OnItemClick()
    {
        if (mData != null)
        {
            if (!mData.is_read)
            {
                Client.Instance.ClientSender.ReadSpyInfoReq(mData.spy_id);
            }
            SpyInfo data = mData;
            UIManager.Instance.ShowView("ReconInfoDetailView");
            Message.instance.Send((int)MessageID.SpyInfoDetailShow, data);
        }
    }

    /// <summary>
    /// Only opens a confirmation dialog; the delete request is sent from DeleteCallBack once the
    /// player confirms.
    /// </summary>
    private void OnBtnClick(GameObject obj)
    {
        if (mData != null)
        {
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("InvestigationDeleteMsg"), LanguageManager.Instance.GetLanguage("OK"), DeleteCallBack, true);
        }
    }

    private void DeleteCallBack()
    {
        // mData is checked again because the row may have been cleared while the dialog was open.
        if (mData != null)
        {
            Client.Instance.ClientSender.DelSpyInfoReq(mData.spy_id);
        }
    }


}

/// <summary>
/// Per-row state for a spy report, created by the list owner and read by InvestigationItem.SetData;
/// isSelected and isCanDrag decide the checkbox and the drag layout.
/// </summary>
public class InvestigationItemConfig
{
    public SpyInfo mData;
    public bool isSelected;
    public bool isCanDrag;
    public InvestigationItemConfig(SpyInfo mData, bool isSelected, bool isCanDrag)
    {
        this.mData = mData;
        this.isSelected = isSelected;
        this.isCanDrag = isCanDrag;
    }
}

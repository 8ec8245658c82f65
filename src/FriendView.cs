/*
 * Shows the player's friend list as scrolling "UIMyFriendItem" rows, with a badge that counts
 * received friend applications still in the ApplyWaiting state, and sends the top and bottom
 * buttons to sibling views. Init, run from Start, looks up the child widgets and binds the clicks.
 * Enable sends a friend info request, registers for messages 6050, 6051 and 6057 and draws from
 * FriendDatabase; Dormancy removes the registration and empties the list. A redraw goes through
 * ShowInfo, which rebuilds the rows and then recounts the applications and updates the badge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class FriendView : View, IMessage
{
    private UILabel lab_Info;
    private UILabel lab_MilitaryInfo;
    private UILabel lab_WarInfo;
    private UILabel lab_Friend;
    private UILabel lab_Title;
    private UILabel lab_BtnName;
    private UILabel lab_BtnDes;
    private UILabel lab_ScrollTitle;
    private UILabel lab_SeekLabel;

    private GameObject mBtnSeek;
    private GameObject mBtnAdd;
    private GameObject mBtnBack;
    private GameObject mBtnNewFriend;
    private GameObject mLab_des;
    private GameObject mShowNewMsgGo;// 显示新消息的节点
    private UILabel mLabShowMsgNum;// 显示信息的数量
 
    private UIPanel mPanel;
    private ScrollController mScrollController;
    private List<ScrollData> mScrollDataList;
    private List<OtherPlayerData> mFriendList;
    /// <summary>
    /// Number of received applications in the ApplyWaiting state; only SetMessageCount writes it,
    /// and the badge and the new friend button read it.
    /// </summary>
    private int newFriendCount;

    /// <summary>
    /// Four markers for the bottom tab buttons, filled in Init in the order WarInfo, Military,
    /// FriendInfo, Info, and switched on or off together in Enable and Dormancy.
    /// </summary>
    private TrackPoint[] trackPoints = new TrackPoint[4];

    protected override void Adaptive()
    {
        // Stretches the scroll panel by the extra screen height: with a panel height of 800 and a
        // device 100 taller than the design, offset is 100 and SetRect gets y -450 and height 900.
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        mPanel.SetRect(0, -(offset + mPanel.height) * 0.5f, mPanel.width, mPanel.height + offset);
        mScrollController.SetParent(mScrollController.gameObject);
    }

    protected override void Start()
    {
        Init();
    }

    protected override void Enable(params object[] data)
    {
        // The request is only sent here; the rows below are drawn from what FriendDatabase holds
        // now, and they are redrawn only when one of the registered messages arrives.
        Client.Instance.ClientSender.SendUserFriendInfoReq();
        SetMessageCount();
        // Registered on every Enable and removed in Dormancy, so a hidden view receives none of
        // these messages.
        Message.instance.Add(6050, this);
        Message.instance.Add(6051, this);
        Message.instance.Add(6057, this);
        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoints, true);
        ShowMsgGoAndCount();
        ShowInfo();
        base.Enable(data);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6050, this);
        Message.instance.Remove(6051, this);
        Message.instance.Remove(6057, this);
        base.Dormancy();
        DatabaseManager.TrackPointDatabase.SetPointsEnable(trackPoints, false);
        // Emptying both the data list and the controller means the next Enable starts from a blank
        // list before ShowInfo fills it again.
        mScrollDataList.Clear();
        mScrollController.Clear(true);

    }

    /// <summary>
    /// Enable, Dormancy, the click handlers and RecvMsg all read fields set here, so this must have
    /// run before any of them.
    /// </summary>
    private void Init()
    {
        //language
        lab_Info = GetChild("Bottom/Grid/Btn_Info/Lbl_Title").GetComponent<UILabel>();
        lab_MilitaryInfo = GetChild("Bottom/Grid/Btn_MilitaryInfo/Lbl_Title").GetComponent<UILabel>();
        lab_WarInfo = GetChild("Bottom/Grid/Btn_WarInfo/Lbl_Title").GetComponent<UILabel>();
        lab_Friend = GetChild("Bottom/Grid/Btn_Friend/Lbl_Title").GetComponent<UILabel>();
        lab_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        lab_BtnName = GetChild("Top/Btn_NewFriendBg/Lab_BtnName").GetComponent<UILabel>();
        lab_BtnDes = GetChild("Top/Btn_NewFriendBg/Lab_Des").GetComponent<UILabel>();
        lab_ScrollTitle = GetChild("Top/Lab_ScrollTitle").GetComponent<UILabel>();
        lab_SeekLabel = GetChild("Top/Btn_Seek/Lab_Seek").GetComponent<UILabel>();

        lab_Info.text = LanguageManager.Instance.GetLanguage("INFO");
        lab_MilitaryInfo.text = LanguageManager.Instance.GetLanguage("MILITARY");
        lab_WarInfo.text = LanguageManager.Instance.GetLanguage("WAR_INFO");
        lab_Friend.text = LanguageManager.Instance.GetLanguage("FriendInfo");
        lab_Title.text = LanguageManager.Instance.GetLanguage("Friend");

        lab_ScrollTitle.text = LanguageManager.Instance.GetLanguage("MyFriend");
        lab_SeekLabel.text = LanguageManager.Instance.GetLanguage("SEARCH");

        // Each bottom tab has its own marker object, and the slot it takes in the four-slot array
        // is fixed here.
        GameObject go = GetChild("Bottom/Grid/Btn_WarInfo/Spr_TrackPoint");
        trackPoints[0] = new TrackPoint(ePointType.WarInfo, go);

        go = GetChild("Bottom/Grid/Btn_MilitaryInfo/Spr_TrackPoint");
        trackPoints[1] = new TrackPoint(ePointType.Military, go);

        go = GetChild("Bottom/Grid/Btn_Friend/Spr_TrackPoint");
        trackPoints[2] = new TrackPoint(ePointType.FriendInfo, go);

        go = GetChild("Bottom/Grid/Btn_Info/Spr_TrackPoint");
        trackPoints[3] = new TrackPoint(ePointType.Info, go);

        mBtnSeek = GetChild("Top/Btn_Seek");
        mBtnAdd = GetChild("Top/Btn_Add");
        mBtnBack = GetChild("Top/Btn_Back");
        mBtnNewFriend = GetChild("Top/Btn_NewFriendBg");
        // The badge and its count label sit under the new friend button; ShowMsgGoAndCount shows
        // or hides them.
        mShowNewMsgGo = mBtnNewFriend.transform.Find("Spr_NewMsg").gameObject;
        mLabShowMsgNum = mShowNewMsgGo.transform.GetComponentInChildren<UILabel>();
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScrollController = mPanel.transform.GetComponent<ScrollController>();
        // The key "UIMyFriendItem" must match the prefab name given to each ScrollData in
        // ShowInfo, or the controller has no prefab for those rows.
        mScrollController.AddPrefab("UIMyFriendItem", ResourceManager.instance.GetABResource("View", "UIMyFriendItem"));
        mScrollDataList = new List<ScrollData>();

        UIEventListener.Get(mBtnSeek).onClick = OnClickSeek;
        UIEventListener.Get(mBtnAdd).onClick = OnClickAddFri;
        UIEventListener.Get(mBtnNewFriend).onClick = OnClickNewFri;
        UIEventListener.Get(mBtnBack).onClick = OnClickBack;

        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Info")).onClick = OnclickToInfo;
            
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_MilitaryInfo")).onClick = OnclickToMilitaryInfo;
            
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_WarInfo")).onClick = OnclickToWarInfo;
    }

	void OnClickBack(GameObject go)
	{
		UIManager.Instance.HideView<FriendView>("FriendView");
        // Back leads to CrossServerView while the world map database is in cross server mode, and
        // to MainUIView otherwise.
        if (DatabaseManager.WorldMapDatabase.isCrossServer) {
            UIManager.Instance.ShowView("CrossServerView");
        } else {
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        }
	}

    /// <summary>
    /// 设置节点的显示和消息数量
    /// </summary>
    private void ShowMsgGoAndCount()
    {
        lab_BtnName.text = LanguageManager.Instance.GetLanguage("NewFriend");
        // With no waiting application the badge and description are blank and the name sits at y
        // 0; with 3 waiting, the badge reads 3, the BtnDescribe text is formatted with 3 as
        // argument 0, and the name moves up to y 17.
        if (newFriendCount <= 0)
        {
            mLabShowMsgNum.text = string.Empty;
            lab_BtnDes.text = string.Empty;
            lab_BtnName.transform.localPosition = new Vector3(-181f, 0, 0);
            mShowNewMsgGo.gameObject.SetActive(false);
            
          
        }
        else
        {
            mShowNewMsgGo.gameObject.SetActive(true);
            mLabShowMsgNum.text = newFriendCount.ToString();
            lab_BtnDes.text = string.Format(LanguageManager.Instance.GetLanguage("BtnDescribe"), newFriendCount);
            lab_BtnName.transform.localPosition = new Vector3(-181f, 17f, 0);

           
        }
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void ShowInfo()
    {
        //清除掉现在滚动的数值
        mScrollDataList.Clear();
        mScrollController.Clear(true);
        //重新添加滚动数值
        mFriendList = DatabaseManager.FriendDatabase.GetAllFriendList();
        // Rows are rebuilt from scratch on every call: each friend becomes one row carrying its
        // OtherPlayerData, so an empty friend list leaves the scroll view empty.
        for (int i = 0, j = mFriendList.Count; i < j; i++)
        {
            mScrollDataList.Add(new ScrollData("UIMyFriendItem", 602, 93, mFriendList[i],-300));
        }
        //刷新滚动列表
        mScrollController.SetData(mScrollDataList, true);
        
      
        // The count has to be refreshed before ShowMsgGoAndCount, which only reads newFriendCount.
        SetMessageCount();
          //设置消息的数量和消息节点的显示
        ShowMsgGoAndCount();
 
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="data"></param>
    private void RefreshData(OtherPlayerData data)
    {
        // Only a player shown in the current list is removed from FriendDatabase.mMyAllfriendList
        // and triggers a redraw; any other player is ignored.
        if (mFriendList.Contains(data))
        {
            DatabaseManager.FriendDatabase.mMyAllfriendList.Remove(data);
            mScrollController.Clear(true);
            ShowInfo();
        }
    }

    private void OnclickToWarInfo(GameObject go)
    {
        UIManager.Instance.ShowView<WarInfoView>("WarInfoView");
        UIManager.Instance.HideView<FriendView>("FriendView");

		// Records the tab just opened as UIManager's current selection; the other two bottom tab
		// handlers do the same for their own views.
		UIManager.Instance.crtSelectView = "WarInfoView";
    }

    private void OnclickToMilitaryInfo(GameObject go)//查询兵力
    {
        UIManager.Instance.ShowView<MilitaryInfoView>("MilitaryInfoView");
        UIManager.Instance.HideView<FriendView>("FriendView");

		UIManager.Instance.crtSelectView = "MilitaryInfoView";
    }

    private void OnclickToInfo(GameObject go)//信息界面
    {
        UIManager.Instance.ShowView<InformationView>("InformationView");
        UIManager.Instance.HideView<FriendView>("FriendView");

		UIManager.Instance.crtSelectView = "InformationView";
    }

    private void OnClickSeek(GameObject go)
    {
        UIManager.Instance.ShowView<SeekFriendView>("SeekFriendView");
        UIManager.Instance.HideView<FriendView>("FriendView");
    }

    private void OnClickAddFri(GameObject go)
    {
        UIManager.Instance.HideView<FriendView>("FriendView");
        UIManager.Instance.ShowView<AddFriendView>("AddFriendView");
    }

    private void OnClickNewFri(GameObject go)
    {
        // With pending applications the button opens the view that lists them; with none it opens
        // AddFriendView instead.
        if (newFriendCount > 0)
        {
            UIManager.Instance.ShowView<NewFriendView>("NewFriendView");
            UIManager.Instance.HideView<FriendView>("FriendView");
        }
        else
        {
            UIManager.Instance.ShowView<AddFriendView>("AddFriendView");
            UIManager.Instance.HideView<FriendView>("FriendView");
        }
    }

    #region IMessage Members

    public void RecvMsg(int cmd, params object[] data)
    {
        // For 6051, data[0] must be the OtherPlayerData to drop; 6050 and 6057 both redraw the
        // whole list, and any other command is ignored.
        if (cmd == 6051)
        {
            RefreshData((OtherPlayerData)(data[0]));
        }
        else if(cmd ==6050){
            ShowInfo();
        }
        else if(cmd == 6057)
        {
            ShowInfo();
        }
    }
    /// <summary>
    /// 刷新数量的
    /// </summary>
    private void SetMessageCount()
    {
        // Example: three received applications, two of them ApplyWaiting, give a count of 2; an
        // empty list gives 0.
        newFriendCount = 0;
        List<OtherPlayerData> allFriendList = DatabaseManager.FriendDatabase.GetfriendApplyGet();
        for (int i = 0; i < allFriendList.Count; i++)
        {
            if (allFriendList[i].FriendState == eFriendState.ApplyWaiting)
            {
                newFriendCount++;
            }
        }
    }
    #endregion
}

/*
 * Lists the friend applications held in FriendDatabase.friendApplyGet as "UINewFriendItem" rows,
 * with buttons to go back to FriendView, to search or to add a friend. Init, run from Start, binds
 * the widgets; Enable registers for messages and draws the list through ShowInfo; Dormancy
 * unregisters and drops the cached row data. RecvMsg acts on 6051, which removes one application,
 * and on 6057, which redraws; other commands are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 新好友界面
/// </summary>
[UI(Layer = UILayer.Pupop, IsFull = true)]
public class NewFriendView : View, IMessage
{
    private GameObject mBtnBack;
    private UIScrollView mScrollView;
    private GameObject mBtnSeek;
    private GameObject mBtnAdd;
    private UILabel mLab_Title;
    private UILabel mLab_Search;

    private UIPanel mPanel;
    private ScrollController mScrollController;
    private List<ScrollData> mScrollDataList;
    private GameObject mNewFriendItem;
    private Dictionary<OtherPlayerData, GameObject> newFriendDict = new Dictionary<OtherPlayerData, GameObject>();
    private List<OtherPlayerData> newFriendList;

    protected override void Adaptive()
    {
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        // Same stretch as FriendView: the panel grows by the device-minus-design height difference
        // and moves down by half of its new height.
        mPanel.SetRect(0, -(offset + mPanel.height) * 0.5f, mPanel.width, offset + mPanel.height);

        mScrollController.SetParent(mScrollController.gameObject);

        base.Adaptive();
    }
    protected override void Start()
    {
        Init();
        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(6050, this);
        Message.instance.Add(6051, this);
        Message.instance.Add(6057, this);
        ShowInfo();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6050, this);
        Message.instance.Remove(6051, this);
        Message.instance.Remove(6057, this);
        newFriendDict.Clear();
        mScrollDataList.Clear();
    }

    private void Init()
    {
        mBtnBack = GetChild("Top/Btn_Back").gameObject;
        mBtnSeek = GetChild("Top/Btn_Seek").gameObject;
        mBtnAdd = GetChild("Top/Btn_Add").gameObject;
        mLab_Title = this.GetChild<UILabel>("Lbl_Title");
        mLab_Search = this.GetChild<UILabel>("Lab_Seek");
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScrollController = mPanel.transform.GetComponent<ScrollController>();
        mScrollController.AddPrefab("UINewFriendItem", ResourceManager.instance.GetABResource("View", "UINewFriendItem"));
        mLab_Title.text = LanguageManager.Instance.GetLanguage("NewFriend");
        mLab_Search.text = LanguageManager.Instance.GetLanguage("SEARCH");
        mScrollDataList = new List<ScrollData>();

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnSeek).onClick = OnClickSeek;
        UIEventListener.Get(mBtnAdd.gameObject).onClick = OnClickAddFri;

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
        newFriendList = DatabaseManager.FriendDatabase.friendApplyGet;
        for (int i = 0; i < newFriendList.Count; i++)
        {
            // The "UINewFriendItem" key must match the prefab added in Init; each row carries its
            // OtherPlayerData.
            ScrollData data = new ScrollData("UINewFriendItem", 602, 100, newFriendList[i], -300);
            mScrollDataList.Add(data);
        }

        //刷新滚动列表
        mScrollController.SetData(mScrollDataList, true);

    }


    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<NewFriendView>("NewFriendView");
        UIManager.Instance.ShowView<FriendView>("FriendView");
    }

    private void OnClickSeek(GameObject go)
    {
        UIManager.Instance.ShowView<SeekFriendView>("SeekFriendView");
        UIManager.Instance.HideView<NewFriendView>("NewFriendView");
    }

    private void OnClickAddFri(GameObject go)
    {

        UIManager.Instance.ShowView<AddFriendView>("AddFriendView");
        UIManager.Instance.HideView<NewFriendView>("NewFriendView");
    }

    #region IMessage Members

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 6051)
        {
            // data[0] must be an OtherPlayerData; the cast throws if it holds another type.
            RefreshData((OtherPlayerData)(data[0]));
            return;
        }
        if (cmd == 6057)
        {
            ShowInfo();
            return;
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="data"></param>
    private void RefreshData(OtherPlayerData data)
    {
        // A player not in the shown list is ignored; otherwise the application is removed from
        // FriendDatabase.friendApplyGet itself, so other readers of that list no longer see it,
        // and the rows are rebuilt.
        if (newFriendList.Contains(data))
        {
            DatabaseManager.FriendDatabase.friendApplyGet.Remove(data);
            mScrollController.Clear(true);
            mScrollDataList.Clear();
            ShowInfo();
        }
    }
    #endregion

}

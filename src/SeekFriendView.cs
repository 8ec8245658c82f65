/*
 * Lets the player filter their own friends by nickname while typing, and sends a name query to the
 * server on submit or on the search button. Enable registers for messages and takes the friend
 * list from FriendDatabase; each input change filters it into mSeekFriends and redraws
 * "UISeekFriendItem" rows. Message 6059 switches the search field between a centered placeholder
 * with an icon and left-aligned typing; 6051 drops one entry from the results and 6057 redraws
 * them. Dormancy unregisters, empties the input and clears the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 查找好友界面
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class SeekFriendView : View, IMessage
{
    private GameObject mBtnBack;
    private UIInput mInpContent;
    private GameObject mBtnDelete;
    private UILabel mLabShowInput;
    private UILabel mLab_Title;
    private UILabel mLab_NickSearch;
    private UILabel lab_ScrollTitle;
    private GameObject mBtnSeekToServer;

    private UIPanel mPanel;
    private ScrollController mScrollController;
    private List<ScrollData> mScrollDataList;
    private UILabel SeekLabel;
    private GameObject seekIcon;
    private GameObject mSeekMyFriendItem;
    private List<OtherPlayerData> mFriendList;
    /// <summary>
    /// Current filter results; the rows are always built from this list, never from mFriendList
    /// directly.
    /// </summary>
    private List<OtherPlayerData> mSeekFriends =  new List<OtherPlayerData>();
    /// <summary>
    /// Last text seen by OnChangeInput; submit and the search button send this value rather than
    /// reading the input again.
    /// </summary>
    private string inputValue;
    private int friendsLen;
    protected override void Adaptive()
    {
        int offset = GameMain.deviceHeight - GameMain.designHeight;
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
        Message.instance.Add(6059, this);
        // Taken once per Enable; the filter works only on this list until the view is enabled
        // again.
        mFriendList = DatabaseManager.FriendDatabase.GetAllFriendList();
     
        // Focuses the input and lays it out left-aligned with the search icon hidden, ready for
        // typing.
        mInpContent.isSelected = true;
        seekIcon.SetActive(false);
        SeekLabel.alignment = NGUIText.Alignment.Left;
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6050, this);
        Message.instance.Remove(6051, this);
        Message.instance.Remove(6057, this);
        Message.instance.Remove(6059, this);
        // Empties the field so the next opening starts with no text.
        mInpContent.value = string.Empty;
        base.Dormancy();
        mScrollController.Clear(true);
    }
    private void Init()
    {

		lab_ScrollTitle = GetChild ("Top/Lab_ScrollTitle").GetComponent<UILabel> ();
        seekIcon = GetChild("Top/Btn_Seek/Sprite").gameObject;
        mLab_NickSearch = this.GetChild<UILabel>("Lab_NiceName");
        mLab_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        SeekLabel = GetChild("Top/Btn_Seek/SeekLabel").GetComponent<UILabel>();
    
        mLab_Title.text = LanguageManager.Instance.GetLanguage("SEARCH");
        mLab_NickSearch.text = LanguageManager.Instance.GetLanguage("NickSearch") + " :";
		lab_ScrollTitle.text = LanguageManager.Instance.GetLanguage ("MyFriend");
        SeekLabel.text = string.Empty;
        mBtnBack = GetChild("Top/Btn_Back").gameObject;
        mInpContent = this.GetChild<UIInput>("Btn_Seek");
        mBtnDelete = GetChild("Top/Btn_Cancel").gameObject;
        mLabShowInput = this.GetChild<UILabel>("Lab_NiceNameInput");
        mBtnSeekToServer = GetChild("Top/Btn_SeekToServer");

        UIEventListener.Get(mBtnBack.gameObject).onClick = OnClickBack;
        UIEventListener.Get(mBtnDelete.gameObject).onClick = OnClickDeleteInput;
        UIEventListener.Get(mBtnSeekToServer.gameObject).onClick = OnClickSeek;

        EventDelegate.Add(mInpContent.onSubmit, OnSubmitInput);
        EventDelegate.Add(mInpContent.onChange, OnChangeInput);
        UIEventListener.Get(mInpContent.gameObject).onClick = OnClickOpen;
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScrollController = mPanel.transform.GetComponent<ScrollController>();
        mScrollController.AddPrefab("UISeekFriendItem", ResourceManager.instance.GetABResource("View", "UISeekFriendItem"));
        mScrollDataList = new List<ScrollData>();
    }

    private void OnClickOpen(GameObject go)
    {
        seekIcon.SetActive(false);
        SeekLabel.alignment = NGUIText.Alignment.Left;
    }
    private void OnChangeInput()
    {
       inputValue = mInpContent.value;
       // The text is also stored in FriendDatabase.serachStr, so the latest search stays available
       // there.
       DatabaseManager.FriendDatabase.serachStr = inputValue;
       mLabShowInput.text = inputValue;
        // Empty text clears the label and the rows instead of filtering, so deleting every
        // character shows no friends at all.
        if(!string.IsNullOrEmpty(inputValue))
        {
            ShowInquireFriends();
        }else
        {

            mLabShowInput.text = string.Empty;
            mScrollDataList.Clear();
            mScrollController.Clear(true);
        }
    }

    private void OnSubmitInput()
    {
        if (!string.IsNullOrEmpty(inputValue))
        {
            // The query carries a zero id together with the typed name; with empty input only an
            // alert is shown and nothing is sent.
            Client.Instance.ClientSender.SendQueryLordInfo((long)0, inputValue);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("InputIsNull"), 260);
        }
    }
    /// <summary>
    /// 显示搜索好友数据
    /// </summary>
    private void ShowInquireFriends()
    {
        mSeekFriends.Clear();
        mScrollDataList.Clear();
        // Matching uses string.Contains, which is ordinal and case-sensitive: with friends Tom,
        // Tommy and Ann, "Tom" keeps two rows and "tom" keeps none.
        for (int i = 0; i < mFriendList.Count; i++)
        {
           
            string  name = mFriendList[i].playerName;       
                if (name.Contains(inputValue))
                {
                    mSeekFriends.Add(mFriendList[i]);
                }
            
        }
        friendsLen = mSeekFriends.Count;
        for (int i = 0; i < friendsLen; i++)
        {
            mScrollDataList.Add(new ScrollData("UISeekFriendItem", 602, 93, mSeekFriends[i], -300));
        }
       mScrollController.SetData(mScrollDataList, true);

       
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    private void Refresh()
    {
        // Redraws from mSeekFriends as it stands, without filtering again; RecvMsg and RefreshData
        // call it after the results change.
        mScrollDataList.Clear();
        friendsLen = mSeekFriends.Count;
        for (int i = 0; i < friendsLen; i++)
        {
            mScrollDataList.Add(new ScrollData("UISeekFriendItem", 602, 93, mSeekFriends[i], -300));
        }

        mScrollController.SetData(mScrollDataList, true);
    }

    void OnClickBack(GameObject go)
    {
        // Goes back through UIManager's own Back call rather than opening a named view.
        UIManager.Instance.Back();
    }

    void OnClickDeleteInput(GameObject go)
    {
		SeekLabel.text = string.Empty;
        // Both branches clear the text, results and placeholder state; the second one first
        // focuses the input.
        if (mInpContent.isSelected)
        {
            mInpContent.value = string.Empty;
            mSeekFriends.Clear();
            mScrollDataList.Clear();
            SeekLabel.alignment = NGUIText.Alignment.Left;
            seekIcon.SetActive(false);
        }
        else
        {
            mInpContent.isSelected = true;
            mInpContent.value = string.Empty;
            mSeekFriends.Clear();
            mScrollDataList.Clear();
            SeekLabel.alignment = NGUIText.Alignment.Left;
            seekIcon.SetActive(false);
        }
    }

    void OnClickSeek(GameObject go)
    {
        if (!string.IsNullOrEmpty(inputValue))
        {
            Client.Instance.ClientSender.SendQueryLordInfo((long)0, inputValue);
     
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("InputIsNull"), 260);
        }
    }

    #region IMessage Members

    public void RecvMsg(int cmd, params object[] data)
    {
		if (cmd == 6051) 
		{
			RefreshData ((OtherPlayerData)(data [0]));
		}else if(cmd == 6057)
        {
			Refresh();
        }else if (cmd == 6059)
        {
            // An empty field shows the SEARCH text, padded with leading spaces, centered beside
            // the icon; any text keeps the field left-aligned with the icon hidden.
            if(mInpContent.value == string.Empty)
            {
                SeekLabel.alignment = NGUIText.Alignment.Center;
                SeekLabel.text = "     " + LanguageManager.Instance.GetLanguage("SEARCH");
                seekIcon.SetActive(true);
            }else
            {
                SeekLabel.alignment = NGUIText.Alignment.Left;
                seekIcon.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="data"></param>
    private void RefreshData(OtherPlayerData data)
    {
        // Removes the player only from the current results; mFriendList keeps it, so the next
        // input change filters from that whole list again.
        if (mSeekFriends.Contains(data))
        {
            mSeekFriends.Remove(data);
            mScrollDataList.Clear();
            mScrollController.Clear(true);
            Refresh();
        }
    }
    #endregion
}

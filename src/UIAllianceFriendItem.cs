/*
 * Draws one scroll row for another player: head, VIP tag, name, alliance rank and friendship
 * state, with a button to add the player or accept their application. The scroll controller calls
 * Init to bind the children and the click, then SetData for each player shown, which makes the row
 * visible and draws it through UpdateShow and ShowInfo; Clear hides the row again. A click sends
 * the matching request through Client.Instance.ClientSender, changes the local state and redraws
 * the state area.
 */
using UnityEngine;

public class UIAllianceFriendItem : ScrollItem
{
    private UILabel mSprVipIcon;
    private UILabel mLabFriName;
    private GameObject mBtnAcceptOrAgree;
    private UILabel mLabFriendState;
    private UILabel mLabDesc;
    private UILabel mLabAcceptOrAgree;
    private GameObject mSprIconBg;

    /// <summary>
    /// The player this row draws; replaced on each SetData, so a reused row shows only its latest
    /// player.
    /// </summary>
    private OtherPlayerData mFriendData;

    public override void Init(ScrollController scrollCtl)
    {
        mSprIconBg = transform.Find("Spr_IconBg").gameObject;
        mSprVipIcon = transform.Find("Lab_Vip").GetComponent<UILabel>();
        mLabFriName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mBtnAcceptOrAgree = transform.Find("Btn_Accept").gameObject;
        mLabAcceptOrAgree = mBtnAcceptOrAgree.GetComponentInChildren<UILabel>();
        mLabFriendState = transform.Find("Lab_ShowFriendState").GetComponent<UILabel>();
        mLabDesc = transform.Find("Lab_Des").GetComponent<UILabel>();
        UIEventListener.Get(mBtnAcceptOrAgree).onClick = OnClickAcceptOrAgree;

        base.Init(scrollCtl);
    }
    public override void SetData(ScrollData data)
    {
        // This overload takes no arguments and only activates the row; the bindings come from
        // Init(ScrollController).
        Init();
        mFriendData = (OtherPlayerData)(data.data);
        UpdateShow();
        ShowInfo();
    }

    private void Init()
    {
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);

    }

    private void OnClickAcceptOrAgree(GameObject go)
    {
        // Only None and ApplyWaiting send anything; for any other state the click just redraws
        // through UpdateShow.
        switch (mFriendData.FriendState)
        {
            case eFriendState.None:
                // Sends an application and marks the player waiting at once, so UpdateShow hides
                // the button without waiting for a reply.
                Client.Instance.ClientSender.SendFriendApplySendReq(mFriendData.friendId, 3, string.Empty);
                mFriendData.FriendState = eFriendState.ApplyWaiting;
                break;
            case eFriendState.ApplyWaiting:
                Client.Instance.ClientSender.SendFriendApplyHandleReq(mFriendData.friendId, 1);            
                mBtnAcceptOrAgree.gameObject.SetActive(false);
                FriendDatabase db = DatabaseManager.FriendDatabase;
                // Every entry in friendApplyGet with the same friendId is marked ApplyAdded, so
                // duplicates change as well.
                for (int i = 0; i < db.friendApplyGet.Count; i++)
                {
                    if (db.friendApplyGet[i].friendId == mFriendData.friendId)
                    {
                        db.friendApplyGet[i].FriendState = eFriendState.ApplyAdded;
                    }
                }
                SendPrivateMsg();
                mLabFriendState.text = LanguageManager.Instance.GetLanguage("ALREADY_ADDED");
                break;
        }

        UpdateShow();
    }
    private void SendPrivateMsg()
    {
        // Sends a PERSON chat to the accepted player with the fixed text "SendPrivateMsg" and a
        // default ChatExtType.
        Client.Instance.ClientSender.SendChat(ChatType.PERSON, "SendPrivateMsg", mFriendData.friendId, default(ChatExtType));
    }
	private void ShowInfo()
	{
        if (mFriendData.isActivaVIP)
        {
            // Example: VIP level 5 gives " [VIP 5] " and the name moves right to x 202 to clear
            // the tag; without VIP the tag hides and the name sits at x 124.
            mSprVipIcon.text = " [VIP " + mFriendData.VIPLevel + "] ";
            if (!mSprVipIcon.gameObject.activeSelf)
                mSprVipIcon.gameObject.SetActive(true);
            mLabFriName.transform.localPosition = new Vector3(202, -32, 0);
        }
        else
        {
            if (mSprVipIcon.gameObject.activeSelf)
                mSprVipIcon.gameObject.SetActive(false);
            mLabFriName.transform.localPosition = new Vector3(124, -32, 0);
        }
       mLabFriName.text = mFriendData.playerName; 
        // The rank text is shown only for players with a source; for others the label is emptied, so
        // a pooled row keeps no earlier player's rank.
        if (mFriendData.fromWhere != eFromWhere.None)
        {
            mLabDesc.text = AlliancePosition(mFriendData.AllianceStatus);
        }
        else
        {
            mLabDesc.text = string.Empty;
        }
        GameUtils.SetHead(mFriendData.playerIcon, mFriendData.friendId, mSprIconBg, 85, false, 0, 0, false);
		  
	}
    /// <summary>
    /// 显示方式
    /// </summary>
    private void UpdateShow()
    {
        // Label and button are reset first because rows are reused; a state not listed below
        // leaves the label blank and the button hidden.
        mLabFriendState.text = string.Empty;
        mBtnAcceptOrAgree.gameObject.SetActive(false);
        switch (mFriendData.FriendState)
        {
            case eFriendState.ApplyAdded:
                mLabFriendState.text = LanguageManager.Instance.GetLanguage("ALREADY_ADDED");
                mLabFriendState.color = ColorWordData.gary;
                break;
            case eFriendState.ApplyWaiting:
                mBtnAcceptOrAgree.gameObject.SetActive(false);
                mLabFriendState.text = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
                mLabFriendState.color = ColorWordData.whiteYellow;
                break;
            case eFriendState.None:
                mBtnAcceptOrAgree.gameObject.SetActive(true);
                mLabAcceptOrAgree.text = LanguageManager.Instance.GetLanguage("AddTo");
                break;
        }
    }

	//联盟职位
	private string AlliancePosition(eAllianceStatus pos)
	{
		string name = string.Empty;
		// Leader and Assistant each get their own text; every other status gets the
		// ALLIANCE_POSITION_3 text.
		switch(pos)
		{
		case eAllianceStatus.Leader:
			name = LanguageManager.Instance.GetLanguage("LEADER");
			break;
		case eAllianceStatus.Assistant:
			name = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_2");
			break;
		default:
                name = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_3");
			break;
		}
		return name;
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Friend request by player id, with a short message, and the ways to find players: alliance
/// members (leaders and assistants first, each with Add) and the seek list. The back button returns to the friend list.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AddFriendView : View, IMessage
{
    private UIInput mInputId;
    private UIInput mInputMsg;
    private ScrollController mScrollController;
    private List<ScrollData> mScrollDataList = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AddFriend");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mInputId = GetChild("Center/Input_Id").GetComponent<UIInput>();
        mInputMsg = GetChild("Center/Input_Msg").GetComponent<UIInput>();
        UIEventListener.Get(GetChild("Center/Btn_Send")).onClick = OnClickSend;
        UIEventListener.Get(GetChild("Center/Btn_Alliance")).onClick = OnClickAlliance;
        UIEventListener.Get(GetChild("Center/Btn_Seek")).onClick = OnClickSeek;
        GetChild("Center/Btn_Send/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SendMail");
        GetChild("Center/Btn_Alliance/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        GetChild("Center/Btn_Seek/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SEARCH");
        mScrollController = GetChild("Center/UIScrollView").GetComponent<ScrollController>();
        mScrollController.SetParent(mScrollController.gameObject);
        mScrollController.AddPrefab("UIAllianceFriendItem", ResourceManager.instance.GetABResource("View", "UIAllianceFriendItem"));
    }

    protected override void Enable(params object[] data)
    {
        mInputId.value = string.Empty;
        mInputMsg.value = string.Empty;
        Message.instance.Add(MessageID.MSG_FRIEND_REFRESH_ALL, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.MSG_FRIEND_REFRESH_ALL, this);
        mScrollDataList.Clear();
        mScrollController.Clear(true);
    }

    /// <summary>
    /// The alliance's members as FriendDatabase.SetAllianceList sorted them (6057 redraws).
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        mScrollDataList.Clear();
        foreach (OtherPlayerData member in DatabaseManager.FriendDatabase.GetAllianceMemsList())
        {
            mScrollDataList.Add(new ScrollData("UIAllianceFriendItem", 602, 93, member, -300));
        }
        mScrollController.SetData(mScrollDataList, true);
    }

    /// <summary>
    /// The id must be a number other than the player's own.
    /// </summary>
    private void OnClickSend(GameObject go)
    {
        long uid;
        if (!long.TryParse(mInputId.value, out uid) || uid == DatabaseManager.PlayerDatabase.Player.uid)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("PlayerNotFound"), 260);
            return;
        }
        Client.Instance.ClientSender.SendFriendApplySendReq(uid, 1, mInputMsg.value);
        mInputId.value = string.Empty;
        mInputMsg.value = string.Empty;
    }

    /// <summary>
    /// Asks for the alliance's members, with their friend state.
    /// </summary>
    private void OnClickAlliance(GameObject go)
    {
        Client.Instance.ClientSender.SendFriendAllianceReq();
    }

    private void OnClickSeek(GameObject go)
    {
        UIManager.Instance.HideView("AddFriendView");
        UIManager.Instance.ShowView("SeekFriendView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AddFriendView");
        UIManager.Instance.ShowView("FriendView");
    }
}

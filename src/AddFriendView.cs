using UnityEngine;

/// <summary>
/// Friend request by player id, with a short message, and the ways to find players: alliance
/// members and the seek list. The back button returns to the friend list.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AddFriendView : View
{
    private UIInput mInputId;
    private UIInput mInputMsg;

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AddFriend");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mInputId = GetChild("Center/Input_Id").GetComponent<UIInput>();
        mInputMsg = GetChild("Center/Input_Msg").GetComponent<UIInput>();
        UIEventListener.Get(GetChild("Center/Btn_Send")).onClick = OnClickSend;
        UIEventListener.Get(GetChild("Center/Btn_Alliance")).onClick = OnClickAlliance;
        UIEventListener.Get(GetChild("Center/Btn_Seek")).onClick = OnClickSeek;
    }

    protected override void Enable(params object[] data)
    {
        mInputId.value = string.Empty;
        mInputMsg.value = string.Empty;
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
    /// Asks for the alliance members who are not friends yet.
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

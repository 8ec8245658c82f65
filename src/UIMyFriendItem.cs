using UnityEngine;

/// <summary>
/// One friend in FriendView's list: head and name, and the delete button, which asks the
/// server to drop the friend and tells the list (6051 with the friend) to take the row away.
/// </summary>
public class UIMyFriendItem : ScrollItem
{
    private GameObject mSprIconBg;
    private UILabel mLabName;
    private OtherPlayerData mFriendData;

    public override void Init(ScrollController scrollCtl)
    {
        mSprIconBg = transform.Find("Spr_IconBg").gameObject;
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        GameObject delete = transform.Find("Btn_Delete").gameObject;
        delete.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("DELETE");
        UIEventListener.Get(delete).onClick = OnClickDelete;
        base.Init(scrollCtl);
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        mFriendData = (OtherPlayerData)data.data;
        mLabName.text = DatabaseManager.FriendDatabase.GetSerachName(mFriendData.playerName);
        GameUtils.SetHead(mFriendData.playerIcon, mFriendData.friendId, mSprIconBg, 85, false, 0, 0, false);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
    }

    private void OnClickDelete(GameObject go)
    {
        Client.Instance.ClientSender.SendFriendDeleteReq(mFriendData.friendId);
        Message.instance.Send(6051, mFriendData);
    }
}

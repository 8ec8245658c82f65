using UnityEngine;

/// <summary>
/// One friend request received in NewFriendView: head and name, with agree and
/// refuse. Either answer goes to the server (FriendApplyHandleReq: 1 agree, 2 refuse) and tells the
/// list (6051 with the request) to take the row away; an agreed request is marked added.
/// </summary>
public class UINewFriendItem : ScrollItem
{
    private GameObject mSprIconBg;
    private UILabel mLabName;
    private OtherPlayerData mFriendData;

    public override void Init(ScrollController scrollCtl)
    {
        mSprIconBg = transform.Find("Spr_IconBg").gameObject;
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        GameObject agree = transform.Find("Btn_Agree").gameObject;
        agree.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("AGREE");
        UIEventListener.Get(agree).onClick = OnClickAgree;
        GameObject refuse = transform.Find("Btn_Refuse").gameObject;
        refuse.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("REFUSE");
        UIEventListener.Get(refuse).onClick = OnClickRefuse;
        base.Init(scrollCtl);
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        mFriendData = (OtherPlayerData)data.data;
        mLabName.text = mFriendData.playerName;
        GameUtils.SetHead(mFriendData.playerIcon, mFriendData.friendId, mSprIconBg, 85, false, 0, 0, false);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
    }

    private void OnClickAgree(GameObject go)
    {
        Client.Instance.ClientSender.SendFriendApplyHandleReq(mFriendData.friendId, 1);
        mFriendData.FriendState = eFriendState.ApplyAdded;
        Message.instance.Send(6051, mFriendData);
    }

    private void OnClickRefuse(GameObject go)
    {
        Client.Instance.ClientSender.SendFriendApplyHandleReq(mFriendData.friendId, 2);
        Message.instance.Send(6051, mFriendData);
    }
}

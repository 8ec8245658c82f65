/*
 * Scroll list item that shows one ally's head and name, and asks for that user's transport info
 * when clicked.
 */
using Dragon;

using UnityEngine;


//盟友列表上Item

public class AllianceNumItem : ScrollItem
{
    private UILabel mSprVipIcon;
    private UILabel mLabFriName;
    private GameObject mSprIconBg;
    Dragon.UserShortInfo info;

    public override void Init(ScrollController scrollCtl)
    {
        mSprIconBg = transform.Find("Spr_IconBg").gameObject;
        mLabFriName = transform.Find("Lab_Name").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick = OnClickChange;
        base.Init(scrollCtl);
    }
    public override void SetData(ScrollData data)
    {
        Init();
        // Keeps the bound user so the click handler acts on the most recent data.
        info = (Dragon.UserShortInfo)data.data;
        GameUtils.SetHead(info.icon, info.uid, mSprIconBg, 85, false, 0, 0, false);
        mLabFriName.text = GameUtils.BytesToString(info.name);

    }

    void Init()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides the item rather than destroying it, and SetData turns it on again through Init.
    /// </summary>
    public override void Clear()
    {
        gameObject.SetActive(false);
    }

    private void OnClickChange(GameObject go)
    {
        DatabaseManager.MarketDatabase.isBackToLastUI = true;
        Client.Instance.ClientSender.TransportInfoReq(info.uid);
    }
}

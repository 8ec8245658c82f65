using Dragon;
using UnityEngine;

/// <summary>
/// Component on the pooled "AllianceInviteItem" object: one player the alliance can invite, with
/// head, name, power and an invite button. Children Head, Lab_Name, Lab_Power and Btn_Invite
/// (with Label).
/// </summary>
public class UIAllianceInviteItem : MonoBehaviour
{
    private GameObject mHead;
    private UILabel mLabName;
    private UILabel mLabPower;
    private GameObject mBtnInvite;
    private UILabel mLabInvite;

    private InviteUser user;

    private void Awake()
    {
        mHead = transform.Find("Head").gameObject;
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabPower = transform.Find("Lab_Power").GetComponent<UILabel>();
        mBtnInvite = transform.Find("Btn_Invite").gameObject;
        mLabInvite = transform.Find("Btn_Invite/Label").GetComponent<UILabel>();
        UIEventListener.Get(mBtnInvite).onClick = OnClickInvite;
    }

    public void SetData(InviteUser user)
    {
        this.user = user;
        mLabName.text = GameUtils.BytesToString(user.name);
        mLabPower.text = MathUtil.SetDiamondNum(user.power);
        mLabInvite.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN");
        mBtnInvite.SetActive(true);
        GameUtils.SetHead(user.header, user.uid, mHead, 78);
    }

    /// <summary>
    /// One invitation per row: the button hides once it is sent.
    /// </summary>
    private void OnClickInvite(GameObject go)
    {
        if (user == null)
        {
            return;
        }
        Client.Instance.ClientSender.RequestInvitePlayer(user.uid);
        mBtnInvite.SetActive(false);
    }
}

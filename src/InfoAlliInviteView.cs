using Dragon;
using UnityEngine;

/// <summary>
/// The newest alliance invitation of a lord in no alliance (InformationItem opens it from the
/// alliance row of the inbox while invitations wait): the alliance and who invites, to join it or
/// refuse it. An accepted invitation closes it (AllianceDatabase.AcceptInviteRes); a refused one
/// shows the next, or closes it when none is left.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class InfoAlliInviteView : View, IMessage
{
    private UILabel mLabName;
    private UILabel mLabMsg;
    private AllianceInvite mInvite;

    protected override void Start()
    {
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabMsg = GetChild("Center/Lbl_Msg").GetComponent<UILabel>();
        GetChild("Center/Btn_Join/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_6");
        GetChild("Center/Btn_Refuse/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("REFUSE");
        UIEventListener.Get(GetChild("Center/Btn_Join")).onClick = OnClickJoin;
        UIEventListener.Get(GetChild("Center/Btn_Refuse")).onClick = OnClickRefuse;
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.AllianceInfoSync, this);
        ShowNewest();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.AllianceInfoSync, this);
        base.Dormancy();
    }

    /// <summary>The invitations changed (one refused): the newest left, or none.</summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.AllianceInfoSync)
        {
            ShowNewest();
        }
    }

    private void ShowNewest()
    {
        System.Collections.Generic.List<AllianceInvite> invites = DatabaseManager.AllianceDatabase.GetInviteList();
        if (invites.Count == 0)
        {
            UIManager.Instance.HideView("InfoAlliInviteView");
            return;
        }
        mInvite = invites[invites.Count - 1];
        mLabName.text = DatabaseManager.AllianceDatabase.GetInviteAlliName();
        mLabMsg.text = string.Format(LanguageManager.Instance.GetLanguage("InformationAllianceInviteMsg"), GameUtils.BytesToString(mInvite.leadername));
    }

    private void OnClickJoin(GameObject go)
    {
        Client.Instance.ClientSender.SendAcceptInvite(mInvite.aid);
    }

    private void OnClickRefuse(GameObject go)
    {
        Client.Instance.ClientSender.SendRefuseInvite(mInvite.aid);
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("InfoAlliInviteView");
    }
}

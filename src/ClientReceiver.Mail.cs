using Dragon;

/// <summary>
/// Mail answers: the inbox list, claiming mail rewards and deleting mail.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The inbox into InformationDatabase (which tells SystemInfoView, 2207); InformationView rebuilds on
    /// UserMailList. messageid 1 marks the paged (drag-down) request, as UserMailListReq sets it; a page with
    /// nothing new leaves the list (and a row slid open in it) as it is.
    /// </summary>
    [Packet(7201)]
    public void UserMailListRes(short messageId, byte[] data)
    {
        UserMailListRes result = UnitySocket.Deserialize<UserMailListRes>(data);
        if (result == null)
        {
            return;
        }
        bool isPageRequest = result.messageid == 1;
        int held = DatabaseManager.InformationDatabase.SystemInfos.Count;
        DatabaseManager.InformationDatabase.SetSystemInfo(result.mailList, isPageRequest);
        // A page that brought no mail the inbox did not hold is told to no one, as SetSystemInfo does.
        if (!isPageRequest || DatabaseManager.InformationDatabase.SystemInfos.Count > held)
        {
            Message.instance.Send(MessageID.UserMailList, isPageRequest);
        }
    }

    /// <summary>
    /// The mails whose rewards were given are marked claimed (2208 to SystemInfoDetailsView).
    /// </summary>
    [Packet(7203)]
    public void UserGiveMailRewardRes(short messageId, byte[] data)
    {
        UserGiveMailRewardRes result = UnitySocket.Deserialize<UserGiveMailRewardRes>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.InformationDatabase.RecvSystemInfoReward(result.sMailID);
    }

    /// <summary>
    /// The deleted mails leave InformationDatabase (2207 to SystemInfoView); InformationView rebuilds.
    /// A mail deleted from its details goes back to the list, as the details' Back does.
    /// </summary>
    [Packet(7204)]
    public void UserDelMailRes(short messageId, byte[] data)
    {
        UserDelMailRes result = UnitySocket.Deserialize<UserDelMailRes>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.InformationDatabase.DeleteSystemInfo(result.sMailID);
        if (UIManager.Instance.IsShowView("SystemInfoDetailsView"))
        {
            UIManager.Instance.HideView("SystemInfoDetailsView");
            UIManager.Instance.ShowView("InformationView");
        }
        Message.instance.Send(MessageID.UserMailList);
    }
}

using Dragon;

/// <summary>
/// Alliance cooperation answers: the members' help requests and helping them; donating to the
/// alliance and its welfare.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The members' open help requests: kept in the alliance database, which the help screen reads.
    /// </summary>
    [Packet(2031)]
    public void AllianceHelpListResponse(short messageId, byte[] data)
    {
        GetAllianceHelpListResponse result = UnitySocket.Deserialize<GetAllianceHelpListResponse>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.AllianceDatabase.AllianceHelpInfo = result.help_info;
        UIManager.Instance.SendNotification(AllianceHelpViewCommand.ALLIANCE_HELP_LIST);
    }

    /// <summary>
    /// After helping: the contribution earned is added to the player's alliance contribution, and the
    /// help screen redraws its daily progress (message 5005).
    /// </summary>
    [Packet(2032)]
    public void AllianceHelpPlayerResponse(short messageId, byte[] data)
    {
        AllianceHelpPlayerResponse result = UnitySocket.Deserialize<AllianceHelpPlayerResponse>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        GetAllianceResponse mine = DatabaseManager.AllianceDatabase.MyAllianceData;
        if (mine != null)
        {
            mine.contribution += result.rewardContributeValue;
        }
        Message.instance.Send(5005);
    }

    /// <summary>
    /// The alliance welfare and the alliance's points: shown on the welfare screen, which opens when
    /// the alliance screen asked for it (isOpenWealView), and drawn through message 8008.
    /// </summary>
    [Packet(2554)]
    public void ContributeInfoResponse(short messageId, byte[] data)
    {
        ContributeInfoRsp result = UnitySocket.Deserialize<ContributeInfoRsp>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.AllianceCredits, result.alliance_score);
        if (DatabaseManager.AllianceDatabase.isOpenWealView)
        {
            DatabaseManager.AllianceDatabase.isOpenWealView = false;
            UIManager.Instance.ShowView("AllianceWealView");
        }
        Message.instance.Send(8008, result);
    }

    /// <summary>
    /// After a donation: its cost is taken and its gain (contribution, alliance points) given, then
    /// the welfare is asked for again, as the welfare screen's Back does.
    /// </summary>
    [Packet(2555)]
    public void ContributeResponse(short messageId, byte[] data)
    {
        ContributeRsp result = UnitySocket.Deserialize<ContributeRsp>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
        DatabaseManager.PlayerDatabase.SetResourceData(result.add, true);
        Client.Instance.ClientSender.RequestAllianceWeal();
    }
}

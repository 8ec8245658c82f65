using Dragon;

/// <summary>
/// The invitations an alliance sent the player: the list (2805), one accepted (2806: the player is
/// then in that alliance) or refused (2807).
/// </summary>
public partial class ClientReceiver
{
    /// <summary>The alliances that invite the player: kept, and the inbox shows them.</summary>
    [Packet(2805)]
    public void RequestInviteResponse(short messageId, byte[] data)
    {
        RequestInviteRes result = UnitySocket.Deserialize<RequestInviteRes>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.AllianceDatabase.RequestInviteRes(result.invites);
        Message.instance.Send(MessageID.AllianceInfoSync);
    }

    /// <summary>An invitation accepted: the alliance joined, as after joining from the finder.</summary>
    [Packet(2806)]
    public void AcceptInviteResponse(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null || !result.have_or_not)
        {
            return;
        }
        SetMyAlliance(result);
        DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance = 1;
        DatabaseManager.AllianceDatabase.AcceptInviteRes(GameUtils.BytesToString(result.info.a_id));
    }

    /// <summary>An invitation refused: it leaves the list and the inbox.</summary>
    [Packet(2807)]
    public void RefuseInviteResponse(short messageId, byte[] data)
    {
        RefuseInvite result = UnitySocket.Deserialize<RefuseInvite>(data);
        if (result == null)
        {
            return;
        }
        DatabaseManager.AllianceDatabase.RefuseInviteRes(GameUtils.BytesToString(result.aid));
        Message.instance.Send(MessageID.AllianceInfoSync);
    }
}

using Dragon;

/// <summary>
/// Lord answers: the head (avatar) change and the talents.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The new head into the player; ThaneChangeIconView refreshes on 3008 with the answer's id.
    /// </summary>
    [Packet(1004)]
    public void ModifyIconRes(short messageId, byte[] data)
    {
        ModifyIconRes result = UnitySocket.Deserialize<ModifyIconRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.Player.icon = result.iconID;
            Message.instance.Send(3008, messageId);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// The talent activated at its unlock level joins the active tree; ThaneTalentView turns to that
    /// level's tab on the refresh that carries the level.
    /// </summary>
    [Packet(3003)]
    public void ActiveTalentRes(short messageId, byte[] data)
    {
        ActiveTalentRes result = UnitySocket.Deserialize<ActiveTalentRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.TalentDatabase.nowTalents.Add(new TalentStatus() { level = result.level, talent = result.talent });
            Message.instance.Send(MessageID.NetRefreashCurrency, result.level);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// The talents of both trees into TalentDatabase (asked at login and after a tree switch item).
    /// </summary>
    [Packet(3002)]
    public void QueryTalentRes(short messageId, byte[] data)
    {
        QueryTalentRes result = UnitySocket.Deserialize<QueryTalentRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.TalentDatabase.nowTalents = result.talents;
            DatabaseManager.TalentDatabase.otherTalents = result.othertalents;
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }
}

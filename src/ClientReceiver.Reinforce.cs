using Dragon;

/// <summary>Reinforcing an ally: what stands in a lord's embassy.</summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The reinforcements at the lord the embassy or the send screen asked about: to EmbassyDatabase,
    /// which tells the open screens (8011 the list, 8013 the count at an ally).
    /// </summary>
    [Packet(3100)]
    public void QueryAssistanceRes(short messageId, byte[] data)
    {
        Dragon.QueryAssistanceRes result = UnitySocket.Deserialize<Dragon.QueryAssistanceRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.EmbassyDatabase.RequestEmbassyInfo(result.assists, result.maxNum, result.hasSend, result.monsters, result.uid, result.icon);
    }

    /// <summary>The reinforcements in a city the reinforcement screen asked about: to EmbassyDatabase (RECRUIT_TIME).</summary>
    [Packet(3026)]
    public void ReinforceStatusRes(short messageId, byte[] data)
    {
        Dragon.ReinforceStatusRes result = UnitySocket.Deserialize<Dragon.ReinforceStatusRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.EmbassyDatabase.RequestReinforceInfo(result.assists, result.type, result.soldiersNum, result.maxNum, result.state);
    }

    /// <summary>A reinforcement called home from an ally's city (BattleQueueItem): it leaves EmbassyDatabase's list (8011).</summary>
    [Packet(3103)]
    public void AssistCallBackRes(short messageId, byte[] data)
    {
        Dragon.AssistCallBackRes result = UnitySocket.Deserialize<Dragon.AssistCallBackRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.EmbassyDatabase.RequestEmbassyInfo(result.ekey);
    }
}

using Dragon;

/// <summary>The alliance warehouse: who keeps what there, and the player's own store.</summary>
public partial class ClientReceiver
{
    /// <summary>The warehouse's members and their stores: the warehouse screen.</summary>
    [Packet(7801)]
    public void AskAllianceDepotRes(short messageId, byte[] data)
    {
        Dragon.AskAllianceDepotRes result = UnitySocket.Deserialize<Dragon.AskAllianceDepotRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        UIManager.Instance.ShowView("AllianceWarehouseView", result);
    }

    /// <summary>The player's store and what he stored today: the store / take screen (AllianceBuildDatabase).</summary>
    [Packet(7802)]
    public void AskUserAllianceDepotRes(short messageId, byte[] data)
    {
        Dragon.AskUserAllianceDepotRes result = UnitySocket.Deserialize<Dragon.AskUserAllianceDepotRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.AllianceBuildDatabase.AskUserAllianceDepotRes(result);
    }

    /// <summary>The day's interest on the player's store is waiting: the warehouse keeper in the city offers it.</summary>
    [Packet(7806)]
    public void AllianceDepotDailyRes(short messageId, byte[] data)
    {
        Dragon.AllianceDepotDailyRes result = UnitySocket.Deserialize<Dragon.AllianceDepotDailyRes>(data);
        if (result != null)
        {
            DatabaseManager.AllianceBuildDatabase.WarehouseInterestPush(result.info);
        }
    }

    /// <summary>The interest taken: the resources as they now stand.</summary>
    [Packet(7807)]
    public void TakeAllianceDepotDailyRes(short messageId, byte[] data)
    {
        Dragon.TakeAllianceDepotDailyRes result = UnitySocket.Deserialize<Dragon.TakeAllianceDepotDailyRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.AllianceBuildDatabase.DrawWarehouseInterest(result.info);
    }
}

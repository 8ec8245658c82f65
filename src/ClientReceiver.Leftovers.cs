using Dragon;

public partial class ClientReceiver
{
    /// <summary>The lacking forging value bought (BuyLackPropertyView): the diamonds paid, the value added.</summary>
    [Packet(1702)]
    public void FasterBuyRes(short messageId, byte[] data)
    {
        FasterBuyRes res = UnitySocket.Deserialize<FasterBuyRes>(data);
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, true);
        DatabaseManager.PlayerDatabase.Player.forgingValues += res.num;
    }

    /// <summary>A defence report's resist reward claimed (WarInfoDetailView_ResistRewardInfo): the diamonds, the button greyed.</summary>
    [Packet(2526)]
    public void DrawWarReportRes(short messageId, byte[] data)
    {
        DrawWarReportRes res = UnitySocket.Deserialize<DrawWarReportRes>(data);
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.add, true, true);
        if (DatabaseManager.WarInfoDatabase.currentResistInfo != null)
        {
            DatabaseManager.WarInfoDatabase.currentResistInfo.LockGetReward();
        }
    }
}

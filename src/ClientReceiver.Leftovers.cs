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
}

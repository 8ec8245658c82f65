using Dragon;

/// <summary>
/// Answers for the map monsters the raid card aims at.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The monsters the player may attack (asked for at login): the attacks left today, the attacks
    /// bought and the highest monster of each type. MapDatabase keeps them for the monster views and
    /// the raid card dialog.
    /// </summary>
    [Packet(3018)]
    public void MarchNpcStatusRes(short messageId, byte[] data)
    {
        MarchNpcStatusPush result = UnitySocket.Deserialize<MarchNpcStatusPush>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MapDatabase.MarchNpcStatusPush(result);
    }

    /// <summary>An attack bought (3017): its price is taken; the attacks left come with 3018.</summary>
    [Packet(3017)]
    public void BuyNpcAttackAnswer(short messageId, byte[] data)
    {
        BuyNpcAttackRes result = UnitySocket.Deserialize<BuyNpcAttackRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
    }
}

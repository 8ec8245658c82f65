using Dragon;

/// <summary>
/// Answers for recharge gifts, month cards, bounties, lucky games and the wishing well.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A month card's daily reward: the card's days and claimed flag into RechargeDatabase, the reward
    /// into the purse; 9054 refreshes the recharge screens.
    /// </summary>
    [Packet(7502)]
    public void UserGiveMonthCardReward(short messageId, byte[] data)
    {
        UserGiveMonthCardRewardRes res = UnitySocket.Deserialize<UserGiveMonthCardRewardRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.RechargeDatabase.SetRechargeData(res.card.id, res.card.last, res.card.max, res.card.give != 0);
        DatabaseManager.PlayerDatabase.SetResourceData(res.add, true);
        Message.instance.Send(9054, new object[] { false });
    }
}

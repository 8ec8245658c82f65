using Dragon;

/// <summary>
/// Answers for items, the shop, equipment, recharge, VIP and gifts.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The player's VIP state: level, points, the end of the active VIP time, whether the recharge
    /// panel should pop up, and the days logged in (which set the daily points).
    /// </summary>
    [Packet(7301)]
    public void UserVipInfo(short messageId, byte[] data)
    {
        UserVipInfoRes res = UnitySocket.Deserialize<UserVipInfoRes>(data);
        if (res != null)
        {
            if (res.result.no == 0)
            {
                DatabaseManager.VIPDatabase.SetVipDatabase(res.lv, res.exp, res.time, res.show == 1, res.sign);
            }
            else
            {
                this.ErrorCode(res.result.no);
            }
        }
    }

    /// <summary>
    /// The month cards: for each card the days left, the days bought and whether today's reward
    /// has been claimed.
    /// </summary>
    [Packet(7501)]
    public void UserMonthCard(short messageId, byte[] data)
    {
        UserMonthCardRes res = UnitySocket.Deserialize<UserMonthCardRes>(data);
        if (res != null)
        {
            DatabaseManager.RechargeDatabase.SetMonthCardData(res);
        }
    }
}

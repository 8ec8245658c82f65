using Dragon;

/// <summary>
/// Answers for VIP (its state, VIP time activated and VIP points added) and the month cards.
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

    /// <summary>VIP time activated (a VIP-time item used or bought): the new end of the VIP time.</summary>
    [Packet(7303)]
    public void UserVipActive(short messageId, byte[] data)
    {
        UserVipActiveRes res = UnitySocket.Deserialize<UserVipActiveRes>(data);
        if (res != null)
        {
            DatabaseManager.VIPDatabase.SetEndTime(res.time);
        }
    }

    /// <summary>VIP points added (a VIP-point item used or bought): the new level and points, then VIPView redraws.</summary>
    [Packet(7304)]
    public void UserVipAddExp(short messageId, byte[] data)
    {
        UserVipAddExpRes res = UnitySocket.Deserialize<UserVipAddExpRes>(data);
        if (res != null)
        {
            DatabaseManager.VIPDatabase.UpdateVipLevelAndExp(res.lv, res.exp, res.sign);
            Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_TEXT_CONTENT);
            Message.instance.Send((int)MessageID.MESSAGE_REFRESH_VIP_BUTTON_CONTENT);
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

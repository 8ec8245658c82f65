using Dragon;

/// <summary>
/// Answers for the bounty board's quality upgrade, refresh and completion (RewardView), and the
/// login's time-limited gift.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>Every mission below the best quality goes one up (MissionQualityUpdate); the diamonds leave the purse.</summary>
    [Packet(4002)]
    public void MissionbarUpRes(short messageId, byte[] data)
    {
        MissionbarUpRes res = UnitySocket.Deserialize<MissionbarUpRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, false);
        DatabaseManager.MissionDatabase.MissionQualityUpdate();
    }

    /// <summary>A refreshed board (paid with diamonds while the free refresh cools down).</summary>
    [Packet(4003)]
    public void MissionbarRefRes(short messageId, byte[] data)
    {
        MissionbarInfoRes res = UnitySocket.Deserialize<MissionbarInfoRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, false);
        DatabaseManager.MissionDatabase.ReceiveMissionData(res);
    }

    /// <summary>A completed mission: what it asked for goes, its reward comes, and its slot gets the next mission.</summary>
    [Packet(4004)]
    public void MissionbarCompleteRes(short messageId, byte[] data)
    {
        MissionbarCompleteRes res = UnitySocket.Deserialize<MissionbarCompleteRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, false);
        DatabaseManager.PlayerDatabase.SetResourceData(res.add, true);
        DatabaseManager.MissionDatabase.ClomplateMission(res.missionbarOne[0]);
        Message.instance.Send((int)MessageID.OnMissionComplete);
    }

    /// <summary>The time-limited gift on offer into GiftDatabase (its limitGift fields).</summary>
    [Packet(8910)]
    public void TimeGiftInfoRes(short messageId, byte[] data)
    {
        TimeGiftInfoRes res = UnitySocket.Deserialize<TimeGiftInfoRes>(data);
        if (res == null || res.result.no != 0)
        {
            return;
        }
        GiftDatabase gifts = DatabaseManager.GiftDatabase;
        gifts.limitGiftId = res.id;
        gifts.limitGiftStartTime = res.startTime;
        gifts.limitGiftEndTime = res.endTime;
        gifts.limitGiftCurCount = res.curCount;
        gifts.limitGiftMaxCount = res.maxCount;
    }
}

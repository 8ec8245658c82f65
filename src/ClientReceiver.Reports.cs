using Dragon;

/// <summary>
/// The battle and scout reports' answers: the overview (2523), a category's page (2524), deleted
/// reports (2525), the scout reports (2550), one read (2551) and a deleted one (2552); a red point's count changed
/// (2536, MessageCode.RedPointInfo: e.g. a new report).
/// </summary>
public partial class ClientReceiver
{
    [Packet(2523)]
    public void MsgWarReportTypeRes(short messageId, byte[] data)
    {
        MsgWarReportTypeRes result = UnitySocket.Deserialize<MsgWarReportTypeRes>(data);
        if (result.result.no == 0)
        {
            DatabaseManager.WarInfoDatabase.SetWarInfoTypes(result);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(2524)]
    public void MsgWarReportListRes(short messageId, byte[] data)
    {
        MsgWarReportListRes result = UnitySocket.Deserialize<MsgWarReportListRes>(data);
        if (result.result.no == 0)
        {
            DatabaseManager.WarInfoDatabase.SetWarInfoList(result);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(2525)]
    public void WarReportDelRes(short messageId, byte[] data)
    {
        WarReportDelRes result = UnitySocket.Deserialize<WarReportDelRes>(data);
        if (result.result.no == 0)
        {
            DatabaseManager.WarInfoDatabase.DeleteWarInfos(result);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(2550)]
    public void SpyInfoRes(short messageId, byte[] data)
    {
        SpyInfoRes result = UnitySocket.Deserialize<SpyInfoRes>(data);
        if (result.result.no == 0)
        {
            DatabaseManager.InformationDatabase.SetSpyInfos(result.list);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// A scout report read (InformationView's unread row): the answer has no body of its own
    /// (as 8101), it only ends the wait.
    /// </summary>
    [Packet(2551)]
    public void ReadSpyInfoRes(short messageId, byte[] data)
    {
    }

    [Packet(2536)]
    public void RedPointInfoPush(short messageId, byte[] data)
    {
        RedPointInfoPush result = UnitySocket.Deserialize<RedPointInfoPush>(data);
        if (result != null)
        {
            DatabaseManager.TrackPointDatabase.RedPointInfoPush(result);
        }
    }

    [Packet(2552)]
    public void DelSpyInfoRes(short messageId, byte[] data)
    {
        DelSpyInfoRes result = UnitySocket.Deserialize<DelSpyInfoRes>(data);
        if (result.result.no == 0)
        {
            DatabaseManager.InformationDatabase.RemoveSpyInfo(GameUtils.GetHashCode(result.spy_id));
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }
}

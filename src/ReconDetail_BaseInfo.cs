/// <summary>
/// The head of a scout report: the player shown (the one scouted, or the one who scouted), the
/// report type, whether the viewer did the scouting, whether it succeeded, and when (as text).
/// </summary>
public class ReconDetail_BaseInfo
{
    public long uid;
    public int iconCode;
    public string playerName;
    public ReconType reconType;
    public bool isRecon;
    public bool isSuccess;
    public string timeShow;

    public ReconDetail_BaseInfo(long uid, int iconCode, string playerName, ReconType reconType, bool isRecon, bool isSuccess, string timeShow)
    {
        this.uid = uid;
        this.iconCode = iconCode;
        this.playerName = playerName;
        this.reconType = reconType;
        this.isRecon = isRecon;
        this.isSuccess = isSuccess;
        this.timeShow = timeShow;
    }
}

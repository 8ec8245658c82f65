/// <summary>
/// 联盟科技数据
/// </summary>
public class AllianceTechnologyData
{
    public int id;
    public int type;
    public int level;
    public int voteCount;
    public AllianceTechConfig config;

    /// <summary>
    /// Copies the id, type, level, vote count and config reference as given. No lookup or check
    /// happens here.
    /// </summary>
    public AllianceTechnologyData(int id, int type, int level, int voteCount, AllianceTechConfig config)
    {
        this.id = id;
        this.type = type;
        this.level = level;
        this.voteCount = voteCount;
        this.config = config;
    }
}

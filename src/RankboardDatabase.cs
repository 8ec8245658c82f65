/*
 * Holds the latest player ranking response in a settable property.
 */
using Dragon;

public class RankboardDatabase
{
    public RankboardDatabase()
    {

    }

    /// <summary>
    /// 玩家排行数据
    /// </summary>
    public UserRankRes UserRankData { get; set; }

}

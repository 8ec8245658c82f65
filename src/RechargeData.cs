/// <summary>
/// Pairs a month-card config with its id, current and total card counts, and today's claim flag;
/// isBuy is true when curCardCount is above zero. The constructor reads cfg.id, so cfg must not be
/// null.
/// </summary>
public struct RechargeData
{
    public RechargeData(MonthCardConfig cfg, int curCardCount, int allCardCount, bool isGet)
    {
        this.cfg = cfg;
        this.id = cfg.id;
        this.curCardCount = curCardCount;
        this.allCardCount = allCardCount;
        this.isGet = isGet;
    }
    /// <summary>
    /// 是否已经购买可以领取
    /// </summary>
    public bool isBuy
    {
        get { return curCardCount > 0 ? true : false; }
    }
    public int id;
    public MonthCardConfig cfg;
    public int curCardCount;//当前卡数
    public int allCardCount;//总卡数
    public bool isGet;//今日是否领取
}

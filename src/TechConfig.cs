using System.Collections.Generic;

/// <summary>
/// Tech row; each level points to the next through upgradeTo.
/// </summary>
public class TechConfig : Config
{
    public int id;//编号
    public int level;//等级
    public int type;//类型
    public int value; //类型参数ID
    /// <summary>
    /// Costs keyed by string, each with a list of amounts.
    /// </summary>
    public Dictionary<string, List<int>> upgradeCost; //消耗 金木石铁
    /// <summary>
    /// Unlock conditions keyed by string, such as building or tech, mapped to a required value.
    /// </summary>
    public Dictionary<string, int> condition; //解锁 Building Tech
    public int upgradeTime;//升级耗时
    public int upgradeTo;//下一级ID
    public int exp;//将励经验

    public int name;

    public int desc;

    public int icon;

    public int res;
    public int res2;

    public List<string> info;

    public TechConfig()
    {
        tableName = "TechConfig";
    }
}

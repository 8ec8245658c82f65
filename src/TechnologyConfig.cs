using System;
using System.Collections.Generic;

/// <summary>
/// Technology row; upgrade gives the id of the next level.
/// </summary>
[Serializable]
public class TechnologyConfig : Config
{
    public int id;//编章
    public int type;//类型
    public int sort;//效果类型
    public int effectTime;//效果时间
    public int level;//等级
    public int upgrade;//下一等级
    /// <summary>
    /// Requirements and costs are keyed by string, each with a list of ints.
    /// </summary>
    public Dictionary<string, List<int>> learningLimit;//需求
    public Dictionary<string, List<int>> learningExpend;//消耗
    public int time;//花费时间
    public int exp;//经验
    /// <summary>
    /// A single int value for this level's effect.
    /// </summary>
    public int parameter; //数值

    public int name;//名字

    public int description;//描述

    public int icon;//图片索引

    public TechnologyConfig()
    {
        tableName = "TechnologyConfig";
    }
}

using System;
using System.Collections.Generic;


/// <summary>
/// 系统邮件表
/// </summary>
[Serializable]
public class SystemMailConfig : Config
{
    public int id;//id
    /// <summary>
    /// Lowest player level that gets this mail.
    /// </summary>
    public int player;//最低玩家等级
    public int icon;//图标
    public int name;//邮件名称
    public int shortDesc;//短描述
    public int desc;//内容
    /// <summary>
    /// Reward items keyed by string, each with a list of numbers.
    /// </summary>
    public Dictionary<string,List<int>> reward;//奖励物品

    public SystemMailConfig()
    {
        tableName = "SystemMailConfig";
    }
}

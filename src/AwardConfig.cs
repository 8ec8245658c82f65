using System.Collections.Generic;
using System;

///奖励配置表
[System.Serializable]
public class AwardConfig : Config
{
    /// <summary>
    /// awardItem is keyed by the item id as a string, such as "1001", not as an int.
    /// </summary>
    public int id;
    /// <summary>
    /// 物品奖励
	///string = 物品id
    /// </summary>
    public Dictionary<string, List<int>> awardItem;

    public AwardConfig()
    {
        tableName = "AwardConfig";
    }

}

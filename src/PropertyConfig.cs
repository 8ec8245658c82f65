using System;
using System.Collections.Generic;

/// <summary>
/// 道具表
/// </summary>
[Serializable]
public class PropertyConfig : Config
{
    public int id;
    public int name;//名字
    public int icon;//物品图标
    public int storageMax;//是否可以仓库中存放
    public int itemType;//物品种类
    /// <summary>
    /// Quality comes as a list, paired with the quality ranges in the next field.
    /// </summary>
    public List<int> quality;//品质
    public List<int> qualityInterval;//品质分段

    public PropertyConfig()
    {
        // Binds this row type to its table by name.
        tableName = "PropertyConfig";
    }
}

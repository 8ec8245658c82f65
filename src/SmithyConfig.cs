using System;
using System.Collections.Generic;

/// <summary>
/// Forge row; the colour type lists name equipment types, and the number lists weight them.
/// </summary>
[Serializable]
/// <summary>
/// 锻炉表
/// </summary>
public class SmithyConfig : Config
{
    public int id;//序号
    public int name;//名称
    public int expend;//花费
    public List<int> forging;//锻造消耗
    public int num;//可开启锻造次数
    public List<int> greenType;//绿色装备类型Id,用来配置
    public List<int> blueType;//蓝色装备类型Id,用来配置
    public List<int> purpleType;//紫色装备类型Id,用来配置
    public List<int> orangeType;//橙色装备类型Id,用来配置
    /// <summary>
    /// There is no weight list for green, unlike blue, purple and orange.
    /// </summary>
    public List<int> blueNum;//蓝色装备权重
    public List<int> purpleNum;//紫色装备权重
    public List<int> orangeNum;//橙色装备权重
    public SmithyConfig()
    {
        tableName = "SmithyConfig";
    }
}

using System;

/// <summary>
/// VIP等级配置表
/// </summary>
[Serializable]
public class VIPConfig : Config
{
    public int id;//id
    /// <summary>
    /// Amount needed to reach this VIP level.
    /// </summary>
    public int point; //人民币标准
    public int buildingAdd;//建造队列增加
    public float outputAdd;//采集效率提升
    public int teamAdd;//出征队列增加
    public float collectAdd;//采集上限扩大
    public float pveSpeedAdd;//PVE行军速度提升
    public float speedAdd;//速度加成
    public float hpAdd;//生命值加成
    public float atkAdd;//攻击力加成	
    public int freeSearchAdd;//免费侦查次数
    public int freeFarmer;//免费农民数量

    public VIPConfig()
    {
        // The table name is VipConfig, not the class name VIPConfig; it must match the table.
        tableName = "VipConfig";
    }
}

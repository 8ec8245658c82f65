using System;

/// <summary>
/// Gold and gem donations each have their own cost and cooldown.
/// </summary>
[System.Serializable]
public class AllianceDonateConfig : Config
{
    /// <summary>
    /// 序号
    /// </summary>
    public int id;
    ///联盟宝箱积分
    public int alliancePoint;
    ///贡献值
    public int contribution;
    ///金币消耗
    public int goldCost;
    ///金币消耗冷却时间
    public int goldCoolDown;
    ///钻石消耗
    public int gemCost;
    ///钻石消耗冷却时间
    public int gemCoolDown;

    public AllianceDonateConfig()
    {
        tableName = "AllianceDonateConfig";
    }

}

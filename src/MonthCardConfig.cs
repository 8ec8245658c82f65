/*
 * Row type for the MonthCardConfig table, filled by ConfigManager through field-name matching.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MonthCardConfig : Config
{
    public int id;
    public int rechargeIOS;
    public int rechargeAndroid;
    public int rewardGem;
    /// <summary>
    /// An int column, separate from the dictionary column dailyReward1.
    /// </summary>
    public int dailyReward;
    public int times;
    public int icon;
    public int name;
    public Dictionary<string, System.Collections.Generic.List<int>> dailyReward1;
    public Dictionary<string, System.Collections.Generic.List<int>> allianceReward;
    public int dayDiamond;
    public int discount;
    public MonthCardConfig()
    {
        tableName = "MonthCardConfig";
    }
}

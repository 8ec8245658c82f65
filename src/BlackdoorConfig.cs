/*
 * Row type for the BlackdoorConfig table. ConfigManager fills each public field whose name matches
 * a header column, and fields with no column keep their defaults.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class  BlackdoorConfig:Config
{
    public int id;
    public int name;
    public int dec;
    public int icon;
    public int level;
    public Dictionary<int,int> underSoldier;
    public Dictionary<int,int> upSoldier;
    public Dictionary<int,int> machineLevel;
    public Dictionary<int,int> machine;
    public int wallHP;
    public int wallDecrease;
    public int hpBUFF;
    public int atkBUFF;
    public int restore;
    public int hurt;
    public int reward;

    public BlackdoorConfig()
    {
        // Config.Load passes this name to ResourceManager to find the table.
        this.tableName = "BlackdoorConfig";
    }
}

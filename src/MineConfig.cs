/*
 * Row type for the MineConfig table, filled by ConfigManager through field-name matching.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MineConfig : Config
{
    public int id;
    public int type;
    public int level;
    /// <summary>
    /// A string-keyed dictionary of int lists. FieldInfoItem.SetValue builds it, and it stays null
    /// if the column is absent.
    /// </summary>
    public Dictionary<string, System.Collections.Generic.List<int>> condition;
    public int output;
    public int capacity;
    public int weight;
    public int land;
    public int name;
    public int description;
    public int isCaptured;
    public int isFight;
    public int isAddSpeed;
    public int protectTime;
    public MineConfig()
    {
        tableName = "MineConfig";
    }
}

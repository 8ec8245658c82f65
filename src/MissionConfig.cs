/*
 * Row type for the MissionConfig table, filled by ConfigManager through field-name matching.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MissionConfig : Config
{
    public int id;
    public int unlock;
    public int quality;
    public int weight;
    public int next;
    public Dictionary<string, System.Collections.Generic.List<int>> condition;
    public Dictionary<string,System.Collections.Generic.List<int>> reward;
    public int name;
    public int description;
    public int icon;
    public int goToBigMap;
    /// <summary>
    /// Filled from one cell. Like condition and reward, it stays null when its column is missing.
    /// </summary>
    public System.Collections.Generic.List<int> monsterList;
    public MissionConfig()
    {
        tableName = "MissionConfig";
    }
}

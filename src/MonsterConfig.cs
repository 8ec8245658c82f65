/*
 * Row type for the MonsterConfig table, filled by ConfigManager by matching public field names to
 * header columns.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MonsterConfig : Config
{
    public int id;
    public int type;
    public int level;
    public int armyID;
    public int num;
    public int unlock;
    public int nextLevel;
    /// <summary>
    /// restore and hurt are floats here, while BlackdoorConfig declares fields with the same names
    /// as ints.
    /// </summary>
    public float restore;
    public float hurt;
    public Dictionary<string, System.Collections.Generic.List<int>> reward;
    /// <summary>
    /// Like reward, a string-keyed dictionary of int lists that stays null if its column is absent.
    /// </summary>
    public Dictionary<string, System.Collections.Generic.List<int>> firstKillReward;
    public int name;
    public int initname;
    public int desc;
    public int icon;
    public int icon2;
    public int res;
    public int art;
    public System.Collections.Generic.List<int> dropShow;
    public int fightValue;
    public MonsterConfig()
    {
        tableName = "MonsterConfig";
    }
}

/*
 * Row type for the DragonConfig table. ConfigManager fills it by matching field names, and most of
 * its columns are float lists.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DragonConfig:Config
{
    public int id;
    public int type;
    public int colour;
    public System.Collections.Generic.List<int> description;
    public int icon;
    public int mod;
    public System.Collections.Generic.List<int> name;
    /// <summary>
    /// Each list is one column, and FieldInfoItem.SetValue converts the cell's text. If a column is
    /// missing, its field stays null.
    /// </summary>
    public System.Collections.Generic.List<float> gold;
    public System.Collections.Generic.List<float> wood;
    public System.Collections.Generic.List<float> stone;
    public System.Collections.Generic.List<float> iron;
    public System.Collections.Generic.List<float> resource;
    public System.Collections.Generic.List<float> atk;
    public System.Collections.Generic.List<float> def;
    public System.Collections.Generic.List<float> troop;
    public System.Collections.Generic.List<float> mSpeed;

    public DragonConfig()
    {
        this.tableName = "DragonConfig";
    }
}

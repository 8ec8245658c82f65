/*
 * Row type for the ItemConfig table, filled by ConfigManager by matching field names to header
 * columns.
 */
using System;

[Serializable]
public class ItemConfig : Config
{
    public int id;
    public int quality;
    public int rank;
    public int type;
    public int parameter1;
    /// <summary>
    /// parameter2 is the only float among the numbered parameter columns.
    /// </summary>
    public float parameter2;
    public int parameter3;
    public int parameter4;
    public int shopId;
    public int give;
    public int usage;
    public int useLimit;
    public int batch;
    public int stack;
    public int ownLimit;
    public int name;
    public int description;
    public int otherdescription;
    public int icon;
    public int tip;

    public ItemConfig()
    {
        tableName = "ItemConfig";
    }
}

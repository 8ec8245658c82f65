/*
 * Row type for the GoodsConfig table, filled by ConfigManager through header-name matching.
 */
using System.Collections.Generic;

public class GoodsConfig : Config
{
    public int id;
    public int shop;
    public int rank;
    /// <summary>
    /// Like expend and good, a string-keyed dictionary of int lists that stays null if its column
    /// is missing.
    /// </summary>
    public Dictionary<string, System.Collections.Generic.List<int>> price;
    public float discount;
    public Dictionary<string, System.Collections.Generic.List<int>> expend;
    public Dictionary<string, System.Collections.Generic.List<int>> good;
    public int item;
    public int icon;
    public int isView;
    public int use;
	public GoodsConfig()
	{
		tableName = "GoodsConfig";
	}
}

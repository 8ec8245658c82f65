/*
 * Row type for the CompositeConfig table, filled by ConfigManager by matching public field names
 * to header columns.
 */
using System.Collections.Generic;

public class CompositeConfig : Config
{
    public int id;
    /// <summary>
    /// String-keyed dictionaries of int lists. If the column is missing from the header, the field
    /// stays null.
    /// </summary>
    public Dictionary<string, System.Collections.Generic.List<int>> material;
    public Dictionary<string, System.Collections.Generic.List<int>> composite;
    public int name;
    public int description;
    public int arts;
	public CompositeConfig()
	{
		tableName = "CompositeConfig";
	}
}

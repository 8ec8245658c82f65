/*
 * Row type for the BuildingAmountConfig table, filled by ConfigManager through field-name
 * matching.
 */
using System.Collections.Generic;

public class BuildingAmountConfig : Config
{
    public int id;
    public Dictionary<string, int> buildNum;
	public BuildingAmountConfig()
	{
		tableName = "BuildingAmountConfig";
	}
}

/// <summary>
/// Row type for the MapFieldConfig table. ConfigManager fills its int fields from header columns
/// with the same names.
/// </summary>
public class MapFieldConfig : Config
{
    public int id;
    public int type;
    public int level;
    public int capacity;
    public int collectSpeed;
    public int load;
    public int castleLevel;
    public int name;
    public int icon;
	public MapFieldConfig()
	{
        this.tableName = "MapFieldConfig";
	}
}

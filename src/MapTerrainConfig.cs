/// <summary>
/// Row type for the MapTerrainConfig table, holding nothing beyond the id column.
/// </summary>
public class MapTerrainConfig : Config
{
    public int id;
    public MapTerrainConfig()
    {
        tableName = "MapTerrainConfig";
    }
}

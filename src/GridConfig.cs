/// <summary>
/// Row type for the GridConfig table, filled by ConfigManager by matching field names.
/// </summary>
public class GridConfig:Config
{
    public int id;
    public int gridType;
    public GridConfig()
    {
        this.tableName = "GridConfig";
    }
}

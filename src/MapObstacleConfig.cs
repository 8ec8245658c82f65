/*
 * Row type for the MapObstacleConfig table, filled by ConfigManager through field-name matching.
 */
using System.Collections.Generic;

public class MapObstacleConfig:Config
{
    public int id;
    public System.Collections.Generic.List<int> area;
    public int size;
    /// <summary>
    /// coordinateOdd and coordinateEven are separate columns, and each holds an int list.
    /// </summary>
    public System.Collections.Generic.List<int> coordinateOdd;
    public System.Collections.Generic.List<int> coordinateEven;
    public int mode;
    public int material;
    public float rotation;
    public MapObstacleConfig()
    {
        this.tableName = "MapObstacleConfig";
    }
}

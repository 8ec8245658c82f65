/*
 * Row type whose table name is chosen from DatabaseManager.MapVersion when an instance is
 * constructed.
 */
using System;
using System.Collections.Generic;

public class MapConfig : Config
{
    public int id;
    public System.Collections.Generic.List<int> area;
    public int areaLevel;
    public string mapFloor;
    public int decorate;
    public MapConfig()
    {
        // Version 0 throws, so no MapConfig can be built or loaded until MapVersion is set. Values
        // other than 0, 1 or 2 leave tableName null.
        if (DatabaseManager.MapVersion == 0)
        {
            throw new Exception("Until Player Load Success Cant Use MapConfig");
        }
        else if (DatabaseManager.MapVersion == 1)
        {
            tableName = "MapConfig_old";
        }
        else if (DatabaseManager.MapVersion == 2)
        {
            tableName = "MapConfig";
        }
    }
}

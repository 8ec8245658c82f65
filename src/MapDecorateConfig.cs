/*
 * Row type for MapDecorateConfig. ParserGrid expands its grids string on demand into a list of
 * MapDecorateGrid entries.
 */
using System;
using System.Collections.Generic;

public class MapDecorateConfig : Config
{
    public int id;
    public string grids;

    public List<MapDecorateGrid> gridList;

    /// <summary>
    /// Splits grids on ';' and appends one entry per part, so a second call appends duplicates. For
    /// example, "1,2,a,b;3,4,c,d" yields two grids.
    /// </summary>
    public void ParserGrid()
    {
        string[] gridList = grids.Split(';');
        for (int i = 0, count = gridList.Length; i < count; i++)
        {
            this.gridList.Add(new MapDecorateGrid(gridList[i]));
        }
    }

    public MapDecorateConfig()
    {
        tableName = "MapDecorateConfig";
        gridList = new List<MapDecorateGrid>();
    }
}


public class MapDecorateGrid
{
    public int posX;
    public int posY;
    public string atlasName;
    public string resId;

    /// <summary>
    /// Needs at least four comma-separated parts, with integers in the first two. Otherwise
    /// int.Parse or the indexing throws.
    /// </summary>
    public MapDecorateGrid(string data)
    {
        string[] strData = data.Split(',');
        posX = int.Parse(strData[0]);
        posY = int.Parse(strData[1]);
        atlasName = strData[2];
        resId = strData[3];
    }
}

/*
 * Shows floor tiles over the visible map area. SetFloor widens the visible rectangle, turns it
 * into a range of floor cells, and reuses tiles already shown under the same "column_row" key. It
 * pulls other tiles from per-type pools and recycles keys that are no longer covered. It then
 * passes every cell's config to the decoration logic, so decorations follow the same area. Dispose
 * destroys pooled and shown tiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapFloorLogic
{
    private Transform container;
    private Dictionary<string, MapFloor> floorDic;
    private Dictionary<string, Stack<MapFloor>> floorPool;
    private MapDatabase mapDatabase;
    private MapDecorateLogic mapDecorateLogic;
    private List<MapConfig> floorList;

    public MapFloorLogic(Transform container, MapDecorateLogic mapDecorateLogic)
    {
        this.container = container;
        this.mapDecorateLogic = mapDecorateLogic;
        this.floorDic = new Dictionary<string, MapFloor>();
        this.floorPool = new Dictionary<string, Stack<MapFloor>>();
        this.floorList = new List<MapConfig>();
        mapDatabase = DatabaseManager.MapDatabase;
    }

    public void SetFloor()
    {
        floorList.Clear();

        MapConfig mapConfig;
        MapFloor floor;

        int j, k, numj;
        float left, right;
        float top, bottom;
        string name;

        List<string> removeList = new List<string>(floorDic.Keys);

        // Margins of 3 on three sides and 6 on the top edge keep tiles loaded slightly beyond the
        // visible area.
        left = MapUtils.rectLeftTopX - 3f;
        right = MapUtils.rectRightBottomX + 3f;
        top = MapUtils.rectLeftTopY + 6f;
        bottom = MapUtils.rectRightBottomY - 3f;

        var tmp = (int)(left / MapUtils.floorWidth);
        // Integer division truncates toward zero, so a negative bound that is not an exact
        // multiple needs one less to act as a floor: left −5 with width 4 gives tmp −1 and beginX
        // −2.
        int beginX = tmp * MapUtils.floorWidth == left ? tmp : left < 0 ? tmp - 1 : tmp;
        tmp = (int)(right / MapUtils.floorWidth);
        int endX = tmp * MapUtils.floorWidth == right ? tmp : right < 0 ? tmp - 1 : tmp;

        tmp = (int)(top / MapUtils.floorHeight);
        // Rows use the negated quotient. A positive bound gives −tmp − 1 (top 10 with height 4
        // gives −3), and a zero or negative bound gives −tmp (bottom −5 gives 1), so the top edge
        // yields the smaller row index.
        int beginY = top > 0 ? (-tmp * MapUtils.floorHeight == top ? -tmp : -tmp - 1) : -tmp;
        tmp = (int)(bottom / MapUtils.floorHeight);
        int endY = bottom > 0 ? (-tmp * MapUtils.floorHeight == bottom ? -tmp : -tmp - 1) : -tmp;

        for (j = beginY; j <= endY; j++)
            for (k = beginX; k <= endX; k++)
            {
                name = k + "_" + j;
                // GetMapFloor takes the row first, then the column. A null config is still added
                // to floorList and, for a new tile, selects the default prefab type.
                mapConfig = mapDatabase.GetMapFloor(j, k);
                if (floorDic.TryGetValue(name, out floor))
                {
                    removeList.Remove(name);
                }
                else
                {
                    floor = GetAtPool(mapConfig);
                    floor.SetData(k, j, container);
                    floorDic.Add(name, floor);
                }
                // Every cell in range is added, including reused ones, so the decoration logic
                // sees the whole area.
                floorList.Add(mapConfig);
            }

        numj = removeList.Count;
        for (j = 0; j < numj; j++)
        {
            if (floorDic.TryGetValue(removeList[j], out floor))
            {
                floorDic.Remove(removeList[j]);
                AddToPool(floor);
            }
        }

		// Called only after the floor set is settled, so decorations use the same cells.
		mapDecorateLogic.SetData(floorList);
    }

    public void Dispose()
    {
        if (floorPool != null)
        {
            foreach (Stack<MapFloor> stack in floorPool.Values)
            {
                while (stack.Count > 0)
                {
                    stack.Pop().Dispose();
                }
            }
            floorPool.Clear();
            floorPool = null;
        }

        if (floorDic != null)
        {
            foreach (MapFloor mapFloor in floorDic.Values)
            {
                mapFloor.Dispose();
            }
            floorDic.Clear();
            floorDic = null;
        }

        if (floorList != null)
        {
            floorList.Clear();
            floorList = null;
        }

		container = null;
		mapDatabase = null;
		mapDecorateLogic = null;
    }

    private void AddToPool(MapFloor mapFloor)
    {
        Stack<MapFloor> stack;
        if (!floorPool.TryGetValue(mapFloor.type, out stack))
        {
            stack = new Stack<MapFloor>();
            floorPool.Add(mapFloor.type, stack);
        }
        mapFloor.Clear();
        stack.Push(mapFloor);
    }

    private MapFloor GetAtPool(MapConfig config)
    {
        // Pools are keyed by prefab type, so a reused tile always matches the requested type; a
        // null config falls back to "MapFloor_lvdi".
        string type = config != null ? config.mapFloor : "MapFloor_lvdi";
        Stack<MapFloor> stack;
        if (floorPool.TryGetValue(type, out stack) && stack.Count > 0)
        {
            return stack.Pop();
        }
        return MapFloor.Create(type);
    }
}

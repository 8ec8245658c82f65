/// <summary>
/// Owns every battle line on the map, keyed by gfbID, plus a stack of idle MapLine objects and a
/// stack of idle tile objects for each MapLineType. SetLine reuses the line for a known gfbID, or
/// takes one from the idle stack, and then refreshes it. RemoveLine clears a line and stacks it.
/// MapLine instances call AddToPool and GetAtPool on this object to borrow and return tiles, so
/// tiles move between lines of the same type without new instantiation.
/// </summary>
public class MapLineLogic
{
    private UnityEngine.Transform container;
    private UnityEngine.Transform tileContainer;
    private System.Collections.Generic.Dictionary<string, MapLine> lineDic;
    private System.Collections.Generic.Stack<MapLine> linePools;
    private System.Collections.Generic.Dictionary<MapLineType, System.Collections.Generic.Stack<UnityEngine.GameObject>> pools;

    public MapLineLogic(UnityEngine.Transform container)
    {
        this.container = container;
        // Idle tiles are parented under the container's child named "TileContainer".
        tileContainer = container.Find("TileContainer");
        lineDic = new System.Collections.Generic.Dictionary<string, MapLine>();
        linePools = new System.Collections.Generic.Stack<MapLine>();

        pools = new System.Collections.Generic.Dictionary<MapLineType, System.Collections.Generic.Stack<UnityEngine.GameObject>>();
        // Only these six types have pools. AddToPool ignores any other type, and GetAtPool always
        // instantiates a new tile for it.
        pools.Add(MapLineType.PlayerAttackLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
        pools.Add(MapLineType.MonsterAttackLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
        pools.Add(MapLineType.AllyLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
        pools.Add(MapLineType.PlayerDefendLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
        pools.Add(MapLineType.NoAllyNoAimMeLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
        pools.Add(MapLineType.TradeLine, new System.Collections.Generic.Stack<UnityEngine.GameObject>());
    }

    public void SetLine(BattleData battleData)
    {
        MapLine mapLine;
        if (!lineDic.TryGetValue(battleData.gfbID, out mapLine))
        {
            if (linePools.Count > 0)
            {
                mapLine = linePools.Pop();
            }
            else
            {
                mapLine = new MapLine(this);
            }

            lineDic.Add(battleData.gfbID, mapLine);
        }

        // SetData runs for an existing line too, so its type and tiles follow the new battle data.
        mapLine.SetData(battleData, container);
    }

    public void RemoveLine(string gfbID)
    {
        MapLine mapLine;
        if (lineDic.TryGetValue(gfbID, out mapLine))
        {
            lineDic.Remove(gfbID);

            mapLine.Clear();
            linePools.Push(mapLine);
        }
    }

    public System.Collections.Generic.List<string> GetLines()
    {
        // Returns a copy of the keys, so a caller can call RemoveLine while walking the list.
        return new System.Collections.Generic.List<string>(lineDic.Keys);
    }

    public void Dispose()
    {
        // Lines are disposed before the tile pools are emptied, because each line's Clear pushes
        // its tiles back into the pools; those tiles are then destroyed below.
        if (lineDic != null)
        {
            foreach (MapLine line in lineDic.Values)
            {
                line.Dispose();
            }
            lineDic.Clear();
            lineDic = null;
        }

        if (linePools != null)
        {
            while (linePools.Count > 0)
            {
                linePools.Pop().Dispose();
            }
            linePools.Clear();
            linePools = null;
        }

        if (pools != null)
        {
            foreach (System.Collections.Generic.Stack<UnityEngine.GameObject> pool in pools.Values)
            {
                while (pool.Count > 0)
                {
                    UnityEngine.Object.DestroyImmediate(pool.Pop());
                }
                pool.Clear();
            }
            pools.Clear();
            pools = null;
        }

        container = null;
        tileContainer = null;
    }

    public void AddToPool(MapLineType type, UnityEngine.GameObject obj)
    {
        System.Collections.Generic.Stack<UnityEngine.GameObject> pool;
        if (pools.TryGetValue(type, out pool))
        {
            pool.Push(obj);
            obj.SetActive(false);
            // Reparenting under tileContainer takes idle tiles out of the line's hierarchy, so
            // destroying a line later does not destroy them.
            obj.transform.parent = tileContainer;
        }
    }

    public UnityEngine.GameObject GetAtPool(MapLineType type)
    {
        System.Collections.Generic.Stack<UnityEngine.GameObject> pool;
        if (pools.TryGetValue(type, out pool) && pool.Count > 0)
        {
            UnityEngine.GameObject obj = pool.Pop();
            obj.SetActive(true);
            return obj;
        }

        // When the pool is empty, the tile is instantiated from "Prefabs/Map/MapLine" followed by
        // the type's integer value.
        return (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Map/MapLine" + (int)type));
    }
}

/*
 * Keeps one MapActiveMonster for each gfbID: the first SetArmy for an id creates it with a
 * GameObject, and later calls only update its data. GameObjects are recycled through a stack, and
 * new ones are made from the MapArmy prefab under the container only when the stack is empty.
 * RemoveArmy and Dispose call Clear on the monsters they drop. AddToPool deactivates an object and
 * stacks it for reuse. Dispose destroys the stacked objects and drops its references, so the
 * instance should not be used afterwards.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The marching monsters of the world map, by march id, kept like MapArmyLogic keeps armies:
/// objects from a pool under the container, one per march shown.
/// </summary>
public class MapActiveMosterLogic
{
    private MapOperate mapOperate;
    private Transform container;
    /// <summary>
    /// Keyed by gfbID, which is also the name given to the monster's GameObject.
    /// </summary>
    private Dictionary<string, MapActiveMonster> monsterDic;
    private Stack<GameObject> pools;

    public MapActiveMosterLogic(MapOperate mapOperate, Transform container)
    {
        this.mapOperate = mapOperate;
        this.container = container;
        monsterDic = new Dictionary<string, MapActiveMonster>();
        pools = new Stack<GameObject>();
    }

    public void SetArmy(BattleData battleData)
    {
        MapActiveMonster monster;
        // A repeated id skips creation and only refreshes the existing monster's data.
        if (!monsterDic.TryGetValue(battleData.gfbID, out monster))
        {
            GameObject go = GetAtPool();
            go.name = battleData.gfbID;
            monster = new MapActiveMonster(this, go);
            monsterDic.Add(battleData.gfbID, monster);
        }
        monster.SetData(battleData);
    }

    public void RemoveArmy(string gfbID)
    {
        MapActiveMonster monster;
        if (monsterDic.TryGetValue(gfbID, out monster))
        {
            // Taken out of the dictionary before Clear runs.
            monsterDic.Remove(gfbID);
            monster.Clear();
        }
    }

    public List<string> GetArmys()
    {
        // A copy of the keys, so callers can call RemoveArmy while walking it.
        return new List<string>(monsterDic.Keys);
    }

    /// <summary>
    /// A marching monster strikes: it turns towards the tile it hits.
    /// </summary>
    public void SetAttack(BroadBattle broadBattle, string gfbID)
    {
        MapActiveMonster monster;
        // Ignored when the battle has no end tile or the march id is not shown.
        if (broadBattle.end != null && monsterDic.TryGetValue(gfbID, out monster))
        {
            Vector3 target = Vector3.zero;
            // The end tile's grid coordinates become world x and z; y stays 0.
            HexUtils.GridToWorld(broadBattle.end.x, broadBattle.end.y, out target.x, out target.z);
            monster.SetAttack(target);
        }
    }

    public void AddToPool(GameObject obj)
    {
        obj.SetActive(false);
        pools.Push(obj);
    }

    private GameObject GetAtPool()
    {
        GameObject obj;
        if (pools.Count > 0)
        {
            obj = pools.Pop();
        }
        else
        {
            obj = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Map/MapArmy"));
            // Only newly made objects are parented here; objects from the stack keep the parent
            // they already had.
            obj.transform.parent = container;
        }
        obj.SetActive(true);
        return obj;
    }

    public void Dispose()
    {
        foreach (MapActiveMonster monster in monsterDic.Values)
        {
            monster.Clear();
        }
        monsterDic.Clear();
        while (pools.Count > 0)
        {
            // Runs after every monster has been cleared, so only objects still in the stack are
            // destroyed.
            Object.DestroyImmediate(pools.Pop());
        }
        mapOperate = null;
        container = null;
    }
}

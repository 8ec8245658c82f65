using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The obstacles (rocks, lakes, ...) shown on the world map, one object per obstacle, keyed by
/// the tile it stands on. A refresh asks GetKeyList for the keys shown, strikes out every key it
/// sees again (AddObstacle), and RemoveObstacle then takes away those not seen; RemoveObstacle
/// without a refresh takes all of them away.
/// </summary>
public class MapObstacleLogic
{
    private Transform container;
    private Dictionary<string, GameObject> obstacleDic;
    private Dictionary<string, string> poolNameDic;
    private List<string> unseenKeys;

    public MapObstacleLogic(Transform container)
    {
        this.container = container;
        obstacleDic = new Dictionary<string, GameObject>();
        poolNameDic = new Dictionary<string, string>();
    }

    /// <summary>
    /// The keys of the obstacles shown; the caller removes the ones it sees again.
    /// </summary>
    public List<string> GetKeyList()
    {
        unseenKeys = new List<string>(obstacleDic.Keys);
        return unseenKeys;
    }

    /// <summary>
    /// Shows the obstacle of mapData if it is not shown yet. key becomes the obstacle's own tile
    /// key ("x_y" of its origin), so the tiles of one obstacle share one object.
    /// </summary>
    public void AddObstacle(ref string key, MapData mapData)
    {
        key = mapData.posX + "_" + mapData.posY;
        if (unseenKeys != null)
        {
            unseenKeys.Remove(key);
        }
        if (obstacleDic.ContainsKey(key) || mapData.mapObstacle == null || mapData.mapObstacle.config == null)
        {
            return;
        }
        MapObstacleConfig config = mapData.mapObstacle.config;
        string poolName = "Prefabs/Map/MapObstacle" + config.mode;
        GameObject go = PoolManager.Instance.GetAtPool(poolName, container);
        if (go == null)
        {
            return;
        }
        Vector3 pos = Vector3.zero;
        HexUtils.GridToWorld(mapData.posX, mapData.posY, out pos.x, out pos.z);
        go.transform.localPosition = pos;
        go.transform.localRotation = Quaternion.Euler(0f, config.rotation, 0f);
        go.name = "Obstacle_" + key;
        obstacleDic.Add(key, go);
        poolNameDic[key] = poolName;
    }

    public void RemoveObstacle()
    {
        List<string> keys = unseenKeys != null ? unseenKeys : new List<string>(obstacleDic.Keys);
        unseenKeys = null;
        for (int i = 0; i < keys.Count; i++)
        {
            GameObject go;
            if (obstacleDic.TryGetValue(keys[i], out go))
            {
                obstacleDic.Remove(keys[i]);
                if (go != null)
                {
                    PoolManager.Instance.AddToPool(poolNameDic[keys[i]], go);
                }
                poolNameDic.Remove(keys[i]);
            }
        }
    }

    public void Dispose()
    {
        unseenKeys = null;
        RemoveObstacle();
        container = null;
    }
}

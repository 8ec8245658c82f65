/*
 * Wraps one floor tile made from the prefab named by type, and keeps the type so the floor logic
 * can pool tiles by prefab. SetData parents the tile and places it on a rectangular grid, Clear
 * hides it, and Dispose destroys it.
 */
using UnityEngine;

public class MapFloor
{
    public string type;
    private GameObject gameObject;
    private Transform transform;

    public MapFloor(string type)
    {
        this.type = type;
    }

    public static MapFloor Create(string type)
    {
        MapFloor floor = new MapFloor(type);
        GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Map/" + type));
        floor.gameObject = gameObject;
        floor.transform = gameObject.transform;
        return floor;
    }

    public void SetData(int gx, int gy, Transform parent)
    {
        transform.parent = parent;
        // Scale is reset after parenting, and the cell's world position is shifted by the floor
        // offsets, with x added and z subtracted.
        transform.localScale = Vector3.one;
        Vector3 pos = Vector3.zero;
        MapUtils.RectGridToWorld(gx, gy, out pos.x, out pos.z,
                         MapUtils.floorWidth, MapUtils.floorHeight);
        pos.x += MapUtils.floorOffsetX;
        pos.z -= MapUtils.floorOffsetY;
        transform.localPosition = pos;
        gameObject.SetActive(true);
    }

    //清除地块
    public void Clear()
    {
        gameObject.SetActive(false);
    }

    public void Dispose()
    {
        Clear();
        if (gameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(gameObject);
            gameObject = null;
        }
    }
}

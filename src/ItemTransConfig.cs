/*
 * An immutable pair of a flight point and the scale an item ends at, exposed through read-only
 * properties.
 */
using UnityEngine;

public struct ItemTransConfig
{
    //飞行点
    private Vector3 pos;
    public Vector3 Pos { get { return pos; } }
    //飞行结束的放大情况
    private Vector3 scale;
    public Vector3 Scale { get { return scale; } }

    public ItemTransConfig(Vector3 pos, Vector3 scale)
    {
        this.pos = pos;
        this.scale = scale;
    }
}

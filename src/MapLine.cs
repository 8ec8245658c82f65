/// <summary>
/// Draws one battle route as a row of tile objects between battleData.startPos and endPos,
/// borrowing the tiles from the owning MapLineLogic's per-type pools. SetData picks a line type
/// from the event and from how the local player relates to the gatherer and the defender. If the
/// type changed, it returns all held tiles first; SetTile then lays the tiles out and reuses any it
/// already holds at the same index. Clear returns the tiles and hides the line so MapLineLogic can
/// keep it for reuse, and Dispose also destroys its GameObject.
/// </summary>
public class MapLine
{
    private UnityEngine.GameObject mGameObject;
    private UnityEngine.Transform mTransform;

    private MapLineLogic mapLineLogic;
    private BattleData battleData;

    /// <summary>
    /// Tiles currently shown, keyed by their index along the line; each one belongs to the pool of
    /// this line's current type.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, UnityEngine.GameObject> tileDic;

    private MapLineType type;

    public MapLine(MapLineLogic mapLineLogic)
    {
        this.mapLineLogic = mapLineLogic;
        mGameObject = new UnityEngine.GameObject();
        mTransform = mGameObject.transform;
        tileDic = new System.Collections.Generic.Dictionary<int, UnityEngine.GameObject>();
    }

    public void SetData(BattleData battleData, UnityEngine.Transform parent)
    {
        this.battleData = battleData;

        long uid = DatabaseManager.PlayerDatabase.Player.uid;

        // The checks run in order, so a market or dragon event wins over player ownership.
        // AllyLine only applies once the player is known not to be the gatherer.
        MapLineType type = MapLineType.MonsterAttackLine;

        if (battleData.eventType == BattleEvent.Market_Go)
        {
            type = MapLineType.TradeLine;
        }
        else if (battleData.eventType == BattleEvent.DragonAtkPlayer_Go)
        {
            type = MapLineType.MonsterAttackLine;
        }
        else if (battleData.gather.uid == uid)
        {
            type = MapLineType.PlayerAttackLine;
        }
        else if (battleData.defencer == uid)
        {
            if (DatabaseManager.PlayerDatabase.IsSameAlliance(battleData.gather.gid))
            {
                type = MapLineType.AllyLine;
            }
            else
            {
                type = MapLineType.PlayerDefendLine;
            }
        }
        else
        {
            if (DatabaseManager.PlayerDatabase.IsSameAlliance(battleData.gather.gid))
            {
                type = MapLineType.AllyLine;
            }
            else
            {
                type = MapLineType.NoAllyNoAimMeLine;
            }
        }

        mTransform.parent = parent;

        // RemoveTile must run before this.type changes, because it returns the tiles to the pool
        // of the old type.
        if (type != this.type)
        {
            RemoveTile();
            this.type = type;
        }
        SetTile();

        mTransform.name = "Line_" + battleData.startX + "_" + battleData.startY + "-" + battleData.endX + "_" + battleData.endY;

        mGameObject.SetActive(true);
    }

    public void Clear()
    {
        battleData = null;
        RemoveTile();

        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        Clear();

        mapLineLogic = null;
        tileDic = null;

        mTransform = null;

        if (mGameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }

    void SetTile()
    {
        // Keys that are not revisited below stay in this list and go back to the pool afterwards.
        // This drops tiles that now fall outside the rectangle or past the end of a shorter line.
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>(tileDic.Keys);

        UnityEngine.Vector3 dir = battleData.endPos - battleData.startPos;

        float dis = dir.magnitude;
        dir = dir.normalized;

        UnityEngine.Quaternion quat = UnityEngine.Quaternion.LookRotation(dir, UnityEngine.Vector3.up);
        UnityEngine.Vector3 euler = quat.eulerAngles;
        // Forcing the pitch to 90 degrees keeps the heading along the line but lays the tile flat.
        euler.x = 90;
        quat.eulerAngles = euler;

        // Tiles sit 0.48 apart, starting 0.24 from the start. With num - 1 iterations, a distance
        // of 2.0 gives ceil(4.17) = 5, so indices 0 to 3 sit at 0.24, 0.72, 1.20 and 1.68.
        int num = UnityEngine.Mathf.CeilToInt(dis / 0.48f);
        UnityEngine.Vector3 offsetPos = battleData.startPos + dir * 0.24f;

        UnityEngine.GameObject obj;
        UnityEngine.Transform tf;
        UnityEngine.Vector3 pos;
        for (int i = 0; i < num - 1; i++)
        {
            pos = offsetPos;
            pos += dir * i * 0.48f;
            if (MapUtils.IsPointRect(pos.x, pos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
            {
                if (tileDic.TryGetValue(i, out obj))
                {
                    tf = obj.transform;
                    list.Remove(i);
                }
                else
                {
                    obj = mapLineLogic.GetAtPool(type);
                    obj.name = "Tile_" + i;
                    tf = obj.transform;
                    tf.parent = mTransform;
                    tileDic.Add(i, obj);
                }

                pos.y = 0.01f;
                tf.position = pos;
                tf.rotation = quat;
            }
        }

        num = list.Count;
        for (int i = 0; i < num; i++)
        {
            if (tileDic.TryGetValue(list[i], out obj))
            {
                tileDic.Remove(list[i]);
                mapLineLogic.AddToPool(type, obj);
            }
        }
    }

    void RemoveTile()
    {
        if (tileDic != null)
        {
            foreach (UnityEngine.GameObject obj in tileDic.Values)
            {
                mapLineLogic.AddToPool(type, obj);
            }
            tileDic.Clear();
        }
    }
}

using UnityEngine;

/// <summary>
/// A monster marching on the world map: its object follows the march's position each frame the
/// map refreshes it.
/// </summary>
public class MapActiveMonster
{
    public Transform mTransform;
    public BattleData battleData;

    private MapActiveMosterLogic logic;

    public MapActiveMonster(MapActiveMosterLogic logic, GameObject gameObject)
    {
        this.logic = logic;
        mTransform = gameObject.transform;
    }

    public void SetData(BattleData battleData)
    {
        this.battleData = battleData;
        mTransform.localPosition = DatabaseManager.BattleDatabase.GetArmyPos(battleData);
    }

    /// <summary>
    /// Plays the hit on the march's target: the monster turns to face it.
    /// </summary>
    public void SetAttack(Vector3 target)
    {
        Vector3 dir = target - mTransform.localPosition;
        dir.y = 0f;
        if (dir.sqrMagnitude > 0.0001f)
        {
            mTransform.localRotation = Quaternion.LookRotation(dir);
        }
    }

    /// <summary>
    /// Gives the object back to the logic's pool.
    /// </summary>
    public void Clear()
    {
        battleData = null;
        if (mTransform != null)
        {
            logic.AddToPool(mTransform.gameObject);
            mTransform = null;
        }
    }
}

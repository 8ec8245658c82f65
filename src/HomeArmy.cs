/*
 * Wraps one pooled soldier sprite in the home scene. GetArmy takes a wrapper from a static stack
 * or creates one, and Init attaches a pooled prefab under the given container. SetArmy then
 * chooses a still frame and places the soldier in a grid. AddToPool returns the prefab to
 * PoolManager and the wrapper to the stack, so a wrapper must pass through GetArmy again before
 * reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class HomeArmy
{
    public static Stack<HomeArmy> armyPool = new Stack<HomeArmy>();
    private const float rowSpace = 0.6f;
    private const float colSpace = 0.45f;

    private GameObject gameObject;
    private Transform transform;
    private Transform container;

    SpriteRenderer armyRender;

    public HomeArmy()
    {

    }

    public void Init(Transform container)
    {
        this.container = container;
        // Every soldier uses the building database's home people scale.
        gameObject = PoolManager.Instance.GetAtPool("Prefabs/HomeArmy", container);
        transform = gameObject.transform;
        transform.localScale = Vector3.one * DatabaseManager.BuildingDatabase.homeAnimPeopleScale;
        armyRender = transform.Find("Object").GetComponent<SpriteRenderer>();
    }

    public void SetArmy(int direction, eArmyType type, bool isFlip, int row, int col)
    {
        // For an army type with value 3 this gives "Army3", which serves both as the animation
        // cache key and as the sorting layer.
        string layerName = string.Format("Army{0}", (int)type);
        AnimationCache ac = AnimationManager.instance.GetAnimationCache(layerName);
        if (ac != null)
        {
            SpriteData[] sdArray = ac.GetSpriteDatas(ActionType.Stand, direction);
            // Siege beasts take their Act01 frames instead of Stand. Only the first frame is
            // shown, so the soldier does not animate.
            if (type == eArmyType.SiegeBeast)
            {
                sdArray = ac.GetSpriteDatas(ActionType.Act01, direction);
            }
            if (sdArray != null && sdArray.Length > 0)
            {
                SetSprite(sdArray[0], isFlip, row, col, layerName);
            }
        }
    }

    public void SetSprite(SpriteData spriteData, bool flipX, int row, int col, string layerName)
    {
        armyRender.sprite = spriteData.sprite;
        armyRender.flipX = flipX;
        armyRender.sortingLayerName = layerName;
        // Adds row times the row spacing to x and col times the column spacing to z. The offset is
        // added to the current local position, so that position is treated as the grid origin.
        Vector3 pos = transform.localPosition;
        pos.x += row * DatabaseManager.ArmyDatabase.armyrowSpace;
        pos.z += col * DatabaseManager.ArmyDatabase.armycolSpace;
        transform.localPosition = pos;
        // Turns the sprite to the camera's forward direction so it faces the view.
        armyRender.transform.forward = GameMain.MainCamera.transform.forward;
    }

    public void Clear()
    {
        // Returns the prefab to the pool before dropping the references. The sprite is cleared so
        // a pooled renderer keeps no old frame.
        PoolManager.Instance.AddToPool("Prefabs/HomeArmy", gameObject);
        gameObject = null;
        transform = null;
        armyRender.sprite = null;
        armyRender = null;
    }

    public static HomeArmy GetArmy(Transform container)
    {
        HomeArmy ha = null;
        if (armyPool.Count > 0)
        {
            ha = armyPool.Pop();
        }
        else
        {
            ha = new HomeArmy();
        }
        ha.Init(container);
        return ha;
    }

    public static void AddToPool(HomeArmy army)
    {
        army.Clear();
        armyPool.Push(army);
    }


    public static void Dispose()
    {

    }
}

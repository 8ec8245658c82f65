/*
 * Wraps one colored hex-cell overlay and keeps idle instances in a static stack shared by every
 * caller. Create reuses or instantiates an instance and sets its type, SetPosition places and
 * shows it, and Remove hides it and pushes it back. Clear destroys only the idle instances;
 * sprites still in use are untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapGridSprite
{
    private MapGridSpriteType type;
    private GameObject mGameObject;
    private Transform mTransform;
    private Transform spriteTransform;
    private SpriteRenderer mSprite;

    /// <summary>
    /// One pool for all owners: sprites released by any caller can be handed to any other.
    /// </summary>
    private static Stack<MapGridSprite> pools = new Stack<MapGridSprite>();

    public MapGridSprite(Transform container)
    {
        mGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Map/MapGridSprite"));
        mTransform = mGameObject.transform;
        mTransform.parent = container;
        spriteTransform = mTransform.Find("Object");
        mSprite = spriteTransform.GetComponent<SpriteRenderer>();
    }

    public static MapGridSprite Create(MapGridSpriteType type, Transform container)
    {
        MapGridSprite mapGridSprite;
        if (pools.Count > 0)
        {
            mapGridSprite = pools.Pop();
            mapGridSprite.mTransform.parent = container;
        }
        else
        {
            mapGridSprite = new MapGridSprite(container);
        }
        mapGridSprite.Type = type;
        return mapGridSprite;
    }

    public MapGridSpriteType Type
    {
        get
        {
            return type;
        }
        set
        {
            // Sprite and layout are reloaded only on a change of type; Remove resets the type to
            // None, so a reused instance reloads for its next type. Black cells scale to 1.27,
            // others to 1.18.
            if (type != value)
            {
                type = value;
                mGameObject.name = type.ToString();
                SpriteData spriteData = ResourceManager.instance.GetSpriteData("MapRes", "Tex_MapGrid" + type.ToString());
                mSprite.sprite = spriteData.sprite;
                float scale = type == MapGridSpriteType.Black ? 1.27f : 1.18f;
                spriteTransform.localPosition = new Vector3((spriteData.ox * 0.01f - spriteData.sw * 0.005f) * scale, 0.01f, (spriteData.oy * 0.01f - spriteData.sh * 0.005f) * scale);
                spriteTransform.localScale = new Vector2(scale, scale);
            }
        }
    }

    public void SetPosition(int posX, int posY)
    {
        Vector3 pos;
        pos.y = 0f;
        HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
        mTransform.position = pos;
        mGameObject.name = type.ToString() + "_" + posX + "_" + posY;
        mGameObject.SetActive(true);
    }

    public void SetAlpha(float alpha)
    {
        Color color = mSprite.color;
        color.a = alpha;
        mSprite.color = color;
    }

    /// <summary>
    /// The caller must drop its reference after Remove, since Create may hand this same instance
    /// out again.
    /// </summary>
    public void Remove()
    {
        type = MapGridSpriteType.None;
        mGameObject.SetActive(false);
        pools.Push(this);
    }

    public void Dispose()
    {
        mSprite = null;
        spriteTransform = null;
        mTransform = null;
        if (mGameObject != null)
        {
            MonoBehaviour.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }

    public static void Clear()
    {
        while (pools.Count > 0)
        {
            MapGridSprite mapGridSprite = pools.Pop();
            mapGridSprite.Dispose();
            mapGridSprite = null;
        }
    }
}

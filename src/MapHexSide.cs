/// <summary>
/// Shows one map sprite built from "MapRes" sprite data and reuses instances through a static stack
/// shared by every MapHexSide. Create takes a pooled instance or builds a new one. SetData loads
/// the sprite, places it and activates it. Remove hides it and pushes it back for the next Create.
/// Clear disposes only the pooled instances, so instances still on screen are left alone.
/// </summary>
public class MapHexSide
{
    private UnityEngine.GameObject mGameObject;
    private UnityEngine.Transform mTransform;
    private UnityEngine.Transform spriteTransform;
    private UnityEngine.SpriteRenderer mSprite;

    public MapHexSide(UnityEngine.Transform container)
    {
        mGameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Map/MapGridSprite"));
        mTransform = mGameObject.transform;
        mTransform.parent = container;

        // The prefab needs a child named "Object" that holds the SpriteRenderer; the sprite is
        // tinted white at half alpha.
        spriteTransform = mTransform.Find("Object");
        mSprite = spriteTransform.GetComponent<UnityEngine.SpriteRenderer>();

        UnityEngine.Color c = UnityEngine.Color.white;
        c.a = 0.5f;
        mSprite.color = c;
    }

    private static System.Collections.Generic.Stack<MapHexSide> pools = new System.Collections.Generic.Stack<MapHexSide>();
    /// <summary>
    /// A pooled instance keeps the parent it was first built with, because container is only used
    /// when the stack is empty.
    /// </summary>
    public static MapHexSide Create(UnityEngine.Transform container)
    {
        MapHexSide mapHexSide;

        if (pools.Count > 0)
        {
            mapHexSide = pools.Pop();
        }
        else
        {
            mapHexSide = new MapHexSide(container);
        }

        return mapHexSide;
    }

    public void SetData(string resName, ref UnityEngine.Vector3 pos)
    {
        SpriteData spriteData = ResourceManager.instance.GetSpriteData("MapRes", resName);
        mSprite.sprite = spriteData.sprite;

        UnityEngine.Vector3 offset;
        // Offsets scale ox and oy by 0.01 and subtract half of sw or sh at the same scale, e.g. ox
        // 40 and sw 100 give 0.4 - 0.5 = -0.1. The y of 0.01 lifts the sprite slightly above the
        // root.
        offset.x = spriteData.ox * 0.01f - spriteData.sw * 0.005f;
        offset.y = 0.01f;
        offset.z = spriteData.oy * 0.01f - spriteData.sh * 0.005f;
        spriteTransform.localPosition = offset;
        mTransform.position = pos;
        mGameObject.name = resName;

        mGameObject.SetActive(true);
    }

    public void Remove()
    {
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
            UnityEngine.Object.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }

    public static void Clear()
    {
        while (pools.Count > 0)
        {
            MapHexSide mapHexSide = pools.Pop();
            mapHexSide.Dispose();
            mapHexSide = null;
        }
    }
}

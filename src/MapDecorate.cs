/*
 * Wraps one decoration sprite on the map. The constructor instantiates a prefab under a container
 * and tilts its sprite child, and SetData fills and places it from a decoration grid entry. Clear
 * hides it for reuse, and Dispose destroys it.
 */
using UnityEngine;

public class MapDecorate
{
    private GameObject mGameObject;
    private Transform mTransform;

    private Transform spriteTransform;
    private SpriteRenderer mSprite;

    public MapDecorate(Transform container)
    {
        mGameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Map/MapGridSprite"));
        mTransform = mGameObject.transform;
        mTransform.parent = container;

        spriteTransform = mTransform.Find("Object");
        spriteTransform.gameObject.layer = mGameObject.layer;
        // The child shares the root's layer, is tilted 60 degrees about x, and is drawn on the
        // "Decorate" sorting layer.
        spriteTransform.localRotation = Quaternion.Euler(60, 0, 0);
        mSprite = spriteTransform.GetComponent<SpriteRenderer>();
        mSprite.sortingLayerName = "Decorate";
    }

    //设置数据
    public void SetData(MapDecorateGrid mapDecorateGrid, ref Vector3 pos, ref string name)
    {
		SpriteData spiriteData = ResourceManager.instance.GetSpriteData(mapDecorateGrid.atlasName, mapDecorateGrid.resId);
		// On a missing sprite the object is left as it was, so a pooled instance, which was
		// already cleared, stays hidden.
		if (spiriteData == null)
		{
			Debuger.LogError("没有这个装饰 id=" + mapDecorateGrid.resId);
			return;
		}

		mSprite.sprite = spiriteData.sprite;
        float scale = 0.5f;
        Vector3 offset;
        // Offset is ox·0.01 minus half of sw·0.01, then halved by scale: ox 40 and sw 100 give
        // (0.4 − 0.5)·0.5 = −0.05, and y is lifted by 0.01.
        offset.x = (spiriteData.ox * 0.01f - spiriteData.sw * 0.005f) * scale;
        offset.y = 0.01f;
        offset.z = (spiriteData.oy * 0.01f - spiriteData.sh * 0.005f) * scale;
        spriteTransform.localPosition = offset;

        Vector2 v;
        v.x = v.y = scale;
        // The Vector2 converts to a Vector3 with z = 0.
        spriteTransform.localScale = v;

        mTransform.position = pos;
        mGameObject.name = mapDecorateGrid.atlasName +"_"+ name;
        mGameObject.SetActive(true);
    }

    //清除地块
    public void Clear()
    {
        mSprite.sprite = null;
        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        Clear();

        spriteTransform = null;
        mSprite = null;
        mTransform = null;

        if (mGameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
}

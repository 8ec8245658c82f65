/*
 * Provides the single pulsing yellow marker for the selected cell. The constructor loads it hidden
 * under the container, SetPosition moves it onto a hex cell and shows it, and CancelEffect hides
 * it. Update, which its owner must call every frame, fades its alpha back and forth.
 */
using UnityEngine;
public class MapGridSelect
{
    private Transform mTransform;
    private GameObject mGameObject;
    private SpriteRenderer mSprite;
    private Color color;
    private float alpha;
    private bool isAdd;

    public MapGridSelect(Transform container)
    {
        mGameObject = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/Map/MapGridSprite"));
        mTransform = mGameObject.transform;
        mTransform.parent = container;
        Transform spriteTransform = mTransform.Find("Object");
        mSprite = spriteTransform.GetComponent<SpriteRenderer>();
        SpriteData spriteData = ResourceManager.instance.GetSpriteData("MapRes", "Tex_MapGridYellow");
        mSprite.sprite = spriteData.sprite;
        float scale = 1.5f;
        // Offsets the sprite by its data offsets minus half its size, in hundredths, scaled by
        // 1.5, and lifts it 0.01 above the ground.
        spriteTransform.localPosition = new Vector3((spriteData.ox * 0.01f - spriteData.sw * 0.005f) * scale, 0.01f, (spriteData.oy * 0.01f - spriteData.sh * 0.005f) * scale);
        spriteTransform.localScale = new Vector2(scale, scale);
        color = new Color(1f, 1f, 1f, 0.6f);
        mGameObject.SetActive(false);
    }

    /// <summary>
    /// alpha starts at 0 with isAdd false, so the first call drops it to -0.02 and turns it upward.
    /// It then swings between about 0.6 and 0.1 in 0.02 steps, about 25 calls per swing.
    /// </summary>
    public void Update()
    {
        if (isAdd)
        {
            alpha += 0.02f;
            if (alpha >= 0.6f)
            {
                isAdd = false;
            }
        }
        else
        {
            alpha -= 0.02f;
            if (alpha <= 0.1f)
            {
                isAdd = true;
            }
        }
        color.a = alpha;
        mSprite.color = color;
    }

    public void SetPosition(int gx, int gy)
    {
        Vector3 pos;
        pos.y = 0f;
        HexUtils.GridToWorld(gx, gy, out pos.x, out pos.z);
        mTransform.position = pos;
        mGameObject.SetActive(true);
    }

    public void CancelEffect()
    {
        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        mSprite = null;
        mTransform = null;
        if (mGameObject != null)
        {
            MonoBehaviour.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
}

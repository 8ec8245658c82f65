/*
 * Shows the floating feedback when a resource is collected: a tip with the amount, a number of
 * effect objects scaled to the amount, an optional donation tip and repeated sounds. Tips and
 * effects come from the pool and are tracked in two lists, so ClearHarvestItem can return them
 * under the same keys GetAtPool looks up. Init stores the four resource icon transforms and
 * enables their scale tweens.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceHarvestManager
{
    public static readonly ResourceHarvestManager Instance = new ResourceHarvestManager();

    /// <summary>
    /// 图片路径
    /// </summary>
    public Transform goldIcon_Trans = null;
    public Transform woodIcon_Trans = null;
    public Transform stoneIcon_Trans = null;
    public Transform ironOreIcon_Trans = null;

    /// <summary>
    /// 缩小放大效果
    /// </summary>
    public TweenScale goldTween = null;
    public TweenScale woodTween = null;
    public TweenScale stoneTween = null;
    public TweenScale ironTween = null;

    public List<GameObject> listTips = new List<GameObject>();                  //所有数据提示
    public List<GameObject> listEffections = new List<GameObject>();            //所有数据特效

    public void Init(Transform goldIcon_Trans, Transform woodIcon_Trans, Transform stoneIcon_Trans, Transform ironOreIcon_Trans)
    {
        this.goldIcon_Trans = goldIcon_Trans;
        this.woodIcon_Trans = woodIcon_Trans;
        this.stoneIcon_Trans = stoneIcon_Trans;
        this.ironOreIcon_Trans = ironOreIcon_Trans;

        // Each icon must carry a TweenScale, or GetComponent returns null and enabling it throws.
        goldTween = goldIcon_Trans.GetComponent<TweenScale>();
        goldTween.enabled = true;
        woodTween = woodIcon_Trans.GetComponent<TweenScale>();
        woodTween.enabled = true;
        stoneTween = stoneIcon_Trans.GetComponent<TweenScale>();
        stoneTween.enabled = true;
        ironTween = ironOreIcon_Trans.GetComponent<TweenScale>();
        ironTween.enabled = true;
    }

    /// <summary>
    /// 数据变量
    /// </summary>
    /// <param name="type">资源类型金币铁矿等</param>
    /// <param name="homeBuild">城市建筑</param>
    /// <param name="value">收获量</param>
    public void CreateResourceHarvest(eProperty type, Transform homeBuild , int value = 1, int limit = 1, int donate = 0 , bool isDouble = false)
    {
        Transform parent = UIManager.Instance.GetLayerTransform(UILayer.Default);
        GameObject go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestTip", null);
        TransformUtil.Reset(go.transform, parent);
        listTips.Add(go);
        // The effect count grows with the square root of value over limit: value equal to limit
        // gives sqrt(225) = 15, and a quarter of it gives sqrt(56.25), truncated to 7; a zero
        // ratio gives 0, which is raised to 1.
        float temp = (float)value / (float)limit;
        int copies = (int)Mathf.Sqrt(temp * 225f);
        if (copies <= 0) copies = 1;
        go.GetComponent<ResourceHarvestTip_Controller>().SetTip(type, value.ToString(), homeBuild , isDouble, "FFCB17", 30);

        for (int i = 0; i < copies; i++)
        {
            GameObject effect = PoolManager.Instance.GetAtPool("View", "ResourceHarvestEffect", null);
            TransformUtil.Reset(effect.transform, parent);
            listEffections.Add(effect);
            effect.GetComponent<ResourceHarvestEffect_Controller>().SetEffect(type, homeBuild , i);
        }

        if (donate > 0)
        {
            // The donation tip is parented when it is fetched and is not added to the tracked
            // lists, so ClearHarvestItem does not return it.
            GameObject donateGo = PoolManager.Instance.GetAtPool("View", "HarvestDonteTip", parent);
            donateGo.GetComponent<HarvestDonteTip>().SetTip(donate, homeBuild);
        }

        PlaySound(type, copies);
    }

    private void PlaySound(eProperty type , int showIndex)
    {
        // Sound plays scale with the effect count: 15 copies give 4.5, which Mathf rounds half to
        // even, giving 4; 1 copy gives 0.3, rounded to 0 and clamped up to 1; the cap is 5.
        int playTimes = Mathf.RoundToInt(showIndex * 0.3f);
        playTimes = Mathf.Clamp(playTimes, 1, 5);
        TimerManager.instance.Add((value) => { DrawResSound(type); }, 0.25f, playTimes, true);
    }

    private void DrawResSound(eProperty type)
    {
        // Each of the four resource types maps to its own sound id; any other type keeps 0 and
        // still calls Play with it.
        int soundId = 0;
        switch (type)
        {
            case eProperty.Gold:
                soundId = 34;
                break;
            case eProperty.Wood:
                soundId = 35;
                break;
            case eProperty.Stone:
                soundId = 36;
                break;
            case eProperty.IronOre:
                soundId = 37;
                break;
        }
        SoundManager.instance.Play(soundId, null);
    }

    public void ClearHarvestItem()
    {
        for (int i = 0; i < listTips.Count; i++)
        {
            PoolManager.Instance.AddToPool("ResourceHarvestTip", listTips[i]);
        }
        // New lists replace the old ones, so the returned objects are no longer tracked.
        listTips = new List<GameObject>();

        for (int i = 0; i < listEffections.Count; i++)
        {
            PoolManager.Instance.AddToPool("ResourceHarvestEffect", listEffections[i]);
        }
        listEffections = new List<GameObject>();
    }
}

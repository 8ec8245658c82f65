/*
 * A single shared manager that creates, updates, pools and loads resources for SimpleAnimation
 * objects. Create takes an object from the pool or instantiates the sprite prefab. Add queues an
 * animation for per-frame Update and, if its resource is missing, requests the load once per id.
 * When message 1011 reports a loaded id, LoadComplete notifies every animation waiting on it.
 * Remove only marks an animation inactive; the next Update moves it into the pool. AnimationCache
 * objects are kept per resource id until RemoveAnimation disposes them.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 动画管理
/// </summary>
public class AnimationManager:IMessage
{
    public static readonly AnimationManager instance = new AnimationManager();
    /// <summary>
    /// One cache per resource id, created on first request once the resource exists.
    /// </summary>
    Dictionary<string, AnimationCache> aniCacheDic;
    List<SimpleAnimation> aniList;
    /// <summary>
    /// Inactive animations, ready to be reused by Create.
    /// </summary>
    Stack<SimpleAnimation> pools;

    /// <summary>
    /// Animations waiting for their resource to finish loading.
    /// </summary>
    List<SimpleAnimation> loadList;
    /// <summary>
    /// Resource ids with a load already requested, so each id is requested only once while pending.
    /// </summary>
    List<string> loadNameList;

    /// <summary>
    /// Parent of removed animations. Its GameObject is inactive, so those animations are hidden.
    /// </summary>
    Transform animationPool;

    Material defaultMat;
    Material customMat;
    /// <summary>
    /// 构造
    /// </summary>
    public AnimationManager()
    {
        aniCacheDic = new Dictionary<string, AnimationCache>();
        aniList = new List<SimpleAnimation>();
        pools = new Stack<SimpleAnimation>();

        loadList = new List<SimpleAnimation>();
        loadNameList = new List<string>();

        GameObject go = new GameObject("Animation");
        go.SetActive(false);
        animationPool = go.transform;
        animationPool.parent = PoolManager.Instance.PoolRoot;

        defaultMat = Resources.Load<Material>("Prefabs/Material/Mat_DefaultSprite");
        customMat = Resources.Load<Material>("Prefabs/Material/Mat_CustomSprite");

        // Registers for message 1011, whose first data item RecvMsg reads as the loaded resource
        // id.
        Message.instance.Add(1011, this);
    }
    /// <summary>
    /// 资源加载完毕
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    public void RecvMsg(int cmd, params object[] data)
    {
        LoadComplete((string)data[0]);
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        if (aniList.Count > 0)
        {
            SimpleAnimation tation;
            float time = Time.deltaTime;
            // The index advances only when nothing is removed, because RemoveAt shifts the next
            // item into slot i.
            for (int i = 0; i < aniList.Count; )
            {
                tation = aniList[i];
                // state is cleared by Remove or Dispose, and the item leaves the list only here.
                if (!tation.state)
                {
                    aniList.RemoveAt(i);
                    AddToPool(tation);
                    continue;
                }
                else
                {
                    tation.Update(time);
                    i++;
                }
            }
        }
    }
    /// <summary>
    /// 创建一个动画
    /// </summary>
    /// <param name="isDefault">是否是默认材质</param>
    /// <returns></returns>
    public SimpleAnimation Create(bool isDefault = true)
    {
        SimpleAnimation tation;
        if (pools.Count > 0)
        {
            tation = pools.Pop();
        }
        else
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Building/SpriteAnimation"), Vector3.zero, Quaternion.identity);
            // New animations have no completion or frame callbacks.
            tation = new SimpleAnimation(null, null);
            tation.ATransform = go.transform;
        }
        // Both pooled and new objects are cleared before use, and then given the default or custom
        // material.
        tation.Clear();
        tation.SetMaterial(isDefault ? defaultMat : customMat);
        return tation;
    }
    /// <summary>
    /// 添加动画
    /// </summary>
    /// <param name="animation"></param>
    public void Add(SimpleAnimation animation)
    {
        // Adding an animation that is already in the list does not add it again.
        if (aniList.IndexOf(animation) == -1)
        {
            aniList.Add(animation);
        }
        if (!ResourceManager.instance.HasResource(animation.ID))
        {
            if (loadList.IndexOf(animation) == -1)
            {
                loadList.Add(animation);
            }
            if (loadNameList.IndexOf(animation.ID) == -1)
            {
                loadNameList.Add(animation.ID);
                // The load is requested only for the first animation that needs this id.
                LoadManager.instance.Load(animation.ID, null, false);
            }
        }
    }
    /// <summary>
    /// 移除动画
    /// </summary>
    /// <param name="animation"></param>
    public void Remove(SimpleAnimation animation)
    {
        animation.state = false;
        animation.Layer = 0;
        // Parenting under the inactive pool object hides the animation until it is reused.
        animation.ATransform.parent = animationPool;
        loadList.Remove(animation);
        // Removing the id means a later Add for the same id requests the load again.
        loadNameList.Remove(animation.ID);
    }
    
    /// <summary>
    /// 获得动画缓存
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public AnimationCache GetAnimationCache(string id)
    {
        // Returns null until the resource is loaded; the cache is built only once per id.
        if (ResourceManager.instance.HasResource(id))
        {
            AnimationCache cache;
            if (!aniCacheDic.TryGetValue(id, out cache))
            {
                cache = new AnimationCache(id);
                aniCacheDic.Add(id, cache);
            }
            return cache;
        }
        return null;
    }
    /// <summary>
    /// 删除动画
    /// </summary>
    /// <param name="id"></param>
    public void RemoveAnimation(string id)
    {
        AnimationCache cache;
        if (aniCacheDic.TryGetValue(id, out cache) == true)
        {
            aniCacheDic.Remove(id);
            cache.Dispose();
            cache = null;
        }
        // The resource is removed even when no cache had been created for it.
        ResourceManager.instance.RemoveResource(id);
    }
    /// <summary>
    /// 清除全部
    /// </summary>
    public void Clear()
    {
        loadList.Clear();
        loadNameList.Clear();

        // Clear disposes both active and pooled animations but keeps the caches.
        for (int i = 0, imax = aniList.Count; i < imax; i++)
        {
            aniList[i].Dispose();
        }
        aniList.Clear();
        while (pools.Count > 0)
        {
            pools.Pop().Dispose();
        }
        pools.Clear();
    }
    /// <summary>
    /// 加载完成
    /// </summary>
    /// <param name="resId"></param>
    void LoadComplete(string resId)
    {
        SimpleAnimation aa;
        int count = loadList.Count;
        // count shrinks with each removal so the loop bound matches the list.
        for (int i = 0; i < count;)
        {
            aa = loadList[i];
            if (aa.ID == resId)
            {
                loadList.RemoveAt(i);
                count -= 1;
                // The animation is taken off the wait list before being notified.
                aa.LoadComplete();
            }
            else
            {
                i++;
            }
        }
        loadNameList.Remove(resId);
    }
    /// <summary>
    /// 添加到池
    /// </summary>
    /// <param name="animation"></param>
    void AddToPool(SimpleAnimation animation)
    {
        animation.Clear();
        pools.Push(animation);
    }
}

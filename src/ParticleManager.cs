/*
 * Plays particle effect prefabs loaded from Resources and reuses both their GameObjects and their
 * ParticleEntity records. Create hands out a pooled clone for the id or instantiates a new one,
 * optionally scaling its particle systems. The core Add overload then parents, places and
 * activates the effect, records it by id, and starts its systems. Effects with a positive end time
 * are also kept in particles, so that Update can pass expired ones to Remove. Remove either
 * destroys the object or deactivates it under a hidden pool root, and in both cases the record
 * returns to the record pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParticleManager
{
    public static readonly ParticleManager instance = new ParticleManager();

    /// <summary>
    /// The pools are ParticleEntity records ready for reuse, and inactive GameObjects keyed by
    /// effect id.
    /// </summary>
    private Stack<ParticleEntity> pools;
    private Dictionary<string, Stack<GameObject>> poolDic;
    /// <summary>
    /// particleDic holds every playing effect grouped by id. particles holds only the effects with
    /// a positive end time, which Update checks for expiry.
    /// </summary>
    private Dictionary<string, List<ParticleEntity>> particleDic;
    private List<ParticleEntity> particles;

    /// <summary>
    /// 特效对象池
    /// </summary>
    private Transform particlePool;

    /// <summary>
    /// 特效管理类构造函数
    /// </summary>
    public ParticleManager()
    {
        pools = new Stack<ParticleEntity>();
        poolDic = new Dictionary<string, Stack<GameObject>>();
        particleDic = new Dictionary<string, List<ParticleEntity>>();
        particles = new List<ParticleEntity>();

        // The hidden "Particle" object is inactive, so pooled effects parented under it stay
        // inactive in the hierarchy. It is placed under the PoolManager root.
        GameObject obj = new GameObject("Particle");
        obj.SetActive(false);
        particlePool = obj.transform;
        particlePool.parent = PoolManager.Instance.PoolRoot;
    }

    /// <summary>
    /// 特效管理类逻辑更新方法
    /// </summary>
    public void Update()
    {
        ParticleEntity data;
        int count = particles.Count;
        int i = 0;
        while (i < count)
        {
            data = particles[i];
            //特效根据离开的时间判定是否具有播放完成的状态出现了时间的情况
            if (data != null && data.time > 0f && Time.realtimeSinceStartup > data.time)
            {
                Remove(data);
                // Remove takes the record out of particles, so the next entry shifts into index i.
                // That is why count is decremented and i is not.
                count--;
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// 根据特效名称加载资源并播放
    /// </summary>
    public ParticleEntity Add(string package, string id, float time, Transform parent, bool isDestroy = false, bool isAdjust = false)
    {
        GameObject gameObject = Create(package, id, isAdjust);
        if (gameObject != null)
        {
            Transform transform = gameObject.transform;
            // This overload reuses the clone's own local position and rotation, which a fresh
            // instance takes from its prefab.
            return Add(package, id, gameObject, time, parent, transform.localPosition, transform.localRotation, isDestroy);
        }
        return null;
    }

    /// <summary>
    /// 根据特效名称加载资源并播放
    /// </summary>
    public ParticleEntity Add(string package, string id, float time, Transform parent, Vector3 position, bool isDestroy, bool isAdjust = false)
    {
        GameObject gameObject = Create(package, id, isAdjust);
        if (gameObject != null)
        {
            return Add(package, id, gameObject, time, parent, position, gameObject.transform.localRotation, isDestroy);
        }
        return null;
    }

    /// <summary>
    /// 根据特效名称加载资源并播放
    /// </summary>
    public ParticleEntity Add(string package, string id, float time, Transform parent, Vector3 position, Quaternion rotation, bool isDestroy, bool isAdjust = false)
    {
        GameObject gameObject = Create(package, id, isAdjust);
        if (gameObject != null)
        {
            return Add(package, id, gameObject, time, parent, position, rotation, isDestroy);
        }
        return null;
    }

    /// <summary>
    /// 播放特效对象方法
    /// </summary>
    public ParticleEntity Add(string package, string id, GameObject gameObject, float time, Transform parent, Vector3 position, Quaternion rotation, bool isDestroy)
    {
        if (gameObject != null)
        {
            ParticleEntity data;
            if (pools.Count > 0)
                data = pools.Pop();
            else
                data = new ParticleEntity();
            // The record may be freshly made or taken from the record pool. psList is only
            // collected when it is unset, and AddToPool and DestroyParticle both null it before
            // pooling the record.
            data.Clear();
            data.package = package;
            data.id = id;
            if (data.psList == null)
                data.psList = gameObject.GetComponentsInChildren<ParticleSystem>();

            //根据第一次播放自动获取播放时间
            if (time == 0f)
                time = GetParticleSystemTime(data);

            data.transform = gameObject.transform;
            data.gameObject = gameObject;
            data.isDestroy = isDestroy;

            // The parent and the local placement are set before SetActive(true) and Play, so the
            // effect starts playing in its final place.
            data.transform.parent = parent;
            data.transform.localPosition = position;
            data.transform.localRotation = rotation;

            data.gameObject.SetActive(true);

            List<ParticleEntity> list;
            if (!particleDic.TryGetValue(id, out list))
            {
                list = new List<ParticleEntity>();
                particleDic.Add(id, list);
            }
            list.Add(data);

            //需要销毁的时间大于0
            if (time > 0)
            {
                // An effect with a positive time is stored with an absolute deadline and added to
                // particles, for example now plus 2.5 seconds.
                data.time = Time.realtimeSinceStartup + time;
                particles.Add(data);
            }
            PlayParticle(data);

            return data;
        }
        return null;
    }

    /// <summary>
    /// 根据特效ID创建克隆对象
    /// </summary>
    public GameObject Create(string package, string id, bool isAdjust)
    {
        Stack<GameObject> pools;
        // The object pools are keyed by id alone; the package takes no part in the lookup. A
        // pooled object comes back inactive and is not scaled again, which the caller's Add fixes
        // by activating it.
        if (poolDic.TryGetValue(id, out pools) && pools.Count > 0)
        {
            return pools.Pop();
        }

        GameObject gameObject = (GameObject)GameObject.Instantiate(Resources.Load(package + "/" + id));
        if (gameObject != null)
        {
            // The clone is deactivated while its particle systems are adjusted and then activated
            // again before it is returned.
            gameObject.SetActive(false);

            //相机矫正值
            float adjust = UIManager.UICamera.orthographicSize / 1.2f;
            if (isAdjust)
            {
                ParticleSystem[] pslist = gameObject.GetComponentsInChildren<ParticleSystem>();
                if (pslist != null && pslist.Length > 0)
                {
                    for (int i = 0; i < pslist.Length; i++)
                    {
                        pslist[i].startSize *= adjust;
                        pslist[i].startSpeed *= adjust;
                        pslist[i].startRotation *= adjust;
                    }
                }
            }
            gameObject.SetActive(true);
            return gameObject;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 销毁对象，清除或放入对象池内(注意：当panel被销毁时所有的相关特效需要被销毁)
    /// </summary>
    public void Remove(ParticleEntity data)
    {
        if (data == null)
            return;

        // Records whose object is already gone are only dropped from the lists.
        if (data.gameObject == null)
        {
            particles.Remove(data);
            List<ParticleEntity> stale;
            if (particleDic.TryGetValue(data.id, out stale))
                stale.Remove(data);
            return;
        }

        particles.Remove(data);

        List<ParticleEntity> list;
        if (particleDic.TryGetValue(data.id, out list))
            list.Remove(data);

        //移除特效对象
        if (data.isDestroy)
            DestroyParticle(data);
        else
            AddToPool(data);
    }

    /// <summary>
    /// 清除特效池
    /// </summary>
    public void Clear()
    {
        ParticleEntity data;
        int count = particles.Count;
        // Only effects held in particles, which are those with a positive end time, have their
        // objects destroyed here. The other tracking lists and the record pool are simply emptied.
        for (int i = 0; i < count; i++)
        {
            data = particles[i];
            if (data != null)
            {
                data.psList = null;
                GameObject.DestroyImmediate(data.gameObject);
                data.gameObject = null;
                data.transform = null;
            }
        }
        particles.Clear();

        particleDic.Clear();
        pools.Clear();

        // Every pooled, inactive object is destroyed, so after Clear the next Create for any id
        // instantiates a new object.
        foreach (Stack<GameObject> pool in poolDic.Values)
        {
            while (pool.Count > 0)
                GameObject.DestroyImmediate(pool.Pop());
        }
        poolDic.Clear();
    }

    /// <summary>
    /// 播放粒子特效
    /// </summary>
    void PlayParticle(ParticleEntity data)
    {
        ParticleSystem ps;
        int count = data.psList.Length;
        for (int i = 0; i < count; i++)
        {
            ps = data.psList[i];
            // Systems that are already playing are left alone, so a child system that another call
            // has started is not restarted.
            if (!ps.isPlaying)
                ps.Play();
        }
    }

    /// <summary>
    /// 销毁方法
    /// </summary>
    void DestroyParticle(ParticleEntity data)
    {
        data.transform = null;
        data.psList = null;
        GameObject.DestroyImmediate(data.gameObject);

        data.gameObject = null;
        data.Clear();
        // The record survives and goes back to the record pool even though its GameObject has been
        // destroyed.
        pools.Push(data);
    }

    /// <summary>
    /// 放入对象池
    /// </summary>
    void AddToPool(ParticleEntity data)
    {
        // This local variable is the per-id GameObject stack. It hides the field of the same name,
        // which is why the record is later pushed through this.pools.
        Stack<GameObject> pools;
        if (!poolDic.TryGetValue(data.id, out pools))
        {
            pools = new Stack<GameObject>();
            poolDic.Add(data.id, pools);
        }

        data.psList = null;
        pools.Push(data.gameObject);
        data.gameObject.SetActive(false);

        // The object is reparented under the inactive pool root, so it no longer follows the
        // parent it played under.
        data.transform.parent = particlePool;
        data.Clear();

        this.pools.Push(data);
    }

    /// <summary>
    /// 根据特效entity获取粒子的播放时间
    /// </summary>
    float GetParticleSystemTime(ParticleEntity data)
    {
        float time;
        float result = 0f;

        int count = data.psList.Length;
        ParticleSystem ps;
        for (int i = 0; i < count; i++)
        {
            ps = data.psList[i];
            // Only systems with emission enabled count toward the effect's lifetime, and the
            // longest of them wins.
            if (ps.emission.enabled)
            {
                //是否是循环播放的是则没有退出时间
                if (ps.loop)
                    return -1f;
                if (ps.emission.rate.constantMax <= 0)
                    time = ps.startDelay + ps.startLifetime;
                else
                    time = ps.startDelay + Mathf.Max(ps.duration, ps.startLifetime);
                if (time > result)
                    result = time;
            }
        }
        return result;
    }
}

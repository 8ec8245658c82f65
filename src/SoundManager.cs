/*
 * Plays audio clips on pooled GameObjects that carry an AudioSource, and tracks each playing sound
 * as a SoundEntity. Entities are kept in a flat list for Update and grouped by clip id for the
 * per-id calls. The core Play overload loads the clip, fills a pooled entity, starts it and
 * registers it. Stop, the music and sound switches, and timed expiry only mark or detect finished
 * entities. Update then unregisters them, returns them to the pool and runs completion callbacks.
 * Init must supply the parent transform before the first sound plays, because new audio objects
 * are parented to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// In a playing entity, time is an absolute real-time end, or -1 for a looping sound. isRemove
/// marks the entity for removal on the next Update.
/// </summary>
public class SoundEntity
{
    /// <summary>
    /// 名称
    /// </summary>
    public string id;
    /// <summary>
    /// 类型
    /// </summary>
    public SoundType type;
    /// <summary>
    /// 音源
    /// </summary>
    public GameObject soundObj;
    /// <summary>
    /// 音频组件
    /// </summary>
    public AudioSource source;
    /// <summary>
    /// 播放时间
    /// </summary>
    public float time;
    /// <summary>
    /// 是否暂停
    /// </summary>
    public bool isPause;
    /// <summary>
    /// 是否移除
    /// </summary>
    public bool isRemove;
    /// <summary>
    /// 回调
    /// </summary>
    public SoundManager.SoundCallBack callBack;
}

public class SoundManager
{
    public static readonly SoundManager instance = new SoundManager();

    /// <summary>
    /// 音频对象池
    /// </summary>
    private Stack<SoundEntity> pools;
    /// <summary>
    /// soundDic maps each clip id to the entities playing it. sounds holds every active or paused
    /// entity and is the list that Update walks.
    /// </summary>
    private Dictionary<string, List<SoundEntity>> soundDic;
    private List<SoundEntity> sounds;

    /// <summary>
    /// 声音总音量
    /// </summary>
    public float volume = 1f;
    /// <summary>
    /// 是否音乐开
    /// </summary>
    private bool isMusic = true;
    /// <summary>
    /// 是否声音开
    /// </summary>
    private bool isSound = true;
    /// <summary>
    /// 音频的父节点
    /// </summary>
    private Transform transform;

    public SoundManager()
    {
        pools = new Stack<SoundEntity>();
        soundDic = new Dictionary<string, List<SoundEntity>>();
        sounds = new List<SoundEntity>();
    }

    public void Init(Transform transform)
    {
        this.transform = transform;
    }

    /// <summary>
    /// 声音管理器更新方法
    /// </summary>
    public void Update()
    {
        List<SoundEntity> list;
        SoundEntity data;
        SoundCallBack callBack = null;
        int count = sounds.Count;
        int i = 0;
        while (i < count)
        {
            data = sounds[i];
            // isRemove is set by Stop and by switching a type off. Time expiry applies only when
            // time is positive and the entry is not paused, so looping sounds (time -1) end only through isRemove.
            if (data.isRemove || (!data.isPause && data.time > 0 && Time.realtimeSinceStartup > data.time))
            {
                // The callback is read before AddToPool clears it. It is skipped for entities that
                // were stopped, so only sounds that ran to the end report completion.
                callBack = data.isRemove ? null : data.callBack;
                sounds.RemoveAt(i);
                if (soundDic.TryGetValue(data.id, out list))
                    list.Remove(data);
                count--;
                AddToPool(data);
                // The callback runs after the entity has been unregistered and pooled. A sound the
                // callback starts is appended past the saved count and is first checked on the
                // next Update.
                if (callBack != null)
                {
                    callBack();
                    callBack = null;
                }
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// 播音乐开关
    /// </summary>
    public bool IsMusic
    {
        get { return isMusic; }
        set
        {
            isMusic = value;
            // Turning music off only flags the current music for removal on the next Update.
            // Turning it back on does not restart anything.
            if (!isMusic)
                Stop(SoundType.Music);
        }
    }

    /// <summary>
    /// 播音效开关
    /// </summary>
    public bool IsSound
    {
        get { return isSound; }
        set
        {
            isSound = value;
            if (!isSound)
                Stop(SoundType.Sound);
        }
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(int id, SoundCallBack callBack = null)
    {
        // Sounds played by config id always use the Sound type, so the sound switch governs them.
        SoundConfig config = ConfigManager.Instance.GetConfig<SoundConfig>(id);
        if (config != null)
            return Play(config.name, SoundType.Sound, config.priority, callBack);
        return null;
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, int priority = 0, SoundCallBack callBack = null)
    {
        return Play(id, type, false, volume, 1f, priority, callBack);
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, bool loop, float volume, int priority = 0, SoundCallBack callBack = null)
    {
        return Play(id, type, loop, volume, 1f, priority, callBack);
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, bool loop, int priority = 0, SoundCallBack callBack = null)
    {
        return Play(id, type, loop, volume, 1f, priority, callBack);
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, Vector3 position, bool loop, float volume, float pitch, int priority, SoundCallBack callBack = null)
    {
        SoundEntity data = Play(id, type, loop, volume, pitch, priority, callBack);
        if (data != null)
            data.soundObj.transform.position = position;
        return data;
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, Transform transform, bool loop, float volume, float pitch, int priority, SoundCallBack callBack = null)
    {
        SoundEntity data = Play(id, type, loop, volume, pitch, priority, callBack);
        if (data != null)
        {
            Transform obj = data.soundObj.transform;
            // The audio object stays under this parent while it is pooled and reused later,
            // because the core Play only sets the parent of newly created objects.
            obj.parent = transform;
            obj.position = transform.position;
        }
        return data;
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    public SoundEntity Play(string id, SoundType type, bool loop, float volume, float pitch, int priority, SoundCallBack callBack)
    {
        // When a type is switched off, nothing is played or registered, and the caller receives
        // null.
        if (type == SoundType.Music && !isMusic)
            return null;
        if (type == SoundType.Sound && !isSound)
            return null;

        float begin = Time.realtimeSinceStartup;
        // The clip is looked up under the "Sound" folder in Resources first. The resource
        // manager's cache is only tried if that lookup fails.
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + id);
        if (clip == null)//缓存里没有这个对象将不会被加载
            clip = ResourceManager.instance.GetResource<AudioClip>("Sound", id);
        if (clip != null)
        {
            SoundEntity data = GetAtPool();
            data.id = id;
            data.type = type;
            data.isPause = false;
            // The end time is the clip length divided by the absolute pitch. Example: a 3-second
            // clip at pitch 1.5 or -1.5 ends 2 seconds from now.
            data.time = loop ? -1 : Time.realtimeSinceStartup + clip.length / Mathf.Abs(pitch);
            data.callBack = callBack;

            GameObject obj = data.soundObj;
            // A pooled entity keeps its GameObject and AudioSource. An entity whose objects were
            // destroyed by Clear has them rebuilt here.
            if (obj == null)
            {
                obj = new GameObject();
                obj.transform.parent = transform;
                data.soundObj = obj;
            }
            obj.name = "Audio_" + id;
            obj.SetActive(true);

            AudioSource source = data.source;
            if (source == null)
            {
                source = obj.AddComponent<AudioSource>();
                data.source = source;
            }
            source.clip = clip;
            source.volume = volume;
            source.pitch = pitch;
            source.loop = loop;
            // This is Unity's AudioSource priority, where 0 is the most important and 256 the
            // least.
            source.priority = priority;
            source.Play();
            this.sounds.Add(data);

            List<SoundEntity> list;
            if (!soundDic.TryGetValue(id, out list))
            {
                list = new List<SoundEntity>();
                soundDic.Add(id, list);
            }
            list.Add(data);

            begin = Time.realtimeSinceStartup - begin;
            return data;
        }
        return null;
    }

    /// <summary>
    /// 恢复播放某类型被暂停的声音
    /// </summary>
    public void Play(SoundType type)
    {
        SoundEntity data;
        int count = sounds.Count;
        for (int i = 0; i < count; i++)
        {
            data = sounds[i];
            if (data != null && data.type == type && data.isPause)
            {
                data.soundObj.SetActive(true);
                data.source.UnPause();
                if (data.time > 0)
                    data.time = Time.realtimeSinceStartup + (data.source.clip.length - data.source.time) / Mathf.Abs(data.source.pitch);
                data.isPause = false;
            }
        }
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void Pause(SoundType type)
    {
        SoundEntity data;
        int count = sounds.Count;
        for (int i = 0; i < count; i++)
        {
            data = sounds[i];
            if (data != null && data.type == type && !data.isPause)
            {
                data.source.Pause();
                // Paused entries stay in sounds and soundDic; their end time is recomputed on resume.
                data.soundObj.SetActive(false);
                // Paused entries stay in sounds and in soundDic. Update skips the expiry check for
                // them, so they do not time out while paused.
                data.isPause = true;
            }
        }
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void Pause(string id)
    {
        List<SoundEntity> list;
        if (soundDic.TryGetValue(id, out list))
        {
            SoundEntity data;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                data = list[i];
                if (data != null && !data.isPause)
                {
                    // Pausing by id deactivates the audio object as well. Play(SoundType) resumes
                    // these entries, which recomputes their end time.
                    data.source.Pause();
                    data.soundObj.SetActive(false);
                    data.isPause = true;
                }
            }
        }
    }

    /// <summary>
    /// 停止背景音乐播放
    /// </summary>
    public void Stop(SoundType type)
    {
        SoundEntity data;
        int count = sounds.Count;
        for (int i = 0; i < count; i++)
        {
            data = sounds[i];
            // This only flags the entries, and they are stopped and pooled on the next Update.
            // Until then, IsPlaying still reports them.
            if (data != null && data.type == type)
                data.isRemove = true;
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusic(string id)
    {
        Stop(SoundType.Music);
        // The Stop call above flags only entries that are already in sounds. The new looping track
        // is added afterwards, so it survives the next Update.
        Play(id, SoundType.Music, true, 0.6f, 255, null);
    }

    /// <summary>
    /// 停止某个声音的播放
    /// </summary>
    public void Stop(string id)
    {
        List<SoundEntity> list;
        if (soundDic.TryGetValue(id, out list))
        {
            SoundEntity data;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                data = list[i];
                if (data != null)
                    data.isRemove = true;
            }
            // The id's list is dropped right away, so Update finds no list to prune for these
            // entries, and IsPlaying returns false for the id at once.
            soundDic.Remove(id);
        }
    }

    /// <summary>
    /// 停止某个声音的播放
    /// </summary>
    public void Stop(SoundEntity data)
    {
        data.isRemove = true;
    }

    /// <summary>
    /// 设置所有声音总音量
    /// </summary>
    public void Volume(SoundType type, float value)
    {
        // The new value also becomes the default volume for later plays of every type, not only
        // the type given.
        volume = value;
        SoundEntity data;
        int count = sounds.Count;
        for (int i = 0; i < count; i++)
        {
            data = sounds[i];
            if (data != null && data.type == type)
                data.source.volume = value;
        }
    }

    /// <summary>
    /// 设置某个声音的音量
    /// </summary>
    public void Volume(string id, float value)
    {
        List<SoundEntity> list;
        if (soundDic.TryGetValue(id, out list))
        {
            SoundEntity data;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                data = list[i];
                if (data != null)
                    data.source.volume = value;
            }
        }
    }

    public bool IsPlaying(string id)
    {
        List<SoundEntity> list;
        if (soundDic.TryGetValue(id, out list))
        {
            SoundEntity data;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                data = list[i];
                // A sound counts as playing when it is registered and not paused, even if it is
                // already flagged for removal.
                if (data != null && !data.isPause)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 清除所有的数据
    /// </summary>
    public void Clear()
    {
        // Entities that are playing or paused have their objects destroyed. The pooled records
        // have their objects destroyed too but stay in the pool, so reusing one makes the core
        // Play create a fresh GameObject and AudioSource.
        soundDic.Clear();

        int i;
        int count = sounds.Count;
        for (i = 0; i < count; i++)
            DestroySound(sounds[i]);
        sounds.Clear();

        count = pools.Count;
        SoundEntity[] soundDatas = pools.ToArray();
        for (i = 0; i < count; i++)
            DestroySound(soundDatas[i]);
    }

    /// <summary>
    /// 销毁声音组件
    /// </summary>
    private void DestroySound(SoundEntity soundData)
    {
        if (soundData != null)
        {
            if (soundData.source != null)
            {
                soundData.source.Stop();
                soundData.source.clip = null;
                soundData.source = null;
            }
            if (soundData.soundObj != null)
            {
                GameObject.DestroyImmediate(soundData.soundObj);
                soundData.soundObj = null;
            }
        }
    }

    private void AddToPool(SoundEntity data)
    {
        // The AudioSource and GameObject are kept for reuse. Only the clip is released and the
        // object is deactivated.
        if (data.source != null)
        {
            data.source.Stop();
            data.source.clip = null;
        }
        if (data.soundObj != null)
            data.soundObj.SetActive(false);
        data.isRemove = false;
        data.callBack = null;
        pools.Push(data);
    }

    private SoundEntity GetAtPool()
    {
        if (pools.Count > 0)
            return pools.Pop();
        return new SoundEntity();
    }

    /// <summary>
    /// 声音播放完成回调
    /// </summary>
    public delegate void SoundCallBack();
}

/*
 * Queues resource configs for loading and drives them through pooled Loader components from a
 * per-frame Update. Each Load overload resolves configs, skips ones whose data is already set, and
 * pushes the rest on a stack. With isLoading set, the stack is re-sorted so the highest priority
 * pops first, and queued ids are registered with the progress tracker. Update polls active loaders
 * every frame, starts new ones on even frames and retries failures. Once the queue and the active
 * list are both empty, the most recently supplied callback fires once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LoadManager
{
    public static readonly LoadManager instance = new LoadManager();              //单一实例
    /// <summary>
    /// Upper bound on concurrently active loaders, checked in CheckLoadRes.
    /// </summary>
    private int maxCount = 1;    //加载线程
    private Transform transform;

    private Stack<Loader> pools;   //对象池
    private List<Loader> loaderList;   //加载中列表
    private Stack<ResourceConfig> loadResList;  //加载资源列表
    private Stack<ResourceConfig> loadfailResList;  //加载失败资源列表
    private Progress progress;          //进度条
    private LoadCallBack callBack;

    private Dictionary<string, object> resGroup;
    /// <summary>
    /// Priority of the batch currently loading; while loaders are active, a queued resource of
    /// another priority has to wait.
    /// </summary>
    private int priority;

    public LoadManager()
    {
        pools = new Stack<Loader>();
        loaderList = new List<Loader>();
        loadResList = new Stack<ResourceConfig>();
        loadfailResList = new Stack<ResourceConfig>();
        progress = new Progress();
    }

    public void Init(Transform transform)
    {
        this.transform = transform;
    }

    //获取加载失败列表数量
    public int GetLoadfailResListCount()
    {
        return loadfailResList.Count;
    }

    public void Update()
    {
        CheckLoad();
        // New loads start at most every second frame, while active loaders are polled every frame.
        if (UnityEngine.Time.frameCount % 2 == 0) CheckLoadRes();
    }

    public void SetResGroup()
    {
        string content = ResourceManager.instance.GetResource<string>("ResGroup");
        // Expects a JSON object mapping each group name to an array of resource ids; LoadGroup
        // reads it, so this must run first.
        resGroup = (Dictionary<string, object>)MiniJSON.Json.Deserialize(content);
    }

    public void LoadGroup(string name, LoadCallBack callBack, bool isLoading)
    {
        // Each Load call replaces the stored callback, so only the last caller's callback fires
        // when the whole queue drains.
        this.callBack = callBack;
        ResourceConfig resource;
        Dictionary<string, ResourceConfig> resourceDic = ResourceManager.instance.ResourceDic;
        if (resGroup.ContainsKey(name))
        {
            List<object> list = (List<object>)resGroup[name];
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                if (resourceDic.TryGetValue(list[i].ToString(), out resource))
                {
                    // Prefers a copy already written to persistent storage, falling back to the
                    // streaming assets copy.
                    resource.pathType = FileUtils.Exists(FileUtils.PersistentDataPath(resource.resPath, false)) ? LoadPathType.PersistentDataPath : LoadPathType.StreamingAssetsPath;
                    if (resource.data == null)
                        loadResList.Push(resource);
                }
            }
            if (isLoading && loadResList.Count > 0)
            {
                SetPriority();
                SetResProgress(loadResList);
            }
        }
    }

    public void Load(List<string> resList, LoadCallBack callBack, bool isLoading)
    {
        this.callBack = callBack;
        ResourceConfig resource;
        Dictionary<string, ResourceConfig> resourceDic = ResourceManager.instance.ResourceDic;
        int count = resList.Count;
        for (int i = 0; i < count; i++)
        {
            if (resourceDic.TryGetValue(resList[i], out resource))
            {
                resource.pathType = FileUtils.Exists(FileUtils.PersistentDataPath(resource.resPath, false)) ? LoadPathType.PersistentDataPath : LoadPathType.StreamingAssetsPath;
                if (resource.data == null)
                    loadResList.Push(resource);
            }
        }
        if (isLoading && loadResList.Count > 0)
        {
            SetPriority();
            SetResProgress(loadResList);
        }
    }

    public void Load(List<ResourceConfig> resList, LoadCallBack callBack, bool isLoading)
    {
        this.callBack = callBack;
        int count = resList.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
                loadResList.Push(resList[i]);
            if (isLoading)
            {
                SetPriority();
                SetResProgress(loadResList);
            }
        }
    }

    public void Load(string id, LoadCallBack callBack, bool isLoading)
    {
        this.callBack = callBack;
        ResourceConfig resource;
        Dictionary<string, ResourceConfig> resourceDic = ResourceManager.instance.ResourceDic;
        if (resourceDic.TryGetValue(id, out resource))
        {
            resource.pathType = FileUtils.Exists(FileUtils.PersistentDataPath(resource.resPath, false)) ? LoadPathType.PersistentDataPath : LoadPathType.StreamingAssetsPath;
            if (resource.data == null)
                loadResList.Push(resource);
        }
        if (isLoading && loadResList.Count > 0)
        {
            SetPriority();
            SetResProgress(loadResList);
        }
    }
    
    public void Load(ResourceConfig resource, LoadCallBack callBack, bool isLoading)
    {
        this.callBack = callBack;
        Dictionary<string, ResourceConfig> resourceDic = ResourceManager.instance.ResourceDic;
        // The lookup overwrites the argument with the dictionary's own config for that id; if the
        // id is absent, the short-circuit skips the data check and nothing is queued.
        if (resourceDic.TryGetValue(resource.id, out resource) && resource.data == null)
            loadResList.Push(resource);
        if (isLoading && loadResList.Count > 0)
        {
            SetPriority();
            SetResProgress(loadResList);
        }
    }
    
    public float GetProgress()
    {
        return progress.GetProgress();
    }

    public void SetResProgress(Stack<ResourceConfig> list)
    {
        // Walks the whole queue, including entries queued by earlier calls; Progress.Add ignores
        // ids it already holds.
        foreach (ResourceConfig resource in list)
        {
            progress.Add(resource.id);
        }
    }

    private void SetPriority()
    {
        // ToArray returns items in pop order; after the ascending sort they are pushed back lowest
        // first, so the highest priority ends on top. Example: priorities 3, 1, 2 sort to 1, 2, 3
        // and then pop as 3, 2, 1.
        ResourceConfig[] resList = loadResList.ToArray();
        int count = resList.Length;
        Qsort(resList, 0, count - 1);
        loadResList.Clear();
        for (int i = 0; i < count; i++)
        {
            loadResList.Push(resList[i]);
        }
    }

    /// <summary>
    /// Recursive quicksort by ascending priority with the first element as pivot; equal priorities
    /// keep no fixed order.
    /// </summary>
    private void Qsort(ResourceConfig[] list, int low, int high)
    {
        if (low >= high) return;
        int first = low;
        int last = high;
        ResourceConfig key = list[first];
        while (first < last)
        {
            //此处如果不是大于等于，会导致数据交换不正确。自己调试算法看看就明白了。
            while (first < last && list[last].priority >= key.priority)
                --last;
            list[first] = list[last];
            //将右边比中心点小的数，放到左边
            while (first < last && list[first].priority <= key.priority)
                ++first;
            list[last] = list[first];
            //将左边比中心点大的数，放到右边
        }
        list[first] = key;
        //对基准值的左右两边的量进行快速排序
        Qsort(list, low, first - 1);
        Qsort(list, first + 1, high);
    }

    private void CheckLoad()
    {
        Loader loader;
        ResourceConfig resource;
        int count = loaderList.Count;
        int i = 0;
        // i only advances for a loader still in progress. AddToPool removes finished loaders from
        // loaderList, so the next loader shifts into slot i and count is lowered instead.
        while (i < count)
        {
            loader = loaderList[i];
            resource = (ResourceConfig)loader.data;
            if (loader.State == LoadState.Progress)
            {
                // IsTimeOut also refreshes the loader's Progress value, so it has to run before
                // Progress is read below.
                if (loader.IsTimeOut())
                {
                    Debuger.Log("loader timeout.");
                    loader.Close();
                    count--;
                    LoadFail(loader);
                }
                else
                {
                    progress.SetProgress(resource.id, loader.Progress);
                    i++;
                }
            }
            else if (loader.State == LoadState.Success)
            {
                Debuger.Log("load success callback resource=" + resource.resPath);
                progress.SetProgress(resource.id, 1);
                count--;
                AddToPool(loader);
                Message.instance.Send(1011, resource.id);
            }
            else if (loader.State == LoadState.Fail)
            {
                count--;
                LoadFail(loader);
            }
        }
    }

    private void LoadFail(Loader loader)
    {
        ResourceConfig resource = (ResourceConfig)loader.data;
        // Example: with errorNum starting at 0, failures at 0 and 1 requeue, so the resource gets
        // three attempts; after the third failure it leaves progress and goes to loadfailResList.
        // Retries go on top of the stack, so they run next.
        if (resource.errorNum < 2)
        {
            resource.errorNum++;
            loadResList.Push(resource);
        }
        else
        {
            Debuger.Log("pass load " + resource.resPath);
            progress.Remove(resource.id);
            loadfailResList.Push(resource);
        }
        AddToPool(loader);
    }

    private void CheckLoadRes()
    {
        int count = loaderList.Count;
        //检测队列是否为空
        if (loadResList.Count > 0)
        {
            //同时开启多个线程执行。线程数为maxCount。
            if (count < maxCount)
            {
                ResourceConfig resource = loadResList.Peek();
                // With maxCount at 1, this point is only reached with count 0, so the priority
                // gate only takes effect if maxCount is raised.
                if (count > 0 && resource.priority != priority) return;
                resource = loadResList.Pop();
                priority = resource.priority;
                Loader loader = GetAtPool();
                loader.Load(resource);
                loaderList.Add(loader);
            }
        }
        else
        {
            // Also fires when nothing was queued, for example when every requested resource
            // already had data, on the next even frame.
            if (callBack != null && count == 0)
            {
                progress.Clear();
                LoadCallBack cb = callBack;
                // Cleared before invoking, so the callback may start a new batch with its own
                // callback.
                callBack = null;
                cb();
            }
        }
    }

    /// <summary>
    /// Clear deactivates the loader and disposes its request; its State keeps the last value until
    /// it is loaded again.
    /// </summary>
    private void AddToPool(Loader loader)
    {
        loaderList.Remove(loader);
        loader.Clear();
        pools.Push(loader);
    }

    private Loader GetAtPool()
    {
        Loader loader;
        if (pools.Count > 0)
        {
            loader = pools.Pop();
        }
        else
        {
            GameObject go = new GameObject();
            go.name = "Loader";
            go.transform.SetParent(transform);
            loader = go.AddComponent<Loader>();
        }
        return loader;
    }
    
}

/*
 * Performs one load at a time on a MonoBehaviour, either an HTTP request or a resource fetch, and
 * exposes State and Progress for managers to poll. data records what is being loaded and content
 * receives the downloaded text. Each Load resets timing and progress, reactivates the GameObject
 * and starts a coroutine that sets Success or Fail when done. For asset bundles, the download
 * covers the first half of progress and unpacking covers the second. Clear returns the component
 * to an idle, inactive state for reuse.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Loader : MonoBehaviour
{
    public object data;
    public object content;
    private LoadState state;
    private WWW www;
    
    private float time;
    private float prevProgress;
    private float nowProgress;
    /// <summary>
    /// Multiplier applied to download progress: 0.5 for .ab bundles, which leaves the upper half
    /// for unpacking, otherwise 1.
    /// </summary>
    private float ratio;

    public void Load(HttpData data)
    {
        this.data = data;
        state = LoadState.Progress;
        time = Time.time;
        prevProgress = 0;
        nowProgress = 0;
        ratio = 1;
        // Reactivated first because Clear deactivates the GameObject and Unity does not start
        // coroutines on an inactive one.
        gameObject.SetActive(true);
        StartCoroutine(HttpRequest());
    }

    public void Load(ResourceConfig resource)
    {
        data = resource;
        state = LoadState.Progress;
        time = Time.time;
        prevProgress = 0;
        nowProgress = 0;
        ratio = resource.extension == ".ab" ? 0.5f : 1;
        gameObject.SetActive(true);
        StartCoroutine(LoadAsset());
    }

    public LoadState State
    {
        get { return state; }
    }
    public float Progress
    {
        get { return nowProgress; }
    }
    /// <summary>
    /// Progress is only recomputed here, from the running request. The clock resets whenever the
    /// value changes, so true means no change for more than 10 seconds; a finished or absent
    /// request never times out. HttpManager's Update does not call this.
    /// </summary>
    public bool IsTimeOut()
    {
        if (www != null && !www.isDone)
        {
            nowProgress = www.progress * ratio;
            if (nowProgress != prevProgress)
            {
                time = Time.time;
                prevProgress = nowProgress;
            }
            else if (Time.time - time > 10)
            {
                return true;
            }
        }
        return false;
    }

    private IEnumerator HttpRequest()
    {
        HttpData httpData = (HttpData)data;
        Debuger.Log("http request start,url=" + httpData.url);
        // Without a form the request is a GET; with one, WWW posts the form fields.
        if (httpData.form == null)
        {
            string url = httpData.url;
            www = new WWW(url);
        }
        else
        {
            www = new WWW(httpData.url, httpData.form);
        }
        yield return www;
        // Success needs a finished request and an empty error string.
        if (httpData != null && www.isDone && string.IsNullOrEmpty(www.error))
        {
            Debuger.Log("http request success,url=" + httpData.url + " text=" + www.text);
            content = www.text;
            state = LoadState.Success;
        }
        else
        {
            Debuger.Log("http request fail,url=" + httpData.url + " error=" + www.error);
            state = LoadState.Fail;
        }
    }

    IEnumerator LoadAsset()
    {
        ResourceConfig resource = (ResourceConfig)data;
        string url = GetAssetUrl(resource);
        Debuger.Log("load resource start,url=" + url);
        byte[] bytes = null;
        AssetBundle assetBundle = null;
        www = new WWW(url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            content = www.text;
            bytes = www.bytes;
            assetBundle = www.assetBundle;
            Debuger.Log("load resource success,url=" + url);
            // Local target for writing the downloaded file when isSave is set.
            string path = FileUtils.PersistentDataPath(resource.resPath, false);

            if (resource.extension == ".txt")
            {
                // Text fetched from the web is not kept in data.
                if (resource.pathType != LoadPathType.Web)
                {
                    resource.data = content;
                }
                if (resource.isSave)
                {
                    // isSave is cleared before writing, so a failed write is not attempted again
                    // on a later load; the config is registered with ResourceManager only when the
                    // write succeeds.
                    resource.isSave = false;
                    bool state = FileUtils.WriteFile(path, (string)content);
                    if (state) ResourceManager.instance.SetResource(resource);
                    Debuger.Log("write file " + resource.fullId + (state ? " success." : " fail."));
                }
                state = LoadState.Success;
            }
            else if (resource.extension == ".ab")
            {
                if (resource.isSave)
                {
                    resource.isSave = false;
                    bool state = true;
                    // Packed bundles are not written to disk as a whole; state stays true, so the
                    // config is still registered.
                    if (resource.isPack == false)
                    {
                        state = FileUtils.WriteFile(path, ref bytes);
                        Debuger.Log("write file " + resource.fullId + (state ? " success." : " fail."));
                    }
                    if (state) ResourceManager.instance.SetResource(resource);
                }
                // Download counts as half of the progress; the unpacking loops below add their
                // share on top.
                prevProgress = 0.5f;
                if(assetBundle != null)
                {
                    if (resource.pathType == LoadPathType.Web && resource.isPack)
                    {
                        //web资源解压的本地
                        path = FileUtils.PersistentDataPath(string.Empty, false);
                        AssetPack pack = assetBundle.LoadAsset<AssetPack>("manifest");
                        int len = pack.datas.Count;
                        for (int i = 0; i < len; i++)
                        {
                            AssetPackData data = pack.datas[i];
                            TextAsset textAsset = assetBundle.LoadAsset<TextAsset>(data.id + data.extension);
                            bytes = textAsset.bytes;
                            string filePath = data.path + data.id + data.extension;
                            // Each entry path must resolve inside the persistent root before it is
                            // written, so a path whose .. segments leave the root is refused and
                            // logged as failed.
                            bool state = IsInsideFolder(path, path + filePath) && FileUtils.WriteFile(path + filePath, ref bytes);
                            Debuger.Log("write file " + filePath + (state ? " success." : " fail."));
                            // Example: with 4 entries, progress reaches 0.625 after the first and
                            // 1.0 after the last; yielding each frame spreads the work across
                            // frames.
                            nowProgress = (float)(i + 1) / len * 0.5f + prevProgress;
                            yield return 1;
                        }
                        ResourceManager.instance.SetResource(pack);
                        assetBundle.Unload(true);
                    }
                    //流加载 内存加载存储本地的解析（不解压）
                    else if (resource.pathType == LoadPathType.StreamingAssetsPath || resource.pathType == LoadPathType.PersistentDataPath)
                    {
                        if (resource.resType == ResourceType.Object)
                        {
                            AssetAB assetAB = assetBundle.LoadAsset<AssetAB>("manifest");
                            if (assetAB != null)
                            {
                                int length = assetAB.datas.Count;
                                Dictionary<string, UnityEngine.Object> dic = new Dictionary<string, UnityEngine.Object>();
                                resource.data = dic;
                                for (int i = 0; i < length; i++)
                                {
                                    AssetABData data = assetAB.datas[i];
                                    dic.Add(data.name, assetBundle.LoadAsset(data.name));
                                    nowProgress = (float)(i + 1) / length * 0.5f + prevProgress;
                                    yield return 1;
                                }
                                // Unload(false) frees the bundle while keeping the objects loaded
                                // into the dictionary alive.
                                assetBundle.Unload(false);
                            }
                        }
                        else if (resource.resType == ResourceType.AssetBundle)
                        {
                            // The bundle itself is the data and stays loaded.
                            resource.data = assetBundle;
                        }
                        else if (resource.resType == ResourceType.DependObject)
                        {
                            string[] manifests = ResourceManager.instance.GetManifest(resource.id);
                            if (manifests != null)
                            {
                                int count = manifests.Length;
                                Dictionary<string, UnityEngine.Object> dic = new Dictionary<string, UnityEngine.Object>();
                                resource.data = dic;
                                // 0号元素存储的是manifests路径 不是manifest名称
                                // 1号元素才是manifest名称
                                for (int i = 1; i < count; i++)
                                {
                                    string objName = manifests[i];
                                    dic.Add(objName, assetBundle.LoadAsset(objName));
                                    // The loop starts at 1, so with 3 manifest entries progress
                                    // goes to about 0.83 and then to 1.0.
                                    nowProgress = (float)(i + 1) / count * 0.5f + prevProgress;
                                    yield return 1;
                                }
                                assetBundle.Unload(false);
                            }
                        }
                        else if (resource.resType == ResourceType.SpriteAtlas)
                        {
                            SpriteAtlas config = assetBundle.LoadAsset<SpriteAtlas>("config");
                            ResourceManager.instance.AddSprite(resource, config);
                            assetBundle.Unload(false);
                        }
                    }
                    else
                    {
                        //web加载非解析的话存内存
                        assetBundle.Unload(true);
                    }
                }
                else
                {
                    Debuger.Log("assetBundle is null,url=" + url);
                }
                assetBundle = null;
                // Reported as success even when the bundle was null or a write failed.
                state = LoadState.Success;
            }
        }
        else
        {
            Debuger.Log("load resource fail,url=" + url + " error=" + (www != null ? www.error : "bytes is null"));
            state = LoadState.Fail;
        }
    }

    //判断文件路径是否位于指定目录内
    private static bool IsInsideFolder(string folder, string filePath)
    {
        try
        {
            // Normalizes the root to a full path ending in exactly one separator, so a sibling
            // such as /data2 is not accepted as inside /data; an empty folder means the current
            // directory. Example: root /data/ and file /data/../x resolve to /x and fail the
            // prefix check. Any exception from path resolution yields false.
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(filePath);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    //读取指定url
    private string GetAssetUrl(ResourceConfig resource)
    {
        if (resource.pathType == LoadPathType.StreamingAssetsPath)
        {
            return FileUtils.StreamingAssetsPath(resource.resPath, true);
        }
        else if (resource.pathType == LoadPathType.PersistentDataPath)
        {
            return FileUtils.PersistentDataPath(resource.resPath, true);
        }
        else if (resource.pathType == LoadPathType.Web)
        {
            // Web URLs get a t query parameter carrying the date string; a pathType matching none
            // of the three returns an empty URL.
            return FileUtils.GetWebPath(resource.resPath) + "?t=" + GameUtils.GetDateString();
        }
        return string.Empty;
    }

    public void Close()
    {
        // Chooses the coroutine by the type held in data: ResourceConfig for asset loads, anything
        // else for HTTP requests.
        if (data is ResourceConfig)
        {
            StopCoroutine(LoadAsset());
        }
        else
        {
            StopCoroutine(HttpRequest());
        }
    }

    public void Clear()
    {
        this.data = null;
        this.content = null;
        // State is left as it was; it only changes on the next Load.
        if (www != null)
        {
            www.Dispose();
            www = null;
        }
        gameObject.SetActive(false);
    }

}

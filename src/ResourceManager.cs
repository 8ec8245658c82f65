using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Finds the game's assets by package and name. A package that LoadManager has loaded (an entry
/// of ResourceDic holding data) is served from that data; otherwise the asset comes from the
/// Resources folder as "package/name", and a package asked for as an AssetBundle is the folder
/// Resources/package. The game's data is all kept in the Resources folder, so there is never a
/// download: isUpdate stays false and totalSize 0.
/// </summary>
public class ResourceManager
{
    public static readonly ResourceManager instance = new ResourceManager();

    private Dictionary<string, ResourceConfig> resourceDic;
    private Dictionary<string, string[]> manifestDic;
    private Dictionary<string, AssetBundle> bundleDic;
    private Dictionary<string, SpriteAtlas> spriteAtlasDic;
    private Dictionary<string, UIAtlas> atlasDic;
    private Dictionary<string, string> slgInfoDic;
    private Transform blankAtlasRoot;

    public bool isUpdate = false;
    public long totalSize = 0;

    public ResourceManager()
    {
        resourceDic = new Dictionary<string, ResourceConfig>();
        manifestDic = new Dictionary<string, string[]>();
        bundleDic = new Dictionary<string, AssetBundle>();
        spriteAtlasDic = new Dictionary<string, SpriteAtlas>();
        atlasDic = new Dictionary<string, UIAtlas>();
    }

    /// <summary>
    /// Every known resource by id, for LoadManager.
    /// </summary>
    public Dictionary<string, ResourceConfig> ResourceDic
    {
        get { return resourceDic; }
    }

    /// <summary>
    /// The asset called name in package, or null.
    /// </summary>
    public T GetResource<T>(string package, string name) where T : Object
    {
        Dictionary<string, Object> assets = GetLoadedAssets(package);
        Object asset;
        if (assets != null && assets.TryGetValue(name, out asset))
        {
            return asset as T;
        }
        return Resources.Load<T>(package + "/" + name);
    }

    /// <summary>
    /// The data of resource id: its text (string), the open bundle (AssetBundle) or the sprite
    /// atlas (SpriteAtlas). Null when there is none.
    /// </summary>
    public T GetResource<T>(string id) where T : class
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource) && resource.data != null)
        {
            return resource.data as T;
        }
        if (typeof(T) == typeof(string))
        {
            TextAsset text = Resources.Load<TextAsset>(id);
            return text != null ? text.text as T : null;
        }
        if (typeof(T) == typeof(AssetBundle))
        {
            return GetBundle(id) as T;
        }
        if (typeof(T) == typeof(SpriteAtlas))
        {
            return GetSpriteAtlas(id) as T;
        }
        return Resources.Load(id) as T;
    }

    /// <summary>
    /// One asset of an object package: an item prefab of "View", a texture of "NTexRole", ...
    /// </summary>
    public Object GetABResource(string package, string name)
    {
        return GetResource<Object>(package, name);
    }

    /// <summary>
    /// The NGUI atlas atlasName of package: the UIAtlas on that prefab, or a blank atlas of that
    /// name where the art is missing (its sprites then show nothing).
    /// </summary>
    public UIAtlas GetAtlas(string package, string atlasName)
    {
        string key = package + "/" + atlasName;
        UIAtlas atlas;
        if (atlasDic.TryGetValue(key, out atlas) && atlas != null)
        {
            return atlas;
        }
        GameObject prefab = GetResource<GameObject>(package, atlasName);
        if (prefab != null)
        {
            atlas = prefab.GetComponent<UIAtlas>();
        }
        if (atlas == null)
        {
            if (blankAtlasRoot == null)
            {
                GameObject root = new GameObject("Blank Atlases");
                Object.DontDestroyOnLoad(root);
                root.SetActive(false);
                blankAtlasRoot = root.transform;
            }
            GameObject go = new GameObject(atlasName);
            go.transform.parent = blankAtlasRoot;
            atlas = go.AddComponent<UIAtlas>();
        }
        atlasDic[key] = atlas;
        return atlas;
    }

    /// <summary>
    /// A sprite of frame spriteName in the sprite atlas package, or null.
    /// </summary>
    public Sprite GetSprite(string package, string spriteName)
    {
        SpriteAtlas atlas = GetSpriteAtlas(package);
        SpriteData data;
        if (atlas == null || atlas.dataDic == null || !atlas.dataDic.TryGetValue(spriteName, out data))
        {
            return null;
        }
        return GetFrameSprite(atlas, data);
    }

    /// <summary>
    /// The frame spriteName of the sprite atlas package with its sprite made. A missing atlas or
    /// frame gives a blank frame of that name (no sprite, zero offsets).
    /// </summary>
    public SpriteData GetSpriteData(string package, string spriteName)
    {
        SpriteAtlas atlas = GetSpriteAtlas(package);
        SpriteData data;
        if (atlas == null || atlas.dataDic == null || !atlas.dataDic.TryGetValue(spriteName, out data))
        {
            data = new SpriteData();
            data.name = spriteName;
            return data;
        }
        GetFrameSprite(atlas, data);
        return data;
    }

    private Sprite GetFrameSprite(SpriteAtlas atlas, SpriteData data)
    {
        if (data.sprite == null && atlas.texture != null)
        {
            data.sprite = Sprite.Create(atlas.texture, new Rect(data.x, data.y, data.w, data.h), new Vector2(0.5f, 0.5f));
        }
        return data.sprite;
    }

    public bool HasResource(string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            return resource.data != null;
        }
        return GetSpriteAtlas(id) != null;
    }

    public void RemoveResource(string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource) && resource.data != null)
        {
            AssetBundle bundle = resource.data as AssetBundle;
            if (bundle != null)
            {
                bundle.Unload(false);
            }
            resource.data = null;
        }
        spriteAtlasDic.Remove(id);
    }

    /// <summary>
    /// The asset names of a dependency bundle: element 0 is the manifest path, the names follow.
    /// </summary>
    public string[] GetManifest(string id)
    {
        string[] manifest;
        if (manifestDic.TryGetValue(id, out manifest))
        {
            return manifest;
        }
        return null;
    }

    /// <summary>
    /// A downloaded resource now lives in the persistent data folder.
    /// </summary>
    public void SetResource(ResourceConfig resource)
    {
        resource.pathType = LoadPathType.PersistentDataPath;
        resourceDic[resource.id] = resource;
    }

    /// <summary>
    /// Every resource of a downloaded pack now lives in the persistent data folder.
    /// </summary>
    public void SetResource(AssetPack pack)
    {
        for (int i = 0; i < pack.datas.Count; i++)
        {
            ResourceConfig resource;
            if (resourceDic.TryGetValue(pack.datas[i].id, out resource))
            {
                resource.pathType = LoadPathType.PersistentDataPath;
            }
        }
    }

    /// <summary>
    /// Keeps a loaded sprite atlas as the data of its resource, with its frame and animation
    /// lookups built.
    /// </summary>
    public void AddSprite(ResourceConfig resource, SpriteAtlas atlas)
    {
        if (atlas == null)
        {
            return;
        }
        BuildLookups(atlas);
        resource.data = atlas;
        spriteAtlasDic[resource.id] = atlas;
    }

    /// <summary>
    /// A value of the build information (Resources/SlgInfo, JSON object); "" for a missing key.
    /// </summary>
    public string GetSlgInfo(string key)
    {
        if (slgInfoDic == null)
        {
            slgInfoDic = new Dictionary<string, string>();
            TextAsset text = Resources.Load<TextAsset>("SlgInfo");
            if (text != null)
            {
                Dictionary<string, object> values = MiniJSON.Json.Deserialize(text.text) as Dictionary<string, object>;
                if (values != null)
                {
                    foreach (KeyValuePair<string, object> item in values)
                    {
                        slgInfoDic[item.Key] = item.Value != null ? item.Value.ToString() : string.Empty;
                    }
                }
            }
        }
        string value;
        return slgInfoDic.TryGetValue(key, out value) ? value : string.Empty;
    }

    /// <summary>
    /// Nothing is downloaded: every resource is already in the Resources folder.
    /// </summary>
    public void StartUpdate(bool isStart)
    {
        isUpdate = false;
        totalSize = 0;
    }

    /// <summary>
    /// There is never a newer resource version to fetch.
    /// </summary>
    public void CheckHotUpdate()
    {
        isUpdate = false;
    }

    private Dictionary<string, Object> GetLoadedAssets(string package)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            return resource.data as Dictionary<string, Object>;
        }
        return null;
    }

    /// <summary>
    /// The folder Resources/id opened as a bundle, or null when there is no such folder.
    /// </summary>
    private AssetBundle GetBundle(string id)
    {
        AssetBundle bundle;
        if (bundleDic.TryGetValue(id, out bundle))
        {
            return bundle;
        }
        string path = Path.Combine(Application.dataPath, "Resources", id);
        if (Directory.Exists(path))
        {
            bundle = AssetBundle.LoadFromFile(path);
        }
        bundleDic[id] = bundle;
        return bundle;
    }

    private SpriteAtlas GetSpriteAtlas(string id)
    {
        SpriteAtlas atlas;
        if (spriteAtlasDic.TryGetValue(id, out atlas))
        {
            return atlas;
        }
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            atlas = resource.data as SpriteAtlas;
        }
        if (atlas == null)
        {
            atlas = Resources.Load<SpriteAtlas>(id);
        }
        if (atlas != null)
        {
            BuildLookups(atlas);
        }
        spriteAtlasDic[id] = atlas;
        return atlas;
    }

    private void BuildLookups(SpriteAtlas atlas)
    {
        if (atlas.dataDic == null)
        {
            atlas.dataDic = new Dictionary<string, SpriteData>();
            if (atlas.datas != null)
            {
                for (int i = 0; i < atlas.datas.Length; i++)
                {
                    atlas.dataDic[atlas.datas[i].name] = atlas.datas[i];
                }
            }
        }
        if (atlas.animationDic == null)
        {
            atlas.animationDic = new Dictionary<string, AnimationData>();
            if (atlas.animations != null)
            {
                for (int i = 0; i < atlas.animations.Length; i++)
                {
                    atlas.animationDic[atlas.animations[i].name] = atlas.animations[i];
                }
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads pictures from a web address into UITextures (player head photos), keeping each loaded
/// picture by address until ClearTextureCache.
/// </summary>
public class AsyncImageDownload : MonoBehaviour
{
    private static AsyncImageDownload instance;

    private Dictionary<string, Texture2D> textureCache = new Dictionary<string, Texture2D>();

    public static AsyncImageDownload Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("AsyncImageDownload");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AsyncImageDownload>();
            }
            return instance;
        }
    }

    public void SetAsyncImage(string url, UITexture texture)
    {
        Texture2D loaded;
        if (textureCache.TryGetValue(url, out loaded))
        {
            texture.mainTexture = loaded;
            return;
        }
        StartCoroutine(Download(url, texture));
    }

    public void ClearTextureCache()
    {
        textureCache.Clear();
    }

    private IEnumerator Download(string url, UITexture texture)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error) && www.texture != null)
        {
            textureCache[url] = www.texture;
            // The item may have been pooled or destroyed while the picture loaded.
            if (texture != null)
            {
                texture.mainTexture = www.texture;
            }
        }
        else
        {
            Debuger.Log("image download failed: " + url + " " + www.error);
        }
    }
}

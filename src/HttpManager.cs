/*
 * Runs HTTP requests one at a time through one Loader. Send only appends to a FIFO wait list, and
 * each Update either starts the oldest waiting request or polls the one in flight, passing its
 * text (or null on failure) to its callback. Init must run before Update finds a waiting request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HttpData
{
    public string url;
    public WWWForm form;
    public HttpCallBack callBack;
    public HttpData(string url, WWWForm form, HttpCallBack callBack)
    {
        this.url = url;
        this.form = form;
        this.callBack = callBack;
    }
}

public class HttpManager
{
    public static readonly HttpManager instance = new HttpManager();              //单一实例
    private Loader loader;
    private List<HttpData> waitList;  //等待发送列表
    private HttpData httpData;

    public HttpManager()
    {
        waitList = new List<HttpData>();
    }

    public void Init(Transform transform)
    {
        GameObject go = new GameObject();
        go.name = "HttpLoader";
        go.transform.SetParent(transform);
        loader = go.AddComponent<Loader>();
    }

    public void Update()
    {
        if (httpData != null)
        {
            if (loader.State == LoadState.Success)
            {
                object content = loader.content;
                loader.Clear();
                HttpCallBack cb = httpData.callBack;
                // Cleared before the callback runs, so a Send made from inside the callback is
                // picked up by the next Update.
                httpData = null;
                if (cb != null) cb(content);
            }
            else if (loader.State == LoadState.Fail)
            {
                loader.Clear();
                HttpCallBack cb = httpData.callBack;
                httpData = null;
                if (cb != null) cb(null);
            }
        }
        else
        {
            if (waitList.Count > 0)
            {
                httpData = waitList[0];
                waitList.RemoveAt(0);
                loader.Load(httpData);
            }
        }
    }

    public void Send(string url, WWWForm form, HttpCallBack callBack)
    {
        waitList.Add(new HttpData(url, form, callBack));
    }

    public string SetUrlTime(string url)
    {
        // Example: "a/b" becomes "a/b?t=" plus the date string, while "a/b?x=1" becomes
        // "a/b?x=1&t=" plus the date string.
        string tag = url.IndexOf("?") > -1 ? "&" : "?";
        url = string.Format("{0}{1}t={2}", url, tag, GameUtils.GetDateString());
        return url;
    }

}

/*
 * Pools GameObject instances in per-key stacks so they can be reused instead of created again.
 * AddToPool parks an object under a hidden root that is kept across scene loads; the GetAtPool
 * overloads pop from the key's stack, fall back to loading from Resources or from a loaded asset
 * bundle, then place and activate the result. PoolGo and GetGo pair up on instance names, and the
 * Clear methods destroy parked objects for one key or for all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public sealed class PoolManager
{
    public static readonly PoolManager Instance = new PoolManager();
    private Dictionary<string, Stack<GameObject>> poolDic;
    private Transform poolRoot;

    [NoToLua]
    public PoolManager()
    {
        poolDic = new Dictionary<string, Stack<GameObject>>();
        GameObject root = new GameObject("Pool Root");
        UnityEngine.Object.DontDestroyOnLoad(root);
        // The root is inactive, so any object parented here is inactive in the hierarchy and
        // hidden while pooled.
        root.SetActive(false);
        this.poolRoot = root.transform;
    }

    /// <summary>
    /// Objects are keyed by the string given, which must match the prefab argument later passed to
    /// GetAtPool for them to be reused.
    /// </summary>
    public void AddToPool(string prefab, GameObject obj)
    {
        obj.transform.parent = this.poolRoot;
        Stack<GameObject> stack;
        if (!poolDic.TryGetValue(prefab, out stack))
        {
            stack = new Stack<GameObject>();
            poolDic.Add(prefab, stack);
        }
        stack.Push(obj);
    }

    public GameObject GetAtPool(string prefab, Transform parent = null)
    {
        GameObject go = null;
        Stack<GameObject> stack;
        if (poolDic.TryGetValue(prefab, out stack) && stack.Count > 0)
        {
            go = stack.Pop();
        }
        // Reached when the key is missing, its stack is empty or the popped entry compares equal
        // to null, as a destroyed object does; if the load also fails, null is returned.
        if (go == null)
        {
            UnityEngine.Object prefabObj = Resources.Load(prefab);
            if (prefabObj != null)
                go = (GameObject)GameObject.Instantiate(prefabObj);
        }
        if (go != null)
        {
            // Without a parent, a popped object stays under the inactive pool root and the caller
            // must reparent it before it shows; with one, the local transform is reset to zero
            // position, no rotation and unit scale.
            if (parent != null)
            {
                Transform transform = go.transform;
                transform.parent = parent;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
                transform.localScale = Vector3.one;
            }
            go.SetActive(true);
        }
        return go;
    }

    public GameObject GetAtPool(string package,string prefab, Transform parent = null)
    {
        GameObject go = null;
        Stack<GameObject> stack;
        // The stack is looked up by prefab alone, so the package matters only when a new instance
        // has to be loaded.
        if (poolDic.TryGetValue(prefab, out stack) && stack.Count > 0)
        {
            go = stack.Pop();
        }
        if (go == null)
        {
            AssetBundle bundle = ResourceManager.instance.GetResource<AssetBundle>(package);
            if (bundle != null)
            {
                UnityEngine.Object prefabObj = bundle.LoadAsset(prefab);
                if (prefabObj != null)
                    go = (GameObject)GameObject.Instantiate(prefabObj);
            }
        }
        if (go != null)
        {
            if (parent != null)
            {
                Transform transform = go.transform;
                transform.parent = parent;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
                transform.localScale = Vector3.one;
            }
            go.SetActive(true);
        }
        return go;
    }

    /// <summary>
    /// Never touches the pool; it always makes a new instance.
    /// </summary>
    public GameObject GetGameObject(GameObject prefab, Transform parent)
    {
        GameObject go = null;
        if (prefab != null)
        {
            go = GameObject.Instantiate(prefab);
        }
        if (go != null)
        {
            if (parent != null)
            {
                Transform transform = go.transform;
                transform.parent = parent;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
                transform.localScale = Vector3.one;
            }
            go.SetActive(true);
        }
        return go;
    }

    public void Clear(string prefab)
    {
        Stack<GameObject> stack;
        if (poolDic.TryGetValue(prefab, out stack))
        {
            while(stack.Count>0)
            {
                // DestroyImmediate destroys at once rather than at the end of the frame, and the
                // key is removed so a later get loads afresh.
                GameObject.DestroyImmediate(stack.Pop());
            }
            poolDic.Remove(prefab);
        }
    }

    [NoToLua]
    public void Clear()
    {
        foreach(var stack in this.poolDic.Values)
        {
            while (stack.Count > 0)
            {
                GameObject.DestroyImmediate(stack.Pop());
            }
        }
        this.poolDic.Clear();
    }

    public Transform PoolRoot { get { return this.poolRoot; } }

    private void CheckPool()
    {
    }

    [NoToLua]
    public void PoolGo(GameObject obj)
    {
        this.AddToPool(obj.name, obj);
    }

    [NoToLua]
    public GameObject GetGo(GameObject go, Transform parent)
    {
        GameObject instObj = null;
        if (go != null)
        {
            Stack<GameObject> stack;
            // Instantiate names a copy after its source plus (Clone), and PoolGo stores by that
            // name; so a source named Tree finds instances pooled under Tree(Clone).
            string key = string.Format("{0}(Clone)", go.name);
            if (this.poolDic.TryGetValue(key, out stack) && stack.Count > 0)
            {
                // A pooled instance is returned as it was parked, without SetActive or a position
                // reset; only its scale is reset when a parent is given.
                instObj = stack.Pop();
            }
            else
            {
                instObj = GameObject.Instantiate(go);
                if (!instObj.activeSelf) instObj.SetActive(true);
            }
            if (parent != null)
            {
                instObj.transform.parent = parent;
                instObj.transform.localScale = Vector3.one;
            }
        }
        return instObj;
    }

    [NoToLua]
    public GameObject GetGo(GameObject go)
    {
        return GetGo(go, null);
    }
}

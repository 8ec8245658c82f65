/*
 * Base for UI screens wrapping a prefab instance. Activation must come first: it stores the prefab
 * and root transform, then runs Start and Adaptive. Showing and Hiding toggle the prefab and call
 * Enable or Dormancy, and they do nothing before Activation or after Destroy. GetChild<T> caches
 * component lookups per type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class View : Notifier, IView
{
    /// <summary>
    /// 层级
    /// </summary>
    public UILayer Layer { get; set; }

    /// <summary>
    /// 是否独占显示
    /// </summary>
    public bool IsFull { get; set; }

    /// <summary>
    /// 操作控制器
    /// </summary>
    public ICommand Command { get; private set; }

    /// <summary>
    /// 界面
    /// </summary>
    protected GameObject mUIPrefab;

    /// <summary>
    /// 基础Transform
    /// </summary>
    protected Transform jr;

    /// <summary>
    /// Caches the T[] array found under the prefab for each component type T, filled on the first
    /// GetChild&lt;T&gt; call.
    /// </summary>
    private Dictionary<Type, object> mBehaviours = new Dictionary<Type, object>();

    /// <summary>
    /// 激活
    /// </summary>
    public void Activation(GameObject go)
    {
        mUIPrefab = go;
        jr = go.transform;
        Start();

        Adaptive();
    }

    /// <summary>
    /// 开始执行
    /// </summary>
    protected virtual void Start()
    {
    }

    /// <summary>
    /// 界面适配
    /// </summary>
    protected virtual void Adaptive()
    {
    }

    /// <summary>
    /// 再次调用
    /// </summary>
    protected virtual void Enable(params object[] data)
    {
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    protected virtual void Dormancy()
    {
        // Overrides that skip base.Dormancy also skip this cleanup.
        UIManager.Instance.RemoveLinkContentByName(nameof(EquipmentDetailView));
    }

    public virtual void Back()
    {
    }

    /// <summary>
    /// 显示，供外部调用
    /// </summary>
    /// <param name="data">参数 类型类型</param>
    public void Showing(params object[] data)
    {
        if (mUIPrefab != null)
        {
            mUIPrefab.SetActive(true);
            Enable(data);
        }
    }

    /// <summary>
    /// 隐藏，供外部调用
    /// </summary>
    public void Hiding()
    {
        if (mUIPrefab != null)
        {
            Dormancy();
            mUIPrefab.SetActive(false);
        }
    }

    /// <summary>
    /// 设置命令对象
    /// </summary>
    public void SetCommand(ICommand command)
    {
        Command = command;
    }

    public virtual void Destroy()
    {
        jr = null;
        if (mUIPrefab != null)
        {
            UnityEngine.Object.Destroy(mUIPrefab);
            // Clearing the field makes later Showing and Hiding calls no-ops.
            mUIPrefab = null;
        }
    }

    /// <summary>
    /// 获取子物体上的某个组件
    /// </summary>
    /// <typeparam name="T">组件</typeparam>
    /// <param name="childName">子物体的名字</param>
    protected T GetChild<T>(string childName) where T : MonoBehaviour
    {
        T[] array = null;
        // The array is cached on the first call, so children added later are not found for that
        // type.
        if (mBehaviours.ContainsKey(typeof(T)))
        {
            array = mBehaviours[typeof(T)] as T[];
        }
        else
        {
            array = mUIPrefab.GetComponentsInChildren<T>();
            mBehaviours.Add(typeof(T), array);
        }
        GameObject gameObject = null;
        foreach (T val in array)
        {
            // If several children share the name, the last match wins, and null is returned when
            // none match.
            if (childName.Equals(val.name))
            {
                gameObject = val.gameObject;
            }
        }
        if (gameObject != null)
        {
            return gameObject.GetComponent<T>();
        }
        else
        {
			return default(T);
        }

    }

    /// <summary>
    /// 获取子物体
    /// </summary>
    protected GameObject GetChild(string childName)
    {
        // Find returns null for a missing child, so .gameObject then throws.
        return jr.Find(childName).gameObject;
    }

    /// <summary>
    /// 获取子物体的Transform
    /// </summary>
    protected Transform FindChild(string childName)
    {
        return jr.Find(childName);
    }
}

using UnityEngine;

/// <summary>
/// Makes a component on a new object of its own that survives scene loads.
/// </summary>
public class ComponentFactory
{
    public static T AddComponent<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }
}

/*
 * Base for the table row types. Each subclass sets tableName in its constructor.
 */
using System;
using UnityEngine;

/// <summary>
/// Config 配置信息父类
/// </summary>
[Serializable]
public class Config
{
    protected string tableName;

    public Config()
    {
    }

    /// <summary>
    /// Creates a throwaway T only to read its tableName.
    /// </summary>
    public static TextAsset Load<T>() where T : Config, new()
    {
        T config = new T();
        TextAsset tableTxt = ResourceManager.instance.GetResource<TextAsset>("Config", config.tableName);
        return tableTxt;
    }
}

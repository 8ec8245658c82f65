/*
 * Loads '|'-separated text tables into dictionaries of row objects keyed by id, and caches one
 * dictionary per row type. On a cache miss, GetConfigs calls Analytical. Analytical loads the
 * asset through Config.Load, splits it with AssetToArray, and fills a new T for each data row by
 * matching header names to public fields. The rows are then shallow-copied into a typed
 * dictionary, which stays cached until RemoveConfig drops it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class ConfigManager
{
    /// <summary>
    /// Maps the type's full name to a boxed Dictionary&lt;int, T&gt;.
    /// </summary>
    private Dictionary<string, object> configs = new Dictionary<string, object>();

    public static readonly ConfigManager Instance = new ConfigManager();
    public ConfigManager() { }

    public T GetConfig<T>(int id) where T : Config, new()
    {
        // Stays null when the table failed to parse or the id is absent.
        T t = null;
        Dictionary<int, T> configs = GetConfigs<T>();
        if (configs != null)
        {
            configs.TryGetValue(id, out t);
        }
        return t;
    }

    public void RemoveConfig<T>()
    {
        // The next GetConfigs<T> call reloads and reparses the table.
        string className = typeof(T).ToString();
        if (configs != null)
        {
            configs.Remove(className);
        }
    }

    public Dictionary<int, T> GetConfigs<T>() where T : Config, new()
    {
        object config;
        string className = typeof(T).ToString();
        if (!configs.TryGetValue(className, out config))
        {
            Dictionary<int, T> ts = null;
            Dictionary<int, Config> data = Analytical<T>();
            // A failed parse is not cached, so later calls retry the load.
            if (data != null)
            {
                ts = new Dictionary<int, T>();
                foreach (var item in data)
                {
                    // The copy is a new T, but its list and dictionary fields share references
                    // with the parsed row.
                    ts.Add(item.Key, GetReflection(item.Value as T));
                }
                configs.Add(className, ts);
            }
            return ts;
        }
        return (Dictionary<int, T>)config;
    }

    private Dictionary<int, Config> Analytical<T>() where T : Config, new()
    {
        TextAsset assetText = Config.Load<T>();
        string[][] data = AssetToArray(assetText.text);
        if (data == null)
        {
            Debuger.LogError("Data format error, data line number must be at least 2 lines");
            return null;
        }

        Dictionary<int, Config> configs = new Dictionary<int, Config>();
        // Row 0 names the fields, row 1 is skipped, and data starts at row 2. So three non-empty
        // lines give one record, and two give an empty dictionary.
        string[] names = data[0];
        for (int j = 2, count2 = data.Length; j < count2; j++)
        {
            T config = new T();
            Dictionary<string, FieldInfoItem> items = GetFieldInfoItems(config.GetType());
            int count3 = data[j].Length;
            string[] data2 = data[j];
            for (int i = 0; i < count3; i++)
            {
                if (items.ContainsKey(names[i]))
                {
                    // Cells match headers by position, and headers with no matching field are
                    // ignored. The row's first cell is parsed as an int on every call, so a
                    // non-numeric first cell throws.
                    items[names[i]].SetValue(config, data2[i], int.Parse(data2[0]));
                }
            }
            // A row is kept only when T has an id field. For a repeated id, the first row is kept
            // and the type and id are logged.
            if (items.ContainsKey("id"))
            {
                int id = items["id"].GetValue(config);
                if (!configs.ContainsKey(id))
                {
                    configs.Add(id, config);
                }
                else
                    Debuger.Log(typeof(T).ToString() + "=" + id);
            }
        }

        return configs;
    }

    private string[][] AssetToArray(string assetText)
    {
        // Empty lines are dropped, so they never count as rows.
        string[] tempAll = assetText.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        int count = tempAll.Length;

        if (count < 2)
        {
            return null;
        }
        string[][] data = new string[count][];
        for (int i = 0; i < count; i++)
        {
            string[] tempLine = tempAll[i].Split('|');
            int countJ = tempLine.Length;
            data[i] = new string[countJ];

            for (int j = 0; j < countJ; j++)
            {
                data[i][j] = StringUtil.ReqularTerminator(tempLine[j]);
            }
        }
        return data;
    }

    public Dictionary<string, FieldInfoItem> GetFieldInfoItems(Type classType)
    {
        Dictionary<string, FieldInfoItem> items = new Dictionary<string, FieldInfoItem>();
        // Only public fields are returned, so the protected tableName is never filled from a
        // column.
        FieldInfo[] fields = classType.GetFields();
        foreach (FieldInfo item in fields)
        {
            FieldInfoItem info = new FieldInfoItem(item.Name, item);
            items.Add(info.Name.ToString(), info);
        }
        return items;
    }


    //浅复制 得到一个复制得来的对象
    private T GetReflection<T>(T t) where T : new()
    {
        Type type = typeof(T);

        // Copies each public field of t onto a fresh T without cloning the objects those fields
        // reference.
        T buffsslot = new T();
        FieldInfo[] fields = type.GetFields(); foreach (FieldInfo item in fields) { object value = t.GetType().GetField(item.Name).GetValue(t); buffsslot.GetType().GetField(item.Name).SetValue(buffsslot, value); }
        return buffsslot;
    }

    //创建一个新对象
    private object GetReflection(Type type)
    {
        object buffsslot = Activator.CreateInstance(type);
        FieldInfo[] fields = type.GetFields(); foreach (FieldInfo item in fields) { object value = buffsslot.GetType().GetField(item.Name).GetValue(buffsslot); buffsslot.GetType().GetField(item.Name).SetValue(buffsslot, value); }
        return buffsslot;
    }
}

// Stand-in for UnityEngine.PlayerPrefs (Unity engine, not in the repository): key/value preferences kept in a
// JSON file (PlayerPrefs.FilePath; by default env GAME_PLAYERPREFS, else playerprefs.json under
// Application.persistentDataPath), written on each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Preferences live in one in-memory dictionary, which is loaded from the JSON file on first
    /// access and dropped whenever FilePath is set, so the next access rereads the new file. Unity
    /// keeps preferences in a platform store and writes them on Save or when the application quits.
    /// Here, every SetInt, SetFloat and SetString, each DeleteKey that removes a key, and DeleteAll
    /// rewrite the whole file at once. Read and write errors are only logged as warnings, so an
    /// unreadable file gives an empty set, or a partial one when a value fails partway through.
    /// FilePath has no Unity counterpart.
    /// </summary>
    public static class PlayerPrefs
    {
        static string s_FilePath;
        static Dictionary<string, object> s_Values;

        /// <summary>The file the preferences are kept in; settable (null = the default). Setting it reloads.</summary>
        public static string FilePath
        {
            get
            {
                if (s_FilePath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS");
                    s_FilePath = !string.IsNullOrEmpty(env) ? env : Path.Combine(Application.persistentDataPath, "playerprefs.json");
                }
                return s_FilePath;
            }
            set
            {
                s_FilePath = value;
                s_Values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = Read();
                }
                return s_Values;
            }
        }

        // File: {"ints":{..}, "floats":{..}, "strings":{..}}
        static Dictionary<string, object> Read()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path))
            {
                return values;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    JsonElement section;
                    if (doc.RootElement.TryGetProperty("ints", out section))
                    {
                        foreach (JsonProperty p in section.EnumerateObject())
                        {
                            values[p.Name] = p.Value.GetInt32();
                        }
                    }
                    if (doc.RootElement.TryGetProperty("floats", out section))
                    {
                        foreach (JsonProperty p in section.EnumerateObject())
                        {
                            values[p.Name] = p.Value.GetSingle();
                        }
                    }
                    if (doc.RootElement.TryGetProperty("strings", out section))
                    {
                        foreach (JsonProperty p in section.EnumerateObject())
                        {
                            values[p.Name] = p.Value.GetString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message);
            }
            return values;
        }

        public static void Save()
        {
            Dictionary<string, int> ints = new Dictionary<string, int>();
            Dictionary<string, float> floats = new Dictionary<string, float>();
            Dictionary<string, string> strings = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> p in Values)
            {
                if (p.Value is int)
                {
                    ints[p.Key] = (int)p.Value;
                }
                else if (p.Value is float)
                {
                    floats[p.Key] = (float)p.Value;
                }
                else
                {
                    strings[p.Key] = (string)p.Value;
                }
            }
            Dictionary<string, object> doc = new Dictionary<string, object>();
            doc["ints"] = ints;
            doc["floats"] = floats;
            doc["strings"] = strings;
            try
            {
                string path = FilePath;
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllText(path, JsonSerializer.Serialize(doc, new JsonSerializerOptions { WriteIndented = true }));
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: cannot write " + FilePath + ": " + e.Message);
            }
        }

        static void Put(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Put(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Put(key, value);
        }

        public static void SetString(string key, string value)
        {
            Put(key, value ?? "");
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return key != null && Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return key != null && Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return key != null && Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return key != null && Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (key != null && Values.Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}

// Stand-in for UnityEngine.AssetBundle (Unity engine, not in the repository): an asset bundle is a folder of
// assets; LoadAsset resolves a name inside it as Resources.Load does under its root (an exact file name with
// its extension, a path without extension, or else a file of that name anywhere in the folder).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly string m_Folder;
        readonly Dictionary<string, Object> m_Cache = new Dictionary<string, Object>();

        AssetBundle(string folder)
        {
            m_Folder = folder;
            name = Path.GetFileName(folder.TrimEnd('/', '\\'));
        }

        /// <summary>The folder this bundle reads.</summary>
        public string folder
        {
            get { return m_Folder; }
        }

        /// <summary>
        /// Each call makes a new bundle, even for a folder already open, where Unity refuses a
        /// second load of the same bundle.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle(path);
        }

        /// <summary>
        /// The crc is not checked.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc)
        {
            return LoadFromFile(path);
        }

        public Object mainAsset
        {
            get { return null; }
        }

        public bool Contains(string name)
        {
            return LoadAsset(name) != null;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed || string.IsNullOrEmpty(name))
            {
                return null;
            }
            Object o = AssetResolver.Load(m_Folder, name, type, m_Cache);
            if (o != null)
            {
                return o;
            }
            // A bare asset name: look for a file of that name anywhere in the folder.
            string bare = Path.GetFileName(name.Replace('\\', '/'));
            foreach (string file in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
            {
                string fn = Path.GetFileName(file);
                if (string.Equals(fn, bare, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(file), bare, StringComparison.OrdinalIgnoreCase))
                {
                    string rel = Path.GetRelativePath(m_Folder, file).Replace('\\', '/');
                    o = AssetResolver.Load(m_Folder, rel, type, m_Cache);
                    if (o == null)
                    {
                        o = AssetResolver.Load(m_Folder, Path.ChangeExtension(rel, null), type, m_Cache);
                    }
                    if (o != null)
                    {
                        return o;
                    }
                }
            }
            return null;
        }

        public Object[] LoadAllAssets()
        {
            return LoadAllAssets(typeof(Object));
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAllAssets(typeof(T)))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }

        public Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (string file in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(m_Folder, file).Replace('\\', '/');
                Object o = AssetResolver.Load(m_Folder, rel, type, m_Cache);
                if (o != null)
                {
                    list.Add(o);
                }
            }
            return list.ToArray();
        }

        public string[] GetAllAssetNames()
        {
            List<string> list = new List<string>();
            foreach (string file in Directory.GetFiles(m_Folder, "*", SearchOption.AllDirectories))
            {
                // Names are relative to the bundle folder, where Unity gives the assets' project
                // paths.
                list.Add(Path.GetRelativePath(m_Folder, file).Replace('\\', '/').ToLowerInvariant());
            }
            return list.ToArray();
        }

        /// <summary>
        /// Loaded objects are never destroyed, even when unloadAllLoadedObjects is true as Unity
        /// would do; only the cache is dropped, and LoadAsset then gives null.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Cache.Clear();
            m_Destroyed = true;
        }
    }
}

// Stand-in for UnityEngine.Resources (Unity engine, not in the repository): loads assets from a folder
// (Resources.RootPath; by default env GAME_RESOURCES, else the src/Resources folder found by walking up
// from the program folder). A path has no extension; the file is found by trying extensions:
//   .prefab                                     -> GameObject template (outside the scene; see PrefabLoader)
//   .txt .bytes .json .lua .csv .xml             -> TextAsset
//   .png .jpg .jpeg                              -> Texture2D (size read from the header), or Sprite if asked
//   .ogg .wav .mp3                               -> AudioClip
//   any other file, when a type T is asked       -> a new T (ScriptableObject, Material...), with the
//                                                   file's "name=value" lines applied to it when it is text
// Missing -> null. Loaded assets are cached per path and kind.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static string s_RootPath;
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        /// <summary>The folder Resources.Load reads from; settable (null = the default).</summary>
        public static string RootPath
        {
            get
            {
                if (s_RootPath == null)
                {
                    s_RootPath = DefaultRoot();
                }
                return s_RootPath;
            }
            set
            {
                s_RootPath = value;
                ClearCache();
            }
        }

        static string DefaultRoot()
        {
            string env = Environment.GetEnvironmentVariable("GAME_RESOURCES");
            if (!string.IsNullOrEmpty(env))
            {
                return env;
            }
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null)
            {
                string candidate = Path.Combine(dir.FullName, "src", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
                dir = dir.Parent;
            }
            return Path.Combine(AppContext.BaseDirectory, "Resources");
        }

        internal static void ClearCache()
        {
            s_Cache.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return AssetResolver.Load(RootPath, path, systemTypeInstance ?? typeof(Object), s_Cache);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T)))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> list = new List<Object>();
            string dir = Path.Combine(RootPath, path ?? "");
            if (!Directory.Exists(dir))
            {
                return list.ToArray();
            }
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(RootPath, file);
                rel = Path.ChangeExtension(rel, null).Replace('\\', '/');
                Object o = Load(rel, systemTypeInstance);
                if (o != null && !list.Contains(o))
                {
                    list.Add(o);
                }
            }
            return list.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            get { return true; }
        }

        public float progress
        {
            get { return 1f; }
        }

        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

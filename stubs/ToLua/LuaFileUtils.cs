// Stand-in for tolua's LuaInterface.LuaFileUtils (tolua runtime, not in the repository): where Lua
// `require` and LuaState.DoFile find script files. It looks in the added search paths, then in the
// game's data folder (UnityEngine.Resources.RootPath + "/Lua"), then in the added asset bundles
// (a bundle is a folder of assets here), trying name, name with dots as slashes, and the extensions
// .lua, .lua.txt, .txt and .bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        private static LuaFileUtils instance;
        private static readonly string[] extensions = { "", ".lua", ".lua.txt", ".txt", ".bytes" };

        private readonly List<string> searchPaths = new List<string>();
        private readonly List<KeyValuePair<string, AssetBundle>> bundles = new List<KeyValuePair<string, AssetBundle>>();

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaFileUtils();
                }
                return instance;
            }
            set { instance = value; }
        }

        public void AddSearchBundle(string name, AssetBundle bundle)
        {
            bundles.RemoveAll(p => p.Key == name);
            bundles.Add(new KeyValuePair<string, AssetBundle>(name, bundle));
        }

        public bool AddSearchPath(string path, bool front = false)
        {
            if (searchPaths.Contains(path))
            {
                return false;
            }
            if (front)
            {
                searchPaths.Insert(0, path);
            }
            else
            {
                searchPaths.Add(path);
            }
            return true;
        }

        /// <summary>The full path of a script on disk, or null.</summary>
        public string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (Path.IsPathRooted(fileName) && File.Exists(fileName))
            {
                return fileName;
            }
            List<string> dirs = new List<string>(searchPaths);
            string root = Resources.RootPath;
            if (!string.IsNullOrEmpty(root))
            {
                dirs.Add(Path.Combine(root, "Lua"));
            }
            foreach (string dir in dirs)
            {
                foreach (string name in Candidates(fileName))
                {
                    string path = Path.Combine(dir, name);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            return null;
        }

        /// <summary>The bytes of a script, or null when no search path or bundle holds it.</summary>
        public byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            if (path != null)
            {
                return File.ReadAllBytes(path);
            }
            foreach (KeyValuePair<string, AssetBundle> pair in bundles)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                foreach (string name in Candidates(fileName))
                {
                    TextAsset asset = pair.Value.LoadAsset<TextAsset>(name);
                    if (asset != null)
                    {
                        return Encoding.UTF8.GetBytes(asset.text);
                    }
                }
            }
            return null;
        }

        private static IEnumerable<string> Candidates(string fileName)
        {
            string slashed = fileName.Replace('.', '/');
            foreach (string ext in extensions)
            {
                yield return fileName + ext;
                if (slashed != fileName)
                {
                    yield return slashed + ext;
                }
            }
        }
    }
}

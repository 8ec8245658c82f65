// Part of the stand-in for the Unity engine (not in the repository): finds an asset file under a folder by a
// path without extension and builds the asset (shared by Resources and AssetBundle; see Resources.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class AssetResolver
    {
        static readonly string[] PrefabExts = { ".prefab" };
        static readonly string[] TextExts = { ".txt", ".bytes", ".json", ".lua", ".csv", ".xml" };
        static readonly string[] ImageExts = { ".png", ".jpg", ".jpeg" };
        static readonly string[] AudioExts = { ".ogg", ".wav", ".mp3" };

        public static Object Load(string root, string path, Type type, Dictionary<string, Object> cache)
        {
            if (root == null || path == null)
            {
                return null;
            }
            path = path.Replace('\\', '/').Trim().TrimStart('/');
            if (path.Length == 0)
            {
                return null;
            }
            string file = FindFile(root, path, type);
            if (file == null)
            {
                return null;
            }
            string kind = KindOf(file, type);
            if (kind == null)
            {
                return null;
            }
            string key = file + "|" + kind;
            Object asset;
            if (cache.TryGetValue(key, out asset) && asset != null)
            {
                return Fit(asset, type);
            }
            asset = Build(file, kind, type);
            if (asset != null)
            {
                cache[key] = asset;
            }
            return Fit(asset, type);
        }

        // A prefab asked for as a component type gives that component of the template.
        static Object Fit(Object asset, Type type)
        {
            if (asset == null)
            {
                return null;
            }
            if (type.IsInstanceOfType(asset))
            {
                return asset;
            }
            GameObject go = asset as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return null;
        }

        static string[] ExtsFor(Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                return PrefabExts;
            }
            if (typeof(TextAsset).IsAssignableFrom(type))
            {
                return TextExts;
            }
            if (typeof(Texture).IsAssignableFrom(type) || type == typeof(Sprite))
            {
                return ImageExts;
            }
            if (type == typeof(AudioClip))
            {
                return AudioExts;
            }
            if (type == typeof(Object))
            {
                List<string> all = new List<string>();
                all.AddRange(PrefabExts);
                all.AddRange(TextExts);
                all.AddRange(ImageExts);
                all.AddRange(AudioExts);
                return all.ToArray();
            }
            return null;
        }

        static string KindOf(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (Array.IndexOf(PrefabExts, ext) >= 0)
            {
                return "prefab";
            }
            if (Array.IndexOf(ImageExts, ext) >= 0)
            {
                return type == typeof(Sprite) ? "sprite" : "texture";
            }
            if (Array.IndexOf(AudioExts, ext) >= 0)
            {
                return "audio";
            }
            if (type != typeof(Object) && !typeof(TextAsset).IsAssignableFrom(type))
            {
                return "type:" + type.FullName;
            }
            return "text";
        }

        static string FindFile(string root, string path, Type type)
        {
            string full = Path.Combine(root, path);
            string[] exts = ExtsFor(type);
            // An exact file name (e.g. a bundle asset asked for with its extension).
            if (Path.GetExtension(path).Length > 0)
            {
                string exact = ResolveCase(root, path);
                if (exact != null)
                {
                    return exact;
                }
            }
            if (exts != null)
            {
                foreach (string ext in exts)
                {
                    string f = ResolveCase(root, path + ext);
                    if (f != null)
                    {
                        return f;
                    }
                }
                return null;
            }
            // Another type: any file with that base name.
            string dir = Path.GetDirectoryName(full);
            string baseName = Path.GetFileName(full);
            if (dir != null && Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (string.Equals(Path.GetFileNameWithoutExtension(f), baseName, StringComparison.OrdinalIgnoreCase))
                    {
                        return f;
                    }
                }
            }
            return null;
        }

        // Exact path, else the same path matched case-insensitively, segment by segment.
        static string ResolveCase(string root, string relative)
        {
            string full = Path.Combine(root, relative);
            if (File.Exists(full))
            {
                return full;
            }
            string current = root;
            string[] parts = relative.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(current))
                {
                    return null;
                }
                string next = null;
                IEnumerable<string> entries = i == parts.Length - 1 ? Directory.GetFiles(current) : Directory.GetDirectories(current);
                foreach (string e in entries)
                {
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase))
                    {
                        next = e;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return File.Exists(current) ? current : null;
        }

        static Object Build(string file, string kind, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            try
            {
                switch (kind)
                {
                    case "prefab":
                        return PrefabLoader.Load(file);
                    case "text":
                        return new TextAsset(File.ReadAllBytes(file), name);
                    case "texture":
                    case "sprite":
                        {
                            byte[] bytes = File.ReadAllBytes(file);
                            int w;
                            int h;
                            // Pixels are not decoded as Unity does: the texture keeps the file
                            // bytes in rawData, sized by whatever width and height
                            // ImageSize.TryRead gives.
                            ImageSize.TryRead(bytes, out w, out h);
                            Texture2D tex = new Texture2D(w, h);
                            tex.name = name;
                            tex.rawData = bytes;
                            if (kind == "texture")
                            {
                                return tex;
                            }
                            Sprite s = Sprite.Create(tex, new Rect(0f, 0f, w, h), new Vector2(0.5f, 0.5f));
                            s.name = name;
                            return s;
                        }
                    case "audio":
                        {
                            AudioClip clip = new AudioClip();
                            clip.name = name;
                            clip.length = WavLength(file);
                            return clip;
                        }
                    default:
                        return BuildType(file, type, name);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Could not load asset " + file + ": " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Unity reports a clip's decoded length; here only a .wav has one, taken as the bytes
        /// after a 44-byte header divided by the byte rate stored at offset 28, and other formats
        /// give 0. For example, 88,244 bytes at 88,200 bytes per second gives 1 second.
        /// </summary>
        static float WavLength(string file)
        {
            if (!file.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                return 0f;
            }
            byte[] d = File.ReadAllBytes(file);
            if (d.Length < 44)
            {
                return 0f;
            }
            int byteRate = BitConverter.ToInt32(d, 28);
            return byteRate > 0 ? (d.Length - 44) / (float)byteRate : 0f;
        }

        /// <summary>
        /// Assets of other types are not deserialized as Unity does: a new instance has
        /// MemberSetter apply each name=value line, skipping blank and # lines, and a file
        /// containing a NUL leaves it unset.
        /// </summary>
        static Object BuildType(string file, Type type, string name)
        {
            if (type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                return null;
            }
            Object o = typeof(ScriptableObject).IsAssignableFrom(type)
                ? ScriptableObject.CreateInstance(type)
                : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            string text;
            try
            {
                text = File.ReadAllText(file);
            }
            catch (Exception)
            {
                return o;
            }
            if (text.IndexOf('\0') >= 0)
            {
                return o;
            }
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    MemberSetter.Set(o, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
                }
            }
            return o;
        }
    }
}

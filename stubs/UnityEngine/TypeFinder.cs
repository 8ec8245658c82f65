// Part of the stand-in for the Unity engine (not in the repository): finds a component or asset type by its
// simple name over the loaded assemblies (this stand-in assembly first, then the game assembly "Game",
// then the rest; the global namespace and UnityEngine first within each).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class TypeFinder
    {
        static readonly Dictionary<string, Type> s_Cache = new Dictionary<string, Type>();

        public static Type FindComponentType(string name)
        {
            return FindType(name, typeof(Component));
        }

        public static Type FindType(string name, Type baseType)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string key = baseType.FullName + "|" + name;
            Type found;
            if (s_Cache.TryGetValue(key, out found))
            {
                return found;
            }
            found = Search(name, baseType);
            if (found != null)
            {
                s_Cache[key] = found;
            }
            return found;
        }

        static List<Assembly> OrderedAssemblies()
        {
            List<Assembly> list = new List<Assembly>();
            list.Add(typeof(TypeFinder).Assembly);
            Assembly game = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.GetName().Name == "Game")
                {
                    game = a;
                }
            }
            if (game == null)
            {
                try
                {
                    game = Assembly.Load("Game");
                }
                catch (Exception)
                {
                }
            }
            if (game != null)
            {
                list.Add(game);
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!list.Contains(a) && !a.IsDynamic)
                {
                    string n = a.GetName().Name;
                    if (!n.StartsWith("System", StringComparison.Ordinal) && !n.StartsWith("Microsoft", StringComparison.Ordinal) && n != "mscorlib" && n != "netstandard")
                    {
                        list.Add(a);
                    }
                }
            }
            return list;
        }

        static Type Search(string name, Type baseType)
        {
            bool qualified = name.IndexOf('.') >= 0;
            foreach (Assembly a in OrderedAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                Type best = null;
                int bestRank = int.MaxValue;
                foreach (Type t in types)
                {
                    if (t == null || !baseType.IsAssignableFrom(t))
                    {
                        continue;
                    }
                    bool match = qualified ? t.FullName == name : t.Name == name;
                    if (!match)
                    {
                        continue;
                    }
                    int rank = string.IsNullOrEmpty(t.Namespace) || t.Namespace == "UnityEngine" ? 0 : 1;
                    if (t.IsNested)
                    {
                        rank = 2;
                    }
                    if (rank < bestRank)
                    {
                        best = t;
                        bestRank = rank;
                    }
                }
                if (best != null)
                {
                    return best;
                }
            }
            return null;
        }
    }
}

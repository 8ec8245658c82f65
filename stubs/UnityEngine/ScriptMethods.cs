// Part of the stand-in for the Unity engine (not in the repository): finds the script callbacks
// (Awake, Start, Update...) and message receivers by reflection, private ones included, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class ScriptMethods
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, ScriptMethods> s_Cache = new Dictionary<Type, ScriptMethods>();
        static readonly Dictionary<string, MethodInfo> s_MessageCache = new Dictionary<string, MethodInfo>();

        public MethodInfo Awake;
        public MethodInfo OnEnable;
        public MethodInfo OnDisable;
        public MethodInfo Start;
        public MethodInfo Update;
        public MethodInfo LateUpdate;
        public MethodInfo FixedUpdate;
        public MethodInfo OnDestroy;

        public static ScriptMethods Get(Type type)
        {
            ScriptMethods m;
            if (!s_Cache.TryGetValue(type, out m))
            {
                m = new ScriptMethods();
                m.Awake = FindNoArg(type, "Awake");
                m.OnEnable = FindNoArg(type, "OnEnable");
                m.OnDisable = FindNoArg(type, "OnDisable");
                m.Start = FindNoArg(type, "Start");
                m.Update = FindNoArg(type, "Update");
                m.LateUpdate = FindNoArg(type, "LateUpdate");
                m.FixedUpdate = FindNoArg(type, "FixedUpdate");
                m.OnDestroy = FindNoArg(type, "OnDestroy");
                s_Cache[type] = m;
            }
            return m;
        }

        public static MethodInfo FindNoArg(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(Flags))
                {
                    if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition)
                    {
                        return mi;
                    }
                }
            }
            return null;
        }

        // A method callable with (value) or with no argument, searched from the most derived class up.
        public static MethodInfo FindMessageMethod(Type type, string name, object value)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + (value == null ? "null" : value.GetType().FullName);
            MethodInfo found;
            if (s_MessageCache.TryGetValue(key, out found))
            {
                return found;
            }
            MethodInfo noArg = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(Flags))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 1)
                    {
                        Type pt = ps[0].ParameterType;
                        bool ok = value == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(value);
                        if (ok)
                        {
                            found = mi;
                            break;
                        }
                    }
                    else if (ps.Length == 0 && noArg == null)
                    {
                        noArg = mi;
                    }
                }
            }
            if (found == null)
            {
                found = noArg;
            }
            s_MessageCache[key] = found;
            return found;
        }

        public static object Call(MonoBehaviour target, MethodInfo method)
        {
            if (method == null)
            {
                return null;
            }
            return Invoke(target, method, null);
        }

        // Runs a script method; an exception is logged and the frame goes on, as in Unity.
        public static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }
}

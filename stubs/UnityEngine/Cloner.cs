// Part of the stand-in for the Unity engine (not in the repository): Object.Instantiate. A GameObject is
// copied with its whole hierarchy; each component is copied field by field (private and inherited fields
// too), and references to objects inside the copied hierarchy are pointed at the copies.
//
// Field rules (close to what Unity's serializer copies): values, strings, structs and engine-object references
// are copied; arrays and List<T> are copied element by element; [Serializable] classes of the game or the
// stand-ins are copied deeply; delegates, [NonSerialized] fields and other System collections (Dictionary,
// HashSet...) keep the value the new component's constructor gave them; any other class reference is shared.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        sealed class RefComparer : IEqualityComparer<object>
        {
            public static readonly RefComparer Instance = new RefComparer();

            public new bool Equals(object a, object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return RuntimeHelpers.GetHashCode(o);
            }
        }

        public static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp != null)
            {
                go = comp.gameObject;
            }
            if (go == null)
            {
                return original.CloneAsset();
            }

            Dictionary<object, object> map = new Dictionary<object, object>(RefComparer.Instance);
            GameObject copy;
            EngineLoop.s_BuildDepth++;
            try
            {
                copy = CopyTree(go, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                {
                    Component src = pair.Key as Component;
                    if (src != null && !(src is Transform))
                    {
                        CopyFields(src, (Component)pair.Value, map);
                    }
                }
            }
            finally
            {
                EngineLoop.s_BuildDepth--;
            }
            copy.name = go.name + "(Clone)";

            Transform t = copy.transform;
            Transform ot = go.transform;
            if (position.HasValue)
            {
                t.m_LocalScale = ot.m_LocalScale;
                t.AttachRaw(parent);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null && !worldSpace)
            {
                t.AttachRaw(parent);
            }
            else
            {
                Vector3 wp = ot.position;
                Quaternion wr = ot.rotation;
                Vector3 ws = ot.lossyScale;
                t.AttachRaw(parent);
                t.position = wp;
                t.rotation = wr;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                t.m_LocalScale = new Vector3(ps.x == 0f ? 0f : ws.x / ps.x, ps.y == 0f ? 0f : ws.y / ps.y, ps.z == 0f ? 0f : ws.z / ps.z);
            }
            copy.EnterScene();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.isStatic = src.isStatic;
            dst.hideFlags = src.hideFlags;
            Transform st = src.transform;
            Transform dt = dst.transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component nc = GameObject.CreateComponent(c.GetType(), dst);
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    ((Behaviour)nc).SetEnabledSilently(b.enabled);
                }
                dst.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.AttachRaw(dt);
            }
            return dst;
        }

        static List<FieldInfo> FieldsOf(Type type)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(type, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    // Every instance field passes, whatever its access or [SerializeField];
                    // Unity's Instantiate copies only public or [SerializeField] fields and leaves
                    // private ones as a fresh component's constructor set them.
                    if (f.IsStatic || f.IsLiteral || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    list.Add(f);
                }
            }
            s_Fields[type] = list;
            return list;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                object value = f.GetValue(src);
                bool keep;
                object copied = CopyValue(value, f.FieldType, map, 0, out keep);
                if (!keep)
                {
                    f.SetValue(dst, copied);
                }
            }
        }

        static bool IsSystemType(Type t)
        {
            string ns = t.Namespace ?? "";
            return ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal) || ns.StartsWith("Microsoft.", StringComparison.Ordinal);
        }

        // keep = true: leave the destination's own value.
        static object CopyValue(object value, Type declared, Dictionary<object, object> map, int depth, out bool keep)
        {
            keep = false;
            if (value == null)
            {
                // A null stays null here, whereas Unity's serializer puts a new instance into a
                // null field whose type is a [Serializable] class.
                return null;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string || value is Type)
            {
                return value;
            }
            Object uo = value as Object;
            if (!ReferenceEquals(uo, null))
            {
                object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : value;
            }
            if (value is Delegate)
            {
                keep = true;
                return null;
            }
            if (depth > 8)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                if (array.Rank != 1)
                {
                    // Arrays of two or more dimensions get a shallow copy here; Unity does not
                    // serialize them, so its clone keeps the value its own constructor gave.
                    return array.Clone();
                }
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    bool k;
                    copy.SetValue(CopyValue(array.GetValue(i), type.GetElementType(), map, depth + 1, out k), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value;
                IList copy = (IList)Activator.CreateInstance(type, list.Count);
                Type elem = type.GetGenericArguments()[0];
                foreach (object item in list)
                {
                    bool k;
                    copy.Add(CopyValue(item, elem, map, depth + 1, out k));
                }
                return copy;
            }
            if (IsSystemType(type))
            {
                if (value is ICollection || value is IEnumerable)
                {
                    keep = true;
                    return null;
                }
                return value;
            }
            if (type.IsSerializable && !type.IsAbstract)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Flags))
                    {
                        if (f.IsStatic || f.IsLiteral)
                        {
                            continue;
                        }
                        bool k;
                        object v = CopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out k);
                        f.SetValue(copy, k ? null : v);
                    }
                }
                return copy;
            }
            // The reference is shared with the original here; Unity does not serialize such a
            // field, so its clone keeps what its constructor set.
            return value;
        }
    }
}

// Stand-in for UnityEngine.GameObject (Unity engine, not in the repository): a named node of the scene tree
// carrying components, with active state, tag and layer, Find/FindWithTag over the scene and SendMessage
// by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Models a scene node that keeps its components in a list, with its Transform always first.
    /// Children are reached through the Transform. An object built while EngineLoop.s_BuildDepth is
    /// above zero stays out of the scene until EnterScene. Active-state changes run
    /// PropagateLifeState down the tree, so each component can refresh its callbacks. Find, the tag
    /// lookups and the messages all walk the tree from EngineLoop's roots and skip inactive
    /// branches. Destruction runs the callbacks first and then marks the whole subtree.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_InScene = EngineLoop.s_BuildDepth == 0;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (m_InScene)
            {
                EngineLoop.AddRoot(this);
            }
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is stored, whereas Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public string tag
        {
            get { return m_Tag; }
            // Any tag is accepted here, and null or empty becomes "Untagged". Unity rejects tags
            // that are not defined in the project.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public bool isStatic { get; set; }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison, unlike Unity, which reports an undefined tag as
            // an error.
            return m_Tag == tag;
        }

        // ---- active state ----

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed)
                {
                    return false;
                }
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        [Obsolete("use activeSelf / SetActive")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            PropagateLifeState();
        }

        // In the scene, active in the hierarchy and not destroyed: scripts on it get their callbacks.
        internal bool IsLive
        {
            get { return m_InScene && activeInHierarchy; }
        }

        internal void PropagateLifeState()
        {
            if (m_Destroyed)
            {
                return;
            }
            foreach (Component c in m_Components.ToArray())
            {
                if (!c.m_Destroyed)
                {
                    c.RefreshLifeState();
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.m_GameObject.PropagateLifeState();
            }
        }

        internal void SetInSceneRecursive(bool inScene)
        {
            m_InScene = inScene;
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.SetInSceneRecursive(inScene);
            }
        }

        // Puts a built object (a clone) into the scene and runs Awake/OnEnable as Unity does.
        internal void EnterScene()
        {
            Transform p = m_Transform.m_Parent;
            bool inScene = p == null || p.m_GameObject.m_InScene;
            SetInSceneRecursive(inScene);
            if (p == null && inScene)
            {
                EngineLoop.AddRoot(this);
            }
            PropagateLifeState();
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type");
                return null;
            }
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            if (componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add abstract type " + componentType.Name);
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && !t.IsAbstract && GetComponent(t) == null)
                    {
                        AddComponent(t);
                    }
                }
            }
            Component c = CreateComponent(componentType, this);
            m_Components.Add(c);
            c.RefreshLifeState();
            return c;
        }

        public Component AddComponent(string className)
        {
            Type t = TypeFinder.FindComponentType(className);
            return t == null ? null : AddComponent(t);
        }

        // Creates a component with its gameObject already set, then runs its constructor.
        internal static Component CreateComponent(Type type, GameObject owner)
        {
            Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.m_GameObject = owner;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                try
                {
                    ctor.Invoke(c, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
            c.m_GameObject = owner;
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            c.OnComponentDestroy();
            m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return null;
            }
            Component c = GetComponent(type);
            if (c != null)
            {
                return c;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                c = child.m_GameObject.GetComponentInChildren(type, includeInactive);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren<T>(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive))
            {
                results.Add((T)(object)c);
            }
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(type, includeInactive, list);
            return list.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    list.Add(c);
                }
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.CollectInChildren(type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            Component c = GetComponentInParent(typeof(T));
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy)
                {
                    continue;
                }
                Component c = t.m_GameObject.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy)
                {
                    continue;
                }
                list.AddRange(t.m_GameObject.GetComponents<T>());
            }
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (m_Destroyed)
            {
                return;
            }
            bool received = DeliverMessage(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = BroadcastInternal(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }

        bool BroadcastInternal(string methodName, object parameter)
        {
            if (m_Destroyed || !activeInHierarchy)
            {
                return false;
            }
            bool received = DeliverMessage(methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                received |= child.m_GameObject.BroadcastInternal(methodName, parameter);
            }
            return received;
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                received |= t.m_GameObject.DeliverMessage(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver! (" + name + ")");
            }
        }

        // Calls methodName on every MonoBehaviour of this object (inactive objects get no messages).
        bool DeliverMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = ScriptMethods.FindMessageMethod(mb.GetType(), methodName, value);
                if (m == null)
                {
                    continue;
                }
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                ScriptMethods.Invoke(mb, m, args);
            }
            return received;
        }

        // ---- finding ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                bool rootOnly = name[0] == '/';
                string path = rootOnly ? name.Substring(1) : name;
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? null : path.Substring(slash + 1);
                foreach (GameObject root in EngineLoop.RootList)
                {
                    if (root.name != first)
                    {
                        continue;
                    }
                    Transform t = rest == null ? root.m_Transform : root.m_Transform.Find(rest);
                    if (t != null && t.m_GameObject.activeInHierarchy)
                    {
                        return t.m_GameObject;
                    }
                }
                if (rootOnly)
                {
                    return null;
                }
                foreach (GameObject root in EngineLoop.RootList)
                {
                    GameObject found = FindPathBelow(root, path);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
            foreach (GameObject root in EngineLoop.RootList)
            {
                GameObject found = FindByName(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static GameObject FindPathBelow(GameObject go, string path)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            Transform t = go.m_Transform.Find(path);
            if (t != null && t.m_GameObject.activeInHierarchy)
            {
                return t.m_GameObject;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindPathBelow(child.m_GameObject, path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static GameObject FindByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindByName(child.m_GameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length == 0 ? null : all[0];
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in EngineLoop.RootList)
            {
                CollectWithTag(root, tag, list);
            }
            return list.ToArray();
        }

        static void CollectWithTag(GameObject go, string tag, List<GameObject> list)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            if (go.m_Tag == tag)
            {
                list.Add(go);
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectWithTag(child.m_GameObject, tag, list);
            }
        }

        // ---- destruction ----

        internal override void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            // Callbacks first (OnDisable, then OnDestroy), while the tree is still intact.
            RunDestroyCallbacks();
            Transform p = m_Transform.m_Parent;
            if (p != null)
            {
                p.m_Children.Remove(m_Transform);
                m_Transform.m_Parent = null;
            }
            EngineLoop.RemoveRoot(this);
            MarkDestroyed();
        }

        void RunDestroyCallbacks()
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (!c.m_Destroyed)
                {
                    c.OnComponentDestroy();
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (!child.m_GameObject.m_Destroyed)
                {
                    child.m_GameObject.RunDestroyCallbacks();
                }
            }
        }

        internal void MarkDestroyed()
        {
            m_Destroyed = true;
            foreach (Component c in m_Components)
            {
                c.m_Destroyed = true;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.MarkDestroyed();
            }
        }
    }
}

// Part of the stand-in for the Unity engine (not in the repository): the player loop. The host (stubs/Player,
// tests) calls EngineLoop.Tick once per frame; it keeps the scene roots, the live scripts, coroutines,
// Invoke timers and pending Destroy calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
            public bool Cancelled;
        }

        sealed class PendingDestroy
        {
            public Object Target;
            public float Time;
        }

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static readonly List<Exception> s_Exceptions = new List<Exception>();

        // >0 while prefabs or clones are being built: new GameObjects are then outside the scene.
        internal static int s_BuildDepth;
        internal static bool s_InTick;
        internal static bool s_PastEndOfFrame;

        /// <summary>Scene root objects (objects in the scene without a parent), in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return s_Roots.ToArray(); }
        }

        /// <summary>Exceptions thrown by scripts and logged by the engine since the last Reset.</summary>
        public static IList<Exception> Exceptions
        {
            get { return s_Exceptions; }
        }

        internal static List<GameObject> RootList
        {
            get { return s_Roots; }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static void Register(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
        }

        internal static void RecordException(Exception e)
        {
            s_Exceptions.Add(e);
        }

        /// <summary>Clears the scene and every engine queue; used between tests.</summary>
        public static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                root.MarkDestroyed();
            }
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Exceptions.Clear();
            s_BuildDepth = 0;
            s_InTick = false;
            s_PastEndOfFrame = false;
            Time.ResetClock();
            Input.ResetState();
            Resources.ClearCache();
            Application.ResetState();
        }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause on every
        /// live behaviour of an active object that has it, as Unity sends it.</summary>
        public static void ApplicationPause(bool pause)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy)
                {
                    continue;
                }
                MethodInfo m = ScriptMethods.FindMessageMethod(mb.GetType(), "OnApplicationPause", pause);
                if (m != null)
                {
                    ScriptMethods.Invoke(mb, m, m.GetParameters().Length == 1 ? new object[] { pause } : null);
                }
            }
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Tick(float deltaTime)
        {
            s_InTick = true;
            s_PastEndOfFrame = false;
            try
            {
                MainThreadContext.Install();
                MainThreadContext.Run();
                Time.Advance(deltaTime);
                RunStarts();
                // FixedUpdate runs exactly once per Tick, before Update, whatever deltaTime is;
                // Unity instead runs it zero or more times per frame on its fixed timestep.
                RunPhase(2);
                RunPhase(0);
                RunInvokes();
                RunCoroutines(false);
                RunPhase(1);
                RunCoroutines(true);
                s_PastEndOfFrame = true;
                RunDestroys();
                CompactBehaviours();
            }
            finally
            {
                Input.EndFrame();
                s_InTick = false;
            }
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || mb.m_Destroyed || !mb.m_OnEnableCalled)
                    {
                        continue;
                    }
                    any = true;
                    mb.m_Started = true;
                    MethodInfo start = ScriptMethods.Get(mb.GetType()).Start;
                    if (start == null)
                    {
                        continue;
                    }
                    object r = ScriptMethods.Call(mb, start);
                    IEnumerator routine = r as IEnumerator;
                    if (routine != null && !mb.m_Destroyed && mb.gameObject.IsLive)
                    {
                        StartCoroutine(mb, routine, "Start");
                    }
                }
                if (!any)
                {
                    return;
                }
            }
        }

        // 0 = Update, 1 = LateUpdate, 2 = FixedUpdate
        static void RunPhase(int phase)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_OnEnableCalled)
                {
                    continue;
                }
                ScriptMethods sm = ScriptMethods.Get(mb.GetType());
                MethodInfo m = phase == 0 ? sm.Update : phase == 1 ? sm.LateUpdate : sm.FixedUpdate;
                if (m != null)
                {
                    ScriptMethods.Call(mb, m);
                }
            }
        }

        static void CompactBehaviours()
        {
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine(owner, routine, methodName);
            s_Coroutines.Add(c);
            c.Step();
            if (c.m_Done)
            {
                s_Coroutines.Remove(c);
            }
            return c;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done)
                {
                    continue;
                }
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.IsLive)
                {
                    c.Stop();
                    continue;
                }
                if (c.Ready(endOfFrame))
                {
                    c.Step();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (ReferenceEquals(c.m_Owner, owner) && c.m_Root == routine)
                {
                    c.Stop();
                }
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (ReferenceEquals(c.m_Owner, owner) && (methodName == null || c.m_MethodName == methodName))
                {
                    c.Stop();
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + delay, Repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method))
                {
                    e.Cancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (!e.Cancelled && ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method))
                {
                    return true;
                }
            }
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled || e.Owner.m_Destroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                if (Time.time < e.Time)
                {
                    continue;
                }
                if (e.Repeat > 0f)
                {
                    e.Time += e.Repeat;
                    if (e.Time < Time.time)
                    {
                        e.Time = Time.time + e.Repeat;
                    }
                }
                else
                {
                    e.Cancelled = true;
                }
                MethodInfo m = ScriptMethods.FindNoArg(e.Owner.GetType(), e.Method);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    e.Cancelled = true;
                    continue;
                }
                ScriptMethods.Invoke(e.Owner, m, null);
            }
            s_Invokes.RemoveAll(x => x.Cancelled);
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new PendingDestroy { Target = obj, Time = Time.time + delay });
        }

        static void RunDestroys()
        {
            if (s_Destroys.Count == 0)
            {
                return;
            }
            foreach (PendingDestroy d in s_Destroys.ToArray())
            {
                if (d.Time <= Time.time || d.Target.m_Destroyed)
                {
                    s_Destroys.Remove(d);
                    if (!d.Target.m_Destroyed)
                    {
                        d.Target.DestroyNow();
                    }
                }
            }
        }
    }
}

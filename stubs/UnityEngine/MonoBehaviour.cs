// Stand-in for UnityEngine.MonoBehaviour (Unity engine, not in the repository): the script base class with
// Unity's life cycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, found by reflection),
// Invoke/InvokeRepeating and coroutines, all driven by EngineLoop.Tick.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// RefreshLifeState registers the script with EngineLoop and runs Awake once, the first time
    /// the game object is live. After that it sends OnEnable or OnDisable only when the
    /// live-and-enabled state changes, which it tracks in m_OnEnableCalled. Going inactive stops
    /// the script's coroutines but keeps its invokes. On destruction, OnDisable comes first if
    /// OnEnable was sent. Then coroutines and invokes are dropped, and OnDestroy runs only for a
    /// script that had awoken, as in Unity.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_OnEnableCalled;
        internal bool m_Started;

        public bool useGUILayout { get; set; }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override void RefreshLifeState()
        {
            if (m_Destroyed || m_GameObject == null)
            {
                return;
            }
            bool live = m_GameObject.IsLive;
            if (live && !m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Register(this);
                ScriptMethods.Call(this, ScriptMethods.Get(GetType()).Awake);
                if (m_Destroyed)
                {
                    return;
                }
                live = m_GameObject.IsLive;
            }
            bool shouldEnable = live && enabled && m_Awoken;
            if (shouldEnable && !m_OnEnableCalled)
            {
                m_OnEnableCalled = true;
                ScriptMethods.Call(this, ScriptMethods.Get(GetType()).OnEnable);
            }
            else if (!shouldEnable && m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                ScriptMethods.Call(this, ScriptMethods.Get(GetType()).OnDisable);
            }
            if (!live)
            {
                EngineLoop.StopCoroutines(this, null);
            }
        }

        internal override void OnComponentDestroy()
        {
            if (m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                ScriptMethods.Call(this, ScriptMethods.Get(GetType()).OnDisable);
            }
            EngineLoop.StopCoroutines(this, null);
            EngineLoop.CancelInvokes(this, null);
            if (m_Awoken)
            {
                ScriptMethods.Call(this, ScriptMethods.Get(GetType()).OnDestroy);
            }
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (m_Destroyed || m_GameObject == null || !m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = ScriptMethods.FindMessageMethod(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (m_Destroyed || m_GameObject == null || !m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            IEnumerator routine = (IEnumerator)m.Invoke(this, args);
            return EngineLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.StopCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutines(this, null);
        }

        // ---- invoke ----

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            EngineLoop.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.CancelInvokes(this, methodName);
        }

        public bool IsInvoking()
        {
            return EngineLoop.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineLoop.IsInvoking(this, methodName);
        }
    }
}

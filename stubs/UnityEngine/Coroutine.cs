// Stand-in for UnityEngine.Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame and
// CustomYieldInstruction (Unity engine, not in the repository). A coroutine is a stack of enumerators that
// EngineLoop resumes according to what the top one last yielded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Coroutine.Step has no case for this instruction, so it resumes like a plain yield on the
    /// next frame after Update. Unity resumes it after the next fixed-update step.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;

        public WaitForSecondsRealtime(float time)
        {
            m_Until = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < m_Until; }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return m_Predicate(); }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            None,
            NextFrame,
            Seconds,
            EndOfFrame,
            Routine,
            Custom,
            Www
        }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal int m_ResumeFrame;
        internal float m_ResumeTime;
        internal Coroutine m_WaitRoutine;
        internal CustomYieldInstruction m_WaitCustom;
        internal WWW m_WaitWww;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Root = routine;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Stack.Clear();
        }

        // Whether what the coroutine waits for has happened (phase: false = after Update, true = end of frame).
        internal bool Ready(bool endOfFrame)
        {
            switch (m_Wait)
            {
                case Wait.EndOfFrame:
                    return endOfFrame && Time.frameCount >= m_ResumeFrame;
                case Wait.NextFrame:
                    return !endOfFrame && Time.frameCount >= m_ResumeFrame;
                case Wait.Seconds:
                    return !endOfFrame && Time.frameCount >= m_ResumeFrame && Time.time >= m_ResumeTime;
                case Wait.Routine:
                    return !endOfFrame && (m_WaitRoutine == null || m_WaitRoutine.m_Done);
                case Wait.Custom:
                    return !endOfFrame && !m_WaitCustom.keepWaiting;
                case Wait.Www:
                    return !endOfFrame && m_WaitWww.isDone;
                default:
                    return !endOfFrame;
            }
        }

        // Runs the coroutine until its next yield (or its end).
        internal void Step()
        {
            while (!m_Done)
            {
                if (m_Stack.Count == 0)
                {
                    m_Done = true;
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is CustomYieldInstruction)
                {
                    m_Wait = Wait.Custom;
                    m_WaitCustom = (CustomYieldInstruction)y;
                    if (!m_WaitCustom.keepWaiting)
                    {
                        m_Wait = Wait.NextFrame;
                        m_ResumeFrame = Time.frameCount + 1;
                    }
                    return;
                }
                if (y is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                if (y is WaitForSeconds)
                {
                    m_Wait = Wait.Seconds;
                    m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
                    m_ResumeFrame = Time.frameCount + 1;
                    return;
                }
                if (y is WaitForEndOfFrame)
                {
                    m_Wait = Wait.EndOfFrame;
                    m_ResumeFrame = EngineLoop.s_InTick && !EngineLoop.s_PastEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                    return;
                }
                if (y is Coroutine)
                {
                    m_Wait = Wait.Routine;
                    m_WaitRoutine = (Coroutine)y;
                    return;
                }
                if (y is WWW)
                {
                    m_Wait = Wait.Www;
                    m_WaitWww = (WWW)y;
                    return;
                }
                m_Wait = Wait.NextFrame;
                m_ResumeFrame = Time.frameCount + 1;
                return;
            }
        }
    }
}

// Part of the stand-in for the Unity engine (not in the repository): the main thread's
// SynchronizationContext. As in Unity, work posted to it from other threads (socket callbacks) runs on
// the thread that runs the frames, at the start of the next frame.
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    public sealed class MainThreadContext : SynchronizationContext
    {
        static readonly MainThreadContext s_Context = new MainThreadContext();
        readonly ConcurrentQueue<(SendOrPostCallback, object)> m_Posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

        /// <summary>Makes this context the current one of the calling thread, the one that runs frames.</summary>
        public static void Install()
        {
            if (Current != s_Context)
            {
                SetSynchronizationContext(s_Context);
            }
        }

        internal static void Run()
        {
            while (s_Context.m_Posted.TryDequeue(out var work))
            {
                work.Item1(work.Item2);
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            m_Posted.Enqueue((d, state));
        }
    }
}

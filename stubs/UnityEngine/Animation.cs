// Stand-in for UnityEngine.Animator, Animation, AnimationClip, AnimationState, QueueMode, PlayMode and
// WrapMode (Unity engine, not in the repository): nothing is animated; parameters and play state are kept.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }

        public float length
        {
            get { return clip == null ? 0f : clip.length; }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }

        public bool isPlaying
        {
            get { return m_Playing != null; }
        }

        /// <summary>
        /// Unity returns null for a name with no state; this getter instead creates and stores an
        /// empty state, which then counts in GetClipCount.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s))
                {
                    s = new AnimationState { name = name };
                    m_States[name] = s;
                }
                return s;
            }
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            this[newName].clip = clip;
        }

        public void RemoveClip(string clipName)
        {
            m_States.Remove(clipName);
        }

        /// <summary>
        /// Always returns true, where Unity returns false when there is no default clip; nothing
        /// advances time, so playback only ends on Stop.
        /// </summary>
        public bool Play()
        {
            m_Playing = clip == null ? "" : clip.name;
            return true;
        }

        public bool Play(PlayMode mode)
        {
            return Play();
        }

        public bool Play(string animation)
        {
            m_Playing = animation;
            return true;
        }

        public bool Play(string animation, PlayMode mode)
        {
            return Play(animation);
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Play(animation);
        }

        public AnimationState PlayQueued(string animation)
        {
            return PlayQueued(animation, QueueMode.CompleteOthers);
        }

        /// <summary>
        /// Hands back the stored state for the name rather than the queued copy Unity makes.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            if (m_Playing == null || queue == QueueMode.PlayNow)
            {
                m_Playing = animation;
            }
            return this[animation];
        }

        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            return PlayQueued(animation, queue);
        }

        public bool IsPlaying(string name)
        {
            return m_Playing == name;
        }

        public void Stop()
        {
            m_Playing = null;
        }

        public void Stop(string name)
        {
            if (m_Playing == name)
            {
                m_Playing = null;
            }
        }

        public void Rewind()
        {
        }

        public void Rewind(string name)
        {
        }

        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(m_States.Values).GetEnumerator();
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        readonly HashSet<string> m_Triggers = new HashSet<string>();
        static readonly Dictionary<int, string> s_HashNames = new Dictionary<int, string>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public string lastPlayedState { get; private set; }

        /// <summary>
        /// Ids come from string.GetHashCode, which can change from one .NET Core process to the
        /// next, unlike Unity's fixed hash; only ids made here map back to names, and any other id
        /// is used as the name of its decimal digits.
        /// </summary>
        public static int StringToHash(string name)
        {
            int h = name == null ? 0 : name.GetHashCode();
            s_HashNames[h] = name;
            return h;
        }

        static string NameOf(int id)
        {
            string n;
            return s_HashNames.TryGetValue(id, out n) ? n : id.ToString();
        }

        /// <summary>Triggers set and not yet reset (the host or tests may read them).</summary>
        public bool IsTriggerSet(string name)
        {
            return m_Triggers.Contains(name);
        }

        public void SetTrigger(string name) { m_Triggers.Add(name); }
        public void SetTrigger(int id) { SetTrigger(NameOf(id)); }
        public void ResetTrigger(string name) { m_Triggers.Remove(name); }
        public void ResetTrigger(int id) { ResetTrigger(NameOf(id)); }
        /// <summary>
        /// Unity warns and ignores a parameter the controller lacks; here Set adds it, and Get of
        /// an unknown or differently typed one quietly gives the default.
        /// </summary>
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetBool(int id, bool value) { SetBool(NameOf(id), value); }
        public bool GetBool(string name) { return Get(name, false); }
        public bool GetBool(int id) { return GetBool(NameOf(id)); }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(NameOf(id), value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int id) { return GetFloat(NameOf(id)); }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public void SetInteger(int id, int value) { SetInteger(NameOf(id), value); }
        public int GetInteger(string name) { return Get(name, 0); }
        public int GetInteger(int id) { return GetInteger(NameOf(id)); }

        T Get<T>(string name, T fallback)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        public void Play(string stateName)
        {
            lastPlayedState = stateName;
        }

        public void Play(string stateName, int layer)
        {
            lastPlayedState = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            lastPlayedState = stateName;
        }

        public void Play(int stateNameHash)
        {
            lastPlayedState = NameOf(stateNameHash);
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            lastPlayedState = stateName;
        }

        public void Rebind()
        {
        }

        public void Update(float deltaTime)
        {
        }
    }
}

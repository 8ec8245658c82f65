// Stand-in for UnityEngine.ParticleSystem (Unity engine, not in the repository): no particles; the settings
// keep their values and Play/Stop/Pause only change the play state.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public enum ParticleSystemCurveMode
        {
            Constant = 0,
            Curve = 1,
            TwoCurves = 2,
            TwoConstants = 3
        }

        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constantMin;
            public float constantMax;

            public MinMaxCurve(float constant)
            {
                mode = ParticleSystemCurveMode.Constant;
                constantMin = constant;
                constantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                mode = ParticleSystemCurveMode.TwoConstants;
                constantMin = min;
                constantMax = max;
            }

            public float constant
            {
                get { return constantMax; }
                set { constantMin = value; constantMax = value; }
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled
            {
                get { return m_System.m_EmissionEnabled; }
                set { m_System.m_EmissionEnabled = value; }
            }

            public MinMaxCurve rate
            {
                get { return m_System.m_EmissionRate; }
                set { m_System.m_EmissionRate = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return m_System.m_EmissionRate; }
                set { m_System.m_EmissionRate = value; }
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float duration
            {
                get { return m_System.duration; }
                set { m_System.duration = value; }
            }

            public bool loop
            {
                get { return m_System.loop; }
                set { m_System.loop = value; }
            }

            public MinMaxCurve startDelay
            {
                get { return m_System.startDelay; }
                // Only the constant, which is the max value, is stored, so a curve built from two
                // constants loses its min and its mode; Unity keeps the whole curve.
                set { m_System.startDelay = value.constant; }
            }

            public MinMaxCurve startLifetime
            {
                get { return m_System.startLifetime; }
                set { m_System.startLifetime = value.constant; }
            }

            public MinMaxCurve startSpeed
            {
                get { return m_System.startSpeed; }
                set { m_System.startSpeed = value.constant; }
            }

            public MinMaxCurve startSize
            {
                get { return m_System.startSize; }
                set { m_System.startSize = value.constant; }
            }

            public float simulationSpeed
            {
                get { return m_System.playbackSpeed; }
                set { m_System.playbackSpeed = value; }
            }
        }

        internal bool m_EmissionEnabled = true;
        internal MinMaxCurve m_EmissionRate = new MinMaxCurve(10f);
        bool m_Playing;
        bool m_Paused;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;
        public float time { get; set; }
        public int maxParticles { get; set; } = 1000;

        public int particleCount
        {
            // Always 0 in this stub, which emits no particles; Unity gives the number of live
            // particles.
            get { return 0; }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isPlaying
        {
            get { return m_Playing && !m_Paused; }
        }

        public bool isPaused
        {
            get { return m_Paused; }
        }

        public bool isStopped
        {
            get { return !m_Playing; }
        }

        public bool isEmitting
        {
            get { return isPlaying && m_EmissionEnabled; }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            m_Playing = true;
            m_Paused = false;
            if (withChildren)
            {
                foreach (ParticleSystem ps in ChildSystems())
                {
                    ps.Play(false);
                }
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren)
            {
                foreach (ParticleSystem ps in ChildSystems())
                {
                    ps.Stop(false);
                }
            }
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            m_Paused = true;
            if (withChildren)
            {
                foreach (ParticleSystem ps in ChildSystems())
                {
                    ps.Pause(false);
                }
            }
        }

        public void Clear()
        {
        }

        public void Clear(bool withChildren)
        {
        }

        /// <summary>
        /// Only stores t, and nothing is simulated; the overload below also ignores withChildren
        /// and restart. Unity advances the particles.
        /// </summary>
        public void Simulate(float t)
        {
            time = t;
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = t;
        }

        /// <summary>
        /// True exactly while playing, and withChildren is ignored; Unity's IsAlive stays true
        /// after Stop until the last particle dies.
        /// </summary>
        public bool IsAlive()
        {
            return m_Playing;
        }

        public bool IsAlive(bool withChildren)
        {
            return m_Playing;
        }

        ParticleSystem[] ChildSystems()
        {
            ParticleSystem[] all = GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, ps => ps != this);
        }
    }
}

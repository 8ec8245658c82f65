// Stand-in for UnityEngine.Input, Touch, TouchPhase and Gyroscope (Unity engine, not in the repository):
// there is no device; the host sets the pointer, buttons and touches through the static setters, and
// EngineLoop.Tick clears the per-frame "down/up" flags at the end of each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
        public Vector3 rotationRate { get; set; }
        public Vector3 gravity { get; set; }
        public Vector3 userAcceleration { get; set; }
    }

    public static class Input
    {
        static readonly bool[] s_Buttons = new bool[3];
        static readonly bool[] s_Down = new bool[3];
        static readonly bool[] s_Up = new bool[3];
        static Touch[] s_Touches = new Touch[0];
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static readonly Gyroscope s_Gyro = new Gyroscope();

        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get; set; }
        public static bool mousePresent { get; set; } = true;
        public static string inputString { get; set; } = "";
        public static Vector3 acceleration { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        /// <summary>
        /// anyKey and anyKeyDown look only at the three mouse buttons set through SetMouseButton in
        /// this stub, unlike Unity, where any pressed keyboard key also counts.
        /// </summary>
        public static bool anyKey { get { return s_Buttons[0] || s_Buttons[1] || s_Buttons[2]; } }
        public static bool anyKeyDown { get { return s_Down[0] || s_Down[1] || s_Down[2]; } }

        public static Gyroscope gyro
        {
            get { return s_Gyro; }
        }

        public static bool GetMouseButton(int button)
        {
            return button >= 0 && button < 3 && s_Buttons[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button >= 0 && button < 3 && s_Down[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button >= 0 && button < 3 && s_Up[button];
        }

        /// <summary>Host hook: press or release a mouse button (sets the down/up flag for this frame).</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (button < 0 || button >= 3 || s_Buttons[button] == pressed)
            {
                return;
            }
            s_Buttons[button] = pressed;
            if (pressed)
            {
                s_Down[button] = true;
            }
            else
            {
                s_Up[button] = true;
            }
        }

        public static int touchCount
        {
            get { return s_Touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])s_Touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return s_Touches[index];
        }

        /// <summary>Host hook: the touches of the coming frame (null or empty: none).</summary>
        public static void SetTouches(params Touch[] touches)
        {
            s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        }

        /// <summary>
        /// An axis name never given to SetAxis reads 0 here, unlike Unity, which throws an
        /// ArgumentException for an axis that is not set up; GetAxisRaw below returns this same
        /// unsmoothed value.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        /// <summary>Host hook: value returned by GetAxis(axisName).</summary>
        public static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
        }

        /// <summary>
        /// GetKey, GetKeyDown and GetKeyUp always return false in this stub, unlike Unity, which
        /// reports the state of the named keyboard key.
        /// </summary>
        public static bool GetKey(string name)
        {
            return false;
        }

        public static bool GetKeyDown(string name)
        {
            return false;
        }

        public static bool GetKeyUp(string name)
        {
            return false;
        }

        /// <summary>
        /// The GetButton family always returns false and never throws in this stub, unlike Unity,
        /// which reads the Input Manager and throws for a button name that is not set up.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            return false;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return false;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return false;
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                s_Down[i] = false;
                s_Up[i] = false;
            }
        }

        internal static void ResetState()
        {
            for (int i = 0; i < 3; i++)
            {
                s_Buttons[i] = false;
                s_Down[i] = false;
                s_Up[i] = false;
            }
            s_Touches = new Touch[0];
            s_Axes.Clear();
            mousePosition = Vector3.zero;
        }
    }
}

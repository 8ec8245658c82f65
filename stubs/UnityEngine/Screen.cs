// Stand-in for UnityEngine.Screen, TouchScreenKeyboard and SystemInfo (Unity engine, not in the repository):
// a screen of settable size (a portrait phone, 720x1280 as the game is designed, by default), no on-screen keyboard, fixed device information.
using System;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        /// <summary>
        /// The new size can be read back at once, whereas Unity applies a resolution change only at
        /// the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public sealed class TouchScreenKeyboard
    {
        public static bool visible
        {
            get { return false; }
        }

        public static Rect area
        {
            get { return new Rect(0f, 0f, 0f, 0f); }
        }

        public static bool isSupported
        {
            get { return false; }
        }

        public static bool hideInput { get; set; }
    }

    public static class SystemInfo
    {
        public static string processorType
        {
            get { return "x86_64"; }
        }

        public static int processorFrequency
        {
            get { return 2000; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static int systemMemorySize
        {
            get { return 4096; }
        }

        public static string graphicsDeviceName
        {
            get { return "None"; }
        }

        public static string graphicsDeviceVersion
        {
            get { return "None"; }
        }

        public static string deviceUniqueIdentifier
        {
            get { return "stand-in-device"; }
        }

        public static string deviceModel
        {
            get { return "PC"; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }
    }
}
